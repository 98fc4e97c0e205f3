/*
 * Defines a parameterless message that asks for the operations monitor to be shown, and a record
 * of one power-state request against one machine. Each PowerStateItem is keyed by a Guid and
 * records the issuing controller, the action, the machine name and address, and the creation time.
 * It also carries status and error text that can change. The constructors differ by source: a
 * failed resolution starts the item already in error, a physical or virtual machine starts it with
 * a starting status, and the general form takes its status and message directly. Setting an error
 * also marks the item complete, and completion is what CanBeCleared reports.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using MELRERO.BusinessObjects.MachineResolver;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Engines.Client.Power;
    using MELRERO.Engines.MachineResolver;
    using MELRERO.Services.Interfaces.Console;
    using MELRERO.Services.Interfaces.Console.Power;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Machines;
    using System;
    using System.Net;
    using DevExpress;
    using DevExpress.Utils.Svg;
    using MELRERO.Core.Net;
    using MELRERO.UI.UserControls;
    using VirtualMachineItem = MELRERO.BusinessObjects.Power.VirtualMachineItem;

    public sealed class ShowOperationsMonitorMessage : Message
    {
        public ShowOperationsMonitorMessage()
        {
        }
    }

    /// <summary>
    /// UniqueId is the key. Physical machines and resolution failures get a fresh random Guid, so
    /// two requests for the same machine never share a key. Virtual machines reuse MachineUid, so
    /// repeated requests for one VM share a key.
    /// </summary>
    public sealed class PowerStateItem : IKeyedType<Guid>
    {
        private readonly Guid _controllerId;
        /// <summary>
        /// This is captured once, on the local clock, when the item is constructed.
        /// </summary>
        private readonly DateTime _started = DateTime.Now;
        private readonly IPAddress _ipAddress;
        private readonly bool _isVirtual;
        private readonly Guid _machineId;
        private readonly int? _managedMachineId;
        private readonly PowerStateAction _requestedAction;
        private readonly string _resolvableName;

        /// <summary>
        /// Nothing in this class sets this back to false once it is true.
        /// </summary>
        private bool _complete;
        private string _errorMessage;
        private string _statusMessage;

        public PowerStateItem(Guid controllerId, MachineResolutionResult resolutionError, PowerStateAction requestedAction)
        {
            Argument.NotNull(resolutionError, nameof(resolutionError));

            _controllerId = controllerId;
            _resolvableName = resolutionError.Machine.MachineName;
            _requestedAction = requestedAction;
            _machineId = Guid.NewGuid();
            _ipAddress = resolutionError.Machine.IPAddress;

            // A ResolutionException supplies localized text, and any other exception falls back to
            // its Message. In both cases the item is complete from the start and has no status
            // text.
            SetError(resolutionError.Error is ResolutionException resolutionException ? resolutionException.ToLocalizedMessage() : resolutionError.Error.Message);
        }

        public PowerStateItem(Guid controllerId, Machine machine, PowerStateAction requestedAction)
        {
            Argument.NotNull(machine, nameof(machine));

            _controllerId = controllerId;
            _resolvableName = machine.MachineName;
            _requestedAction = requestedAction;
            _machineId = Guid.NewGuid();
            _managedMachineId = machine.ManagedMachineId;
            _ipAddress = machine.IPAddress;
            SetStatus(FormResources.StartingDots);
        }

        public PowerStateItem(Guid controllerId, VirtualMachineItem machine, PowerStateAction requestedAction)
        {
            Argument.NotNull(machine, nameof(machine));

            _controllerId = controllerId;
            _resolvableName = machine.VirtualMachine.Name;
            _requestedAction = requestedAction;
            _machineId = machine.MachineUid;
            _isVirtual = true;
            // The address stored for a virtual machine is its host system's address, not an
            // address of the VM itself.
            _ipAddress = machine.VirtualMachine.HostSystem.IPAddress;
            SetStatus(FormResources.StartingDots);
        }

        /// <summary>
        /// The message always becomes the status. For Failed, it also becomes the error and the
        /// item is marked complete. Any other status leaves the item incomplete. When
        /// requestedAction is omitted, it is the enum's default value.
        /// </summary>
        public PowerStateItem(Guid controllerId, Guid machineId, string machineName, IPAddress ipAddress, string message, PowerStateDeployStatusType status, bool isVirtual = false, PowerStateAction requestedAction = default)
        {
            _controllerId = controllerId;
            _resolvableName = machineName;
            _machineId = machineId;
            _requestedAction = requestedAction;
            _ipAddress = ipAddress;
            _isVirtual = isVirtual;

            SetStatus(message);

            if (status == PowerStateDeployStatusType.Failed)
            {
                SetError(message);
            }
        }

        public bool CanBeCleared
        {
            get
            {
                return _complete;
            }
        }

        /// <summary>
        /// This is only the negation of CompletedWithError and does not check _complete, so an item
        /// still in progress also returns true.
        /// </summary>
        public bool CompletedSuccessfully
        {
            get
            {
                return !CompletedWithError;
            }
        }

        public bool CompletedWithError
        {
            get
            {
                // A null or empty error string counts as no error.
                return !string.IsNullOrEmpty(Errors);
            }
        }

        public Guid ControllerId
        {
            get
            {
                return _controllerId;
            }
        }

        public string Errors
        {
            get
            {
                return _errorMessage;
            }
        }

        public IPAddress IPAddress
        {
            get
            {
                return _ipAddress;
            }
        }

        public SvgImage MachineImage
        {
            get
            {
                return _isVirtual ? SvgImages.VirtualMachine : SvgImages.Machine;
            }
        }

        public string MachineName
        {
            get
            {
                return _resolvableName;
            }
        }

        public int? ManagedMachineId
        {
            get
            {
                return _managedMachineId;
            }
        }

        /// <summary>
        /// Maps the stored action to display text. Any value not listed, including the default,
        /// yields an empty string.
        /// </summary>
        public string RequestedAction
        {
            get
            {
                switch (RequestedActionValue)
                {
                    case PowerStateAction.Restart:
                        return FormResources.PowerRestartNow;
                    case PowerStateAction.ShutDown:
                        return FormResources.PowerShutDownNow;
                    case PowerStateAction.WakeOLan:
                        return FormResources.WakeOnLanRequest;
                    case PowerStateAction.SafeReboot:
                        return FormResources.SafeRebootDeployment;
                    case PowerStateAction.PowerOnVM:
                        return FormResources.PowerOn;
                    default:
                        return string.Empty;
                }
            }
        }

        public PowerStateAction RequestedActionValue
        {
            get
            {
                return _requestedAction;
            }
        }

        public DateTime Started
        {
            get
            {
                return _started;
            }
        }

        public string Status
        {
            get
            {
                return _statusMessage;
            }
        }

        public Guid UniqueId
        {
            get
            {
                return _machineId;
            }
        }

        internal void SetComplete()
        {
            _complete = true;
        }

        /// <summary>
        /// Recording an error always completes the item, whereas SetStatus never changes
        /// completion.
        /// </summary>
        internal void SetError(string errorMessage)
        {
            _errorMessage = errorMessage;
            SetComplete();
        }

        internal void SetStatus(string message)
        {
            _statusMessage = message;
        }
    }
}
