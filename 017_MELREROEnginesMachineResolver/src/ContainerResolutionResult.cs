using System;
using System.Diagnostics.CodeAnalysis;
using MELRERO.Core;

namespace MELRERO.Engines.MachineResolver
{
  /// <summary>
  /// Represents the resolvable container that was resolved.
  /// </summary>
  public class ContainerResolutionResult : ResolutionResult
  {
    private readonly ResolutionResultCode _code;
    private readonly PropertyBag _extendedProperties;

    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerResolutionResult"/> class.
    /// </summary>
    /// <param name="extendedProperties">The extended properties.</param>
    /// <param name="exception">The exception that occurred during resolving.</param>
    /// <param name="code">The status code associated with this container resolution result.</param>
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixLocalCallsWithThis", Justification = "There is no way for this() to satisfy both SA1126 and StyleCop's compiler.")]
    public ContainerResolutionResult(PropertyBag extendedProperties, Exception exception, ResolutionResultCode code)
      : base(exception)
    {
      // Extended properties are required in every constructor.
      Argument.NotNull(extendedProperties, nameof(extendedProperties));

      _extendedProperties = extendedProperties;
      _code = code;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerResolutionResult"/> class.
    /// </summary>
    /// <param name="extendedProperties">The extended properties.</param>
    /// <param name="code">The status code associated with this container resolution result.</param>
    public ContainerResolutionResult(PropertyBag extendedProperties, ResolutionResultCode code)
    {
      // No exception is passed here, so the result carries only the code.
      Argument.NotNull(extendedProperties, nameof(extendedProperties));

      _extendedProperties = extendedProperties;
      _code = code;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerResolutionResult"/> class.
    /// </summary>
    /// <param name="extendedProperties">The extended properties.</param>
    /// <param name="exception">The exception that occurred during resolving.</param>
    public ContainerResolutionResult(PropertyBag extendedProperties, Exception exception)
      : this(extendedProperties, exception, ResolutionResultCode.None)
    {
    }

    /// <summary>
    /// Gets the status code associated with this container resolution result.
    /// </summary>
    public ResolutionResultCode Code
    {
      get { return _code; }
    }

    /// <summary>
    /// Gets a name-value based collection of properties representing extended information about the container.
    /// </summary>
    public PropertyBag ExtendedProperties
    {
      get { return _extendedProperties; }
    }
  }
}
