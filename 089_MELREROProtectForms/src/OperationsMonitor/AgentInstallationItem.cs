/*
 * Tracks one agent installation on one machine and turns its install states into a progress value
 * and a status message from the form resources. The creator supplies the progress step and the
 * step count. SetStatus applies each new state, advancing progress and refreshing the message.
 * SetComplete, SetError and SetResolutionError end the item and stamp its completion time. Items
 * are equal, and hash, by install package id alone, so they can be keyed and deduplicated by it.
 */
using System;
using MELRERO.Core;
using MELRERO.Deployment.Protect.Agent;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
  public sealed class AgentInstallationItem : IKeyedType<Guid>,
                                              IEquatable<AgentInstallationItem>
  {
    private readonly Guid _controllerId;
    private readonly Guid _installPackageId;
    private readonly String _machineName;
    private readonly Int32 _numberOfSteps;
    private readonly String _policyName;
    private readonly Int32 _progressStep;

    /// <summary>
    /// Captured in local time when the item is constructed, not when work starts on the target
    /// machine.
    /// </summary>
    private readonly DateTime _started = DateTime.Now;

    /// <summary>
    /// Set only by SetComplete and never reset; CanBeCleared reports it.
    /// </summary>
    private Boolean _complete;

    private Nullable<DateTime> _completed;
    private String _errorDetails;
    private String _errorStatusMessage;
    private Int32 _installationProgress;
    private InstallState _lastKnownState;
    private String _message;

    internal AgentInstallationItem(
      Guid installPackageId,
      Int32 numberOfSteps,
      Int32 progressStep,
      String policyName,
      String machineName,
      Guid controllerId)
    {
      _numberOfSteps = numberOfSteps;
      _progressStep = progressStep;
      _controllerId = controllerId;
      _policyName = policyName;
      _machineName = machineName;
      _installPackageId = installPackageId;
      _lastKnownState = InstallState.Starting;

      // Every item begins in Starting, so its first message is the starting-installation text.
      _message = GetProgressMessage(_lastKnownState);
    }

    internal Boolean CanBeCleared
    {
      get { return _complete; }
    }

    public Nullable<DateTime> Completed
    {
      get { return _completed; }
      private set { _completed = value; }
    }
    internal Boolean CompletedSuccessfully
    {
      get { return _lastKnownState == InstallState.Success; }
    }

    internal Boolean CompletedWithError
    {
      get { return !String.IsNullOrEmpty(Errors); }
    }

    internal Guid ControllerId
    {
      get { return _controllerId; }
    }

    public String ErrorDetails
    {
      get { return _errorDetails; }
      private set { _errorDetails = value; }
    }

    public String Errors
    {
      get { return _errorStatusMessage; }
      private set { _errorStatusMessage = value; }
    }

    public Int32 InstallationProgress
    {
      get { return _installationProgress; }
      private set { _installationProgress = value; }
    }

    public String MachineName
    {
      get { return _machineName; }
    }

    public String Message
    {
      get { return _message; }
    }

    public String PolicyName
    {
      get { return _policyName; }
    }

    public DateTime Started
    {
      get { return _started; }
    }

    public void IncrementProgress()
    {
      // Adds one step per call with no upper bound; e.g. step 10 over 10 steps reaches 100 after
      // ten calls, and further calls go beyond it.
      _installationProgress += _progressStep;
    }

    public override Boolean Equals(Object obj)
    {
      return Equals(obj as AgentInstallationItem);
    }

    public override Int32 GetHashCode()
    {
      // Hashes the same install package id that Equals compares, so equal items always share a
      // hash code.
      return UniqueId.GetHashCode();
    }

    public Boolean Equals(AgentInstallationItem other)
    {
      if (other == null)
      {
        return false;
      }
      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // Two items with the same install package id are equal even when their progress, state or
      // messages differ.
      return UniqueId == other.UniqueId;
    }

    public Guid UniqueId
    {
      get { return _installPackageId; }
    }

    internal void SetComplete(Boolean hasFailed)
    {
      if (!hasFailed)
      {
        // Success fills progress to its full total whatever was reached before; e.g. step 10 with
        // 10 steps gives 100.
        InstallationProgress = _progressStep*_numberOfSteps;
      }
      else
      {
        // Failure sets progress to 1 rather than zero.
        InstallationProgress = 1;
      }

      Completed = DateTime.Now;
      _complete = true;
    }

    internal void SetError(MonitoredAgentInstallStatus status)
    {
      // Error text is bound before the state changes, and SetComplete(true) then ends the item as
      // failed.
      BindError(status);
      _lastKnownState = status.InstallState;

      _message = GetProgressMessage(_lastKnownState);

      Trace.Out().Verbose("Agent error: {0}, {1}", new Object[] {_machineName, _errorStatusMessage});
      SetComplete(true);
    }

    internal void SetError(String errorMessage)
    {
      // Only the displayed message changes; Errors keeps its current value, so CompletedWithError
      // depends on error text bound earlier.
      _message = errorMessage;
      Trace.Out().Verbose("Agent error: {0}, {1}", new Object[] {_machineName, _message});
      SetComplete(true);
    }

    internal void SetResolutionError(String errorMessage)
    {
      SetError(errorMessage);
      // Set after SetError so this state is the one kept; the message stays the given text, and
      // filling Errors makes CompletedWithError true.
      _lastKnownState = InstallState.MachineResolveFailed;
      Errors = errorMessage;
    }

    internal void SetStatus(MonitoredAgentInstallStatus e)
    {
      // A repeated report of the current state is ignored, so progress advances once per distinct
      // state.
      if (_lastKnownState == e.InstallState)
      {
        return;
      }

      // A failed status records its error text here but does not complete the item or set its
      // completion time.
      if (e.HasFailed)
      {
        BindError(e);
      }

      _lastKnownState = e.InstallState;

      _message = GetProgressMessage(_lastKnownState);

      IncrementProgress();
    }

    private void BindError(MonitoredAgentInstallStatus status)
    {
      // With a null status, the current error text and details are kept.
      Errors = status != null ? status.DetailedErrorMessage : _errorStatusMessage;
      ErrorDetails = status != null ? status.ErrorDetails : _errorDetails;
    }

    private static String GetProgressMessage(InstallState state)
    {
      switch (state)
      {
        case InstallState.MachineResolveFailed:
          return FormResources.MachineCouldNotBeResolved;

        case InstallState.MachineResolveAmbiguous:
          return FormResources.AmbiguousMachineName;

        case InstallState.CheckingInstallation:
          return FormResources.AgentCheckingConfiguration;

        case InstallState.CopyingInstallFiles:
          return FormResources.AgentCopyingFilesToTarget;

        case InstallState.Failure:
          return FormResources.DeploymentFailed;

        case InstallState.Installing:
          return FormResources.InstallingAgentOnTargetMachine;

        case InstallState.Starting:
          return FormResources.StartingAgentInstallation;

        case InstallState.WaitingForRegistration:
          return FormResources.AgentWaitingForRegister;

        case InstallState.RegistrationFailed:
          return FormResources.AgentRegistrationFailed;

        case InstallState.WaitingForCheckIn:
          return FormResources.AgentWaitingForCheckIn;

        case InstallState.CheckInFailed:
          return FormResources.AgentCheckInFailed;

        case InstallState.Success:
          return FormResources.SuccessfullyInstalledAgent;
      }

      // Any state without a case above gives an empty message.
      return String.Empty;
    }
  }
}
