using MELRERO.Core;
using System;

namespace MELRERO.Engines.MachineResolver
{
  /// <summary>
  /// Describes a machine resolution result.
  /// </summary>
  public class MachineResolutionResult : ResolutionResult
  {
    private readonly RealMachine _machine;

    /// <summary>
    /// Initializes a new instance of the <see cref="MachineResolutionResult"/> class.
    /// </summary>
    /// <param name="machine">The real machine.</param>
    public MachineResolutionResult(RealMachine machine)
        : this(machine, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MachineResolutionResult"/> class.
    /// </summary>
    /// <param name="machine">The real machine.</param>
    /// <param name="error">The error, if original resolution failed partially and edited info is unavailable.</param>
    public MachineResolutionResult(RealMachine machine, Exception error)
        : base(error)
    {
      // A result always carries a machine, even when an error is also reported.
      Argument.NotNull(machine, nameof(machine));

      _machine = machine;
    }

    /// <summary>
    /// Gets the resolved machine.
    /// </summary>
    public RealMachine Machine
    {
      get { return _machine; }
    }
  }
}
