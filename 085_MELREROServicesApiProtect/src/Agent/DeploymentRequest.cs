namespace MELRERO.Services.Api.Protect.Agent
{
  using System;
  using System.Collections.Generic;
  using System.Threading;

  using MELRERO.Data.Services;

#pragma warning disable 0618

  //-------------------------------------------------------------------------------------------------
  internal sealed class DeploymentRequest : IDisposable
  {
    //-----------------------------------------------------------------------------------------------
    // New field definitions
    //-----------------------------------------------------------------------------------------------

    private readonly Guid _deployId;

    // Used to track which machines are still pending within this deploy
    private readonly HashSet<Guid> _machineIds;

    private readonly Action<Guid> _onDeploymentComplete;

    // Thread used to monitor deployment request for any machines that do not respond to their deploy request (ex. DOA machines)
    private Timer _deployTimeout;

    private readonly object _sync = new object();

    //-----------------------------------------------------------------------------------------------
    // New method declarations
    //-----------------------------------------------------------------------------------------------

    internal DeploymentRequest(Guid deployId, IEnumerable<Guid> machineIds, Action<Guid> onDeploymentComplete)
    {
      // The set drops duplicate machine ids, so they count once toward both completion and the
      // timeout length.
      this._deployId = deployId;
      this._machineIds = new HashSet<Guid>(machineIds);

      // Runs once all machines finish, or when the timeout fires, with this deploy's id.
      this._onDeploymentComplete = onDeploymentComplete;


      // Set the timeout
      var timeoutMs = this.GetMachineRelativeTimeoutMs();

      // A one-shot timer: the infinite period means it fires at most once.
      this._deployTimeout = new Timer(this.OnDeployTimeoutElapsed, null, timeoutMs, Timeout.InfiniteTimeSpan);
    }

    /// <summary>
    /// Stops the timeout so the callback cannot fire after disposal. Calling this twice is
    /// harmless.
    /// </summary>
    public void Dispose()
    {
      if (this._deployTimeout != null)
      {
        this._deployTimeout.Dispose();
        this._deployTimeout = null;
      }
    }

    /// <summary>
    /// Removing an unknown or already completed id changes nothing. The count is still checked, so
    /// on an empty set any call reports completion.
    /// </summary>
    internal void MarkMachineComplete(Guid machineId)
    {
      lock (this._sync)
      {
        this._machineIds.Remove(machineId);

        if (this._machineIds.Count == 0)
        {
          // Stops the timeout so it cannot report this deploy a second time.
          this._deployTimeout.Change(-1, -1);

          // The callback runs asynchronously, so it never runs while the lock is held.
          this._onDeploymentComplete.BeginInvoke(this._deployId, null, null);
        }
      }
    }

    //-----------------------------------------------------------------------------------------------
    // Private method declarations
    //-----------------------------------------------------------------------------------------------

    private TimeSpan GetMachineRelativeTimeoutMs()
    {
      // Despite the "ms" prefix, both constants are in minutes.
      const int msTimeoutMin = 10;  // Minimum of 10 minutes to time out
      // For example, 25 machines give 25 / 10 + 10 = 12.5 minutes. The float division keeps the
      // fraction.
      const int msTimeoutDivisor = 10; // For every N machines, add an extra minute to the minimum timeout

      // [minimum timeout in minutes] + [total number of machines selected / msTimeoutDivisor]
      return TimeSpan.FromMinutes(this._machineIds.Count / (float)msTimeoutDivisor + msTimeoutMin);
    }

    /// <summary>
    /// Runs on a timer thread and treats every machine still pending as finished.
    /// </summary>
    private void OnDeployTimeoutElapsed(object state)
    {
      Trace.Out().Warning("The deployment has timed out.");

      // Clearing under the lock keeps MarkMachineComplete from seeing a set that is only partly
      // cleared.
      lock (this._sync)
      {
        this._deployTimeout.Change(-1, -1);
        this._machineIds.Clear();
      }

      // Called outside the lock and synchronously, unlike the path for normal completion.
      this._onDeploymentComplete(this._deployId);
    }
  }

#pragma warning restore 0618
}
