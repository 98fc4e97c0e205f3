/*
 * Tracks one command sent to an agent on a managed machine as a bindable row. It starts Busy, and
 * SetCommandAccepted, SetComplete, SetError and Cancel move it between states; Complete, Status
 * and StatusImage are read from that state. Subclasses supply IsDesiredValue by comparing
 * CurrentValue with TargetValue. SetError consults it to report a TooBusyToRespond agent as a
 * warning when the goal is already met. Property changes go out through PropertyChanged, and
 * Equals and GetHashCode key on controller and machine.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using MELRERO.Core;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using Image = DevExpress.Utils.Svg.SvgImage;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
   using Resources = FormResources;

   [DebuggerDisplay(
      "ManagedMachineId = {ManagedMachineId}, MachineName = {MachineName}, ControllerId = {ControllerId}")]
   public class AgentCommandResultItem : IKeyedType<AgentCommandResultIdentity>,
      IEquatable<AgentCommandResultItem>, INotifyPropertyChanged
   {
      private readonly IListeningAgent _agent;
      private readonly AgentCommand _command;
      private readonly Guid _controllerId;
      /// <summary>
      /// Never earlier than construction time: the constructor raises any earlier cutoff, such as
      /// DateTime.MinValue, to the start time.
      /// </summary>
      private readonly DateTime _cutoffTime;
      private readonly DateTime _startTime;
      private readonly TimeSpan _suggestedPollInterval;
      private readonly AgentCommandResultIdentity _uniqueId;
      /// <summary>
      /// Stays at its default until SetError(AgentCommandErrorMessage) stores a code; only
      /// CommandNotSupported changes what Status and StatusImage show.
      /// </summary>
      private AgentCommandError _agentCommandError;
      /// <summary>
      /// Set only by Cancel. Status and StatusImage test it after the error states, so a canceled
      /// item reads Canceled, not Done.
      /// </summary>
      private bool _canceled;
      private object _currentValue;
      private DateTime _lastUpdate;
      private string _message;
      private AgentCommandResultItemState _state;
      private object _targetValue;

      protected AgentCommandResultItem(
            Guid controllerId,
            IListeningAgent agent, 
            AgentCommand command, 
            object targetValue,
            object currentValue,
            DateTime cutoffTime, 
            TimeSpan suggestedPollInterval)
      {
         // The agent is needed at once, because its ManagedMachineId goes into the unique id;
         // MachineName and ManagedMachineId are also read through it later.
         Argument.NotNull(agent, nameof(agent));

         var now = DateTime.Now;
         _startTime = now;
         _lastUpdate = now;

         _controllerId = controllerId;
         _agent = agent;
         _command = command;
         _targetValue = targetValue;
         _currentValue = currentValue;
         _suggestedPollInterval = suggestedPollInterval;
         _cutoffTime = cutoffTime < now ? now : cutoffTime;

         _message = Resources.ContactingTheAgent;
         _state = AgentCommandResultItemState.Busy;
         _uniqueId = new AgentCommandResultIdentity(
            controllerId, agent.ManagedMachineId, command);
      }

      internal bool CanBeCleared
      {
         get
         {
            // If complete, then we can drop this.
            return Complete;
         }
      }
      
      public string Command
      {
         get
         {
            // CollectEvents and NoCollectEvents share one label, and a command not listed here
            // gives an empty string.
            switch (_command)
            {
               case AgentCommand.UpdatePatchData:
                  return Resources.UpdatePatchData;
               case AgentCommand.UpdateAgentBinaries:
                  return Resources.UpdateAgentBinaries;
               case AgentCommand.CheckIn:
                  return Resources.CheckIn;
               case AgentCommand.CommandAssetTask:
                  return Resources.CommandAssetTask;
               case AgentCommand.CommandPatchTask:
                  return Resources.CommandPatchTask;
               case AgentCommand.CommandPowerTask:
                  return Resources.CommandPowerTask;
               case AgentCommand.ClearRetryCounts:
                  return Resources.CommandClearRetryCounts;
               case AgentCommand.CollectEvents: 
               case AgentCommand.NoCollectEvents:
                  return Resources.CollectEvents;
            }

            return String.Empty;
         }
      }
      public AgentCommand CommandValue
      {
         get { return _command; }
      }
      /// <summary>
      /// Busy and CommandAccepted are not counted, so CanBeCleared stays false while the item is in
      /// either of them.
      /// </summary>
      public bool Complete
      {
         get { return CompletedSuccessfully || CompletedWithError || CompletedWithWarning; }
      }
      public bool CompletedSuccessfully
      {
         get { return _state == AgentCommandResultItemState.CompletedSuccessfully; }
      }
      public bool CompletedWithError
      {
         get
         {
            // CommandDidNotReachAgent counts as an error too; it is the state
            // SetError(AgentCommandErrorMessage) leaves for errors that did not become warnings.
            return _state == AgentCommandResultItemState.CompleteWithError ||
                   _state == AgentCommandResultItemState.CommandDidNotReachAgent;
         }
      }
      public bool CompletedWithWarning
      {
         get { return _state == AgentCommandResultItemState.CompleteWithWarning; }
      }
      public Guid ControllerId
      {
         get { return _controllerId; }
      }
      public object CurrentValue
      {
         get { return _currentValue; }
         set
         {
            // LastUpdate moves on every set, even when the value is unchanged, so it records the
            // last report rather than the last change.
            LastUpdate = DateTime.Now;
            if (_currentValue != value)
            {
               _currentValue = value;
               OnPropertyChanged();
            }
         }
      }
      public DateTime CutoffTime
      {
         get { return _cutoffTime; }
      }
      /// <summary>
      /// The base answer is just Complete, while subclasses compare CurrentValue with TargetValue
      /// instead. SetError reads this to turn a TooBusyToRespond error into a warning.
      /// </summary>
      public virtual bool IsDesiredValue
      {
         get
         {
            return Complete;
         }
      }
      public DateTime LastUpdate
      {
         get { return _lastUpdate; }
         private set
         {
            if (_lastUpdate != value)
            {
               _lastUpdate = value;
               OnPropertyChanged();
            }
         }
      }
      public string MachineName
      {
         get { return _agent.MachineName; }
      }
      public int ManagedMachineId
      {
         get { return _agent.ManagedMachineId; }
      }
      /// <summary>
      /// Same text as StatusMessage; change events for it are raised under the StatusMessage name
      /// only.
      /// </summary>
      public string Message
      {
         get { return _message; }
      }
      public DateTime StartTime
      {
         get
         {
            return _startTime;
         }
      }
      public string Status
      {
         get
         {
            // Checked in priority order: a CommandNotSupported code outranks the state, and cancel
            // is tested before success. Example: Cancel leaves CompletedSuccessfully with
            // _canceled true, which reads Canceled.
            if (_agentCommandError == AgentCommandError.CommandNotSupported)
            {
               return Resources.NotSupported;
            }
            if (CompletedWithWarning)
            {
               return Resources.Warning;
            }
            if (CompletedWithError)
            {
               return Resources.Error;
            }
            if (_canceled)
            {
               return Resources.Canceled;
            }
            return CompletedSuccessfully ? Resources.Done : Resources.Busy;
         }
      }
      public Image StatusImage
      {
         get
         {
            // Follows the order Status uses, except that not-supported and warning share the
            // yellow icon.
            if (_agentCommandError == AgentCommandError.CommandNotSupported ||
                CompletedWithWarning)
            {
               return SvgImages.WarningYellow;
            }
            if (CompletedWithError)
            {
               return SvgImages.WarningRed;
            }
            if (_canceled)
            {
               return SvgImages.Delete;
            }
            return CompletedSuccessfully ? SvgImages.CheckGreenCircle : SvgImages.Gear;
         }
      }
      public string StatusMessage
      {
         get
         {
            return _message;
         }
         set
         {
            // The comparison ignores case, so a message that differs only in letter case is
            // neither stored nor announced.
            if (!String.Equals(_message, value, StringComparison.OrdinalIgnoreCase))
            {
               _message = value;
               OnPropertyChanged();
            }            
         }
      }
      internal TimeSpan SuggestedPollInterval
      {
         get { return _suggestedPollInterval; }
      }
      public object TargetValue
      {
         get { return _targetValue; }
         set
         {
            if (_targetValue != value)
            {
               _targetValue = value;
               OnPropertyChanged();
            }
         }
      }


      /// <summary>
      /// CommandAccepted does not count as complete, so Status still reads Busy; no Status change
      /// event is raised here.
      /// </summary>
      public void SetCommandAccepted(string message)
      {
         _state = AgentCommandResultItemState.CommandAccepted;
         StatusMessage = message;
      }
      public void SetError(string errorMessage)
      {
         _state = AgentCommandResultItemState.CompleteWithError;
         StatusMessage = errorMessage;
      }
      public void SetError(AgentCommandErrorMessage error)
      {
         Argument.NotNull(error, nameof(error));
         
         _agentCommandError = error.Error;
         // Example: a CheckIn item whose current time has reached its target ends as a warning
         // when its agent is too busy. The same error on a ClearRetryCount item, whose
         // IsDesiredValue is false, ends as an error.
         if (_agentCommandError == AgentCommandError.TooBusyToRespond && IsDesiredValue)
         {
            SetWarning(Resources.AgentDidNotRespondButUpToDate);
         }
         else if (_agentCommandError == AgentCommandError.CommandNotSupported)
         {
            // For an unsupported command, the exception's message becomes the status text, and
            // Status then reads NotSupported.
            SetError(error.AgentCommandException.Message);            
         }
         else
         {
            SetError(Resources.AgentDidNotRespond);
         }

         // Unless a warning was set, the state is overwritten here, so an error reports as
         // CompletedWithError. Status is raised by hand because _state has no notifying
         // setter.
         if (!CompletedWithWarning)
         {
            _state = AgentCommandResultItemState.CommandDidNotReachAgent;
         }
         PropertyChanged?.Invoke(
            this, new PropertyChangedEventArgs("Status"));
      }

      [SuppressMessage(
         "Microsoft.Usage", "CA1062:Explicitly test for null", Justification="Circular DN")]
      public override bool Equals(
            object obj)
      {
         return Equals(obj as AgentCommandResultItem);
      }
      /// <summary>
      /// Item1 and Item2 are the controller id and the managed machine id. The command is left out,
      /// so items that are equal also hash alike.
      /// </summary>
      public override int GetHashCode()
      {
         // Combines the same key parts that Equals compares.
         return UniqueId.Item1.GetHashCode() ^
                UniqueId.Item2.GetHashCode();
      }

      [SuppressMessage(
         "Microsoft.Usage", "CA1062:Explicitly test for null", Justification = "Circular DN")]
      public bool Equals(AgentCommandResultItem other)
      {
         // Equality uses controller and machine only. Two items for different commands on one
         // machine are equal, while their UniqueId tuples, which also hold the command, are not.
         if (other == null)
         {
            return false;
         }

         if (ReferenceEquals(this, other))
         {
            return true;
         }

         // Do not compare CommandValue.

         return UniqueId.Item1 == other.UniqueId.Item1 &&
                UniqueId.Item2 == other.UniqueId.Item2;
      }
      public AgentCommandResultIdentity UniqueId
      {
         get { return _uniqueId; }
      }
      public event PropertyChangedEventHandler PropertyChanged;


      /// <summary>
      /// Marks the item complete so it can be cleared, while the flag makes Status read Canceled.
      /// Status is raised by hand because SetComplete notifies only StatusMessage.
      /// </summary>
      internal void Cancel()
      {
         _canceled = true;
         SetComplete(Resources.StoppedCheckingForUpdates);
         PropertyChanged?.Invoke(
            this, new PropertyChangedEventArgs("Status"));
      }
      /// <summary>
      /// Cancel reuses this state too; only the canceled flag tells the two apart in Status.
      /// </summary>
      internal void SetComplete(string message)
      {
         _state = AgentCommandResultItemState.CompletedSuccessfully;
         StatusMessage = message;
      }
      [NotifyPropertyChangedInvocator]
      private void OnPropertyChanged(
         [CallerMemberName] string propertyName = null)
      {
         PropertyChanged?.Invoke(
            this, new PropertyChangedEventArgs(propertyName));
      }
      /// <summary>
      /// SetError stores the message and the error state first. The state is then replaced by
      /// CompleteWithWarning, so only the text from SetError remains.
      /// </summary>
      private void SetWarning(string message)
      {
         SetError(message);
         _state = AgentCommandResultItemState.CompleteWithWarning;
      }
   }
}
