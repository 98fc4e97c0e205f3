using MELRERO.Services.Interfaces.Console.Power;
using System;
using System.Net;

namespace MELRERO.PSModule.Protect.Power
{
    /// <summary>
    /// Immutable snapshot of one deploy status message, copied field by field so later changes to
    /// the source message do not affect it.
    /// </summary>
    [Serializable]
    public sealed class PowerStateDeployEventArgs : EventArgs
    {
        #region Members

        private readonly Guid _contextId;
        private readonly IPAddress _ipAddress;
        private readonly string _machineDomain;
        private readonly Guid _machineId;
        private readonly string _machineName;
        private readonly string _message;
        private readonly PowerStateDeployStatusType _statusType;

        #endregion

        #region Instance Methods

        #region Constructor

        /// <summary>
        /// Assumes message is not null; a null message throws on the first field read.
        /// </summary>
        internal PowerStateDeployEventArgs(PowerStateDeployMessage message)
        {
            _contextId = message.ContextId;
            _ipAddress = message.IPAddress;
            _machineDomain = message.MachineDomain;
            _machineId = message.MachineId;
            _machineName = message.MachineName;
            _message = message.Message;
            _statusType = message.StatusType;
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the context ID of the originating command..
        /// </summary>
        public Guid ContextId
        {
            get
            {
                return _contextId;
            }
        }

        /// <summary>
        ///     Gets the IP address of the target system.
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                return _ipAddress;
            }
        }

        /// <summary>
        ///     Gets the domain name of the target system.
        /// </summary>
        public string MachineDomain
        {
            get
            {
                return _machineDomain;
            }
        }

        /// <summary>
        ///     Gets the unique ID for the managed machine.
        /// </summary>
        public Guid MachineId
        {
            get
            {
                return _machineId;
            }
        }

        /// <summary>
        ///     Gets the name of the target system.
        /// </summary>
        public string MachineName
        {
            get
            {
                return _machineName;
            }
        }

        /// <summary>
        ///     Gets the progress message.
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
        }

        /// <summary>
        ///     Gets the type of status that the message represents.
        /// </summary>
        public PowerStateDeployStatusType StatusType
        {
            get
            {
                return _statusType;
            }
        }

        #endregion
    }

    /// <summary>
    /// Caller-facing form of a progress event that drops the context ID and machine ID and keeps
    /// only the display fields and status.
    /// </summary>
    [Serializable]
    public sealed class PowerStateDeployProgressMessage
    {
        #region Members

        private readonly IPAddress _ipAddress;
        private readonly string _machineDomain;
        private readonly string _machineName;
        private readonly string _message;
        private readonly PowerStateDeployStatusType _statusType;

        #endregion

        #region Constructor

        /// <summary>
        /// Copies from the event args, so it holds the same values the proxy counted.
        /// </summary>
        internal PowerStateDeployProgressMessage(PowerStateDeployEventArgs message)
        {
            _ipAddress = message.IPAddress;
            _machineDomain = message.MachineDomain;
            _machineName = message.MachineName;
            _message = message.Message;
            _statusType = message.StatusType;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the IP address of the target system.
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                return _ipAddress;
            }
        }

        /// <summary>
        ///     Gets the domain name of the target system.
        /// </summary>
        public string MachineDomain
        {
            get
            {
                return _machineDomain;
            }
        }

        /// <summary>
        ///     Gets the name of the target system.
        /// </summary>
        public string MachineName
        {
            get
            {
                return _machineName;
            }
        }

        /// <summary>
        ///     Gets the progress message.
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
        }

        /// <summary>
        ///     Gets the type of status that the message represents.
        /// </summary>
        public PowerStateDeployStatusType StatusType
        {
            get
            {
                return _statusType;
            }
        }

        #endregion
    }
}
