using MELRERO.Services.Interfaces.Console.Power;
using System;

namespace MELRERO.PSModule.Protect.Power
{
    /// <summary>
    /// Status event for one machine, carrying the name resolved from the summaries rather than
    /// anything the service sent.
    /// </summary>
    [Serializable]
    public sealed class RemotePowerStateEventArgs : EventArgs
    {
        #region Members

        private readonly Guid _contextId;
        private readonly int _machineId;
        private readonly string _machineName;
        private readonly string _message;
        private readonly PowerStateStatusType _statusType;

        #endregion

        #region Instance Methods

        #region Constructor

        /// <summary>
        /// machineName is stored as given and may be null; message must not be null.
        /// </summary>
        internal RemotePowerStateEventArgs(PowerStateMessage message, string machineName)
        {
            _contextId = message.ContextId;
            _machineId = message.MachineId;
            _machineName = machineName;
            _message = message.Message;
            _statusType = message.StatusType;
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the context ID of the originating command.
        /// </summary>
        public Guid ContextId
        {
            get
            {
                return _contextId;
            }
        }

        /// <summary>
        ///     Gets the ID of the target machine.
        /// </summary>
        public int MachineId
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
        public PowerStateStatusType StatusType
        {
            get
            {
                return _statusType;
            }
        }

        #endregion
    }

    /// <summary>
    /// Public, caller-facing record of a status that keeps the context ID but no machine ID.
    /// </summary>
    [Serializable]
    public sealed class RemotePowerStateMessage
    {
        #region Members

        private readonly Guid _contextId;
        private readonly string _machineName;
        private readonly string _message;
        private readonly PowerStateStatusType _statusType;

        #endregion

        #region Constructor

        /// <summary>
        /// Public so it can be built outside this assembly; values are stored as given.
        /// </summary>
        public RemotePowerStateMessage(PowerStateStatusType statusType, Guid contextId, string machineName, string message)
        {
            _statusType = statusType;
            _contextId = contextId;
            _machineName = machineName;
            _message = message;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the context ID of the originating command.
        /// </summary>
        public Guid ContextId
        {
            get
            {
                return _contextId;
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
        public PowerStateStatusType StatusType
        {
            get
            {
                return _statusType;
            }
        }

        #endregion
    }
}
