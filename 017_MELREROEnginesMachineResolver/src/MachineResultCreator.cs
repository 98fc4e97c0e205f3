/*
 * Creates MachineResolutionResult objects so the resolver can publish a machine together with its
 * optional resolution error.
 */
using System;

namespace MELRERO.Engines.MachineResolver
{
  [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "This should be refactored into its own file once we move to xplatform.")]
  internal sealed class MachineResultCreator : IResultCreator
  {
    /// <summary>
    /// A null exception yields a plain successful result.
    /// </summary>
    public ResolutionResult Create(RealMachine machine, Exception exception)
    {
      return new MachineResolutionResult(machine, exception);
    }
  }
}
