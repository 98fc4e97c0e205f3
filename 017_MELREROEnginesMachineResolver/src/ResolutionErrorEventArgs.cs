using System;

namespace MELRERO.Engines.MachineResolver
{
  /// <summary>
  /// Provides information about a resolution error that may occur while attempting to resolve a resolvable entity.
  /// </summary>
  public sealed class ResolutionErrorEventArgs : EventArgs
  {
    private readonly Exception _exception;
    private readonly ResolvableEntity _resolvableEntity;

    /// <summary>
    /// Initializes a new instance of the <see cref="ResolutionErrorEventArgs"/> class.
    /// </summary>
    /// <param name="resolvableEntity">The resolvable entity on which the error occurred.</param>
    /// <param name="exception">The encountered exception.</param>
    public ResolutionErrorEventArgs(ResolvableEntity resolvableEntity, Exception exception)
    {
      // Both values are stored as given; neither is checked for null.
      _resolvableEntity = resolvableEntity;
      _exception = exception;
    }

    /// <summary>
    /// Gets the exception describing the error that occured.
    /// </summary>
    public Exception Exception
    {
      get { return _exception; }
    }

    /// <summary>
    /// Gets the resolvable entity for which the error occurred.
    /// </summary>
    public ResolvableEntity ResolvableEntity
    {
      get { return _resolvableEntity; }
    }
  }
}
