/*
 * Pairs a machine resolution result with the time it finished and an optional error details text.
 */
using System;
using MELRERO.Engines.MachineResolver;
using MELRERO.Core;

namespace MELRERO.Deployment.Protect
{
  public sealed class MachineResolutionResultCompleted
  {
    private readonly DateTime _completed;
    private readonly string _errorDetails;
    private readonly MachineResolutionResult _result;

    /// <summary>
    /// Used when there is no error text, in which case ErrorDetails is null.
    /// </summary>
    public MachineResolutionResultCompleted(
      MachineResolutionResult result,
      DateTime completed)
      : this(result, completed, (string) null)
    {
    }

    public MachineResolutionResultCompleted(
      MachineResolutionResult result,
      DateTime completed,
      string errorDetails)
    {
      // The result must not be null because Error reads through it; completed and errorDetails are
      // not checked.
      Argument.NotNull<MachineResolutionResult>(result, nameof (result));
      this._result = result;
      this._completed = completed;
      this._errorDetails = errorDetails;
    }

    public DateTime Completed
    {
      get
      {
        return this._completed;
      }
    }

    /// <summary>
    /// Read from the wrapped result on each access rather than stored here.
    /// </summary>
    public Exception Error
    {
      get
      {
        return this._result.Error;
      }
    }

    public string ErrorDetails
    {
      get
      {
        return this._errorDetails;
      }
    }

    public MachineResolutionResult Result
    {
      get
      {
        return this._result;
      }
    }
  }
}
