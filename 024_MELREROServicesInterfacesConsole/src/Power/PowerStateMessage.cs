/*
 * Data contract for a power-state notification about one machine, identified by an integer id,
 * with a status type, context id and optional message text. The four-argument constructor chains
 * to the three-argument one and then requires a non-empty message. The setters and deserialization
 * apply no checks.
 */
namespace MELRERO.Services.Interfaces.Console.Power
{
    using System;
    using System.Runtime.Serialization;
    using MELRERO.Core;

    /// <summary>
    /// Message DataContract for power state notifications.
    /// </summary>
    [DataContract(Name = "PowerStateMessage", Namespace = "http://schemas.vendor.example/Services/Protect/Power")]
    public sealed class PowerStateMessage
    {
        private Guid _contextId;
        /// <summary>
        /// An int, unlike the Guid machine ids in PowerStateDeployMessage and VirtualPowerMessage,
        /// so the ids in these messages are not interchangeable in type.
        /// </summary>
        private int _machineId;
        /// <summary>
        /// Stays null when the three-argument constructor is used.
        /// </summary>
        private string _message;
        private PowerStateStatusType _statusType;

        /// <summary>
        /// Initializes a new instance of the PowerStateMessage class
        /// </summary>
        /// <param name="statusType">The StatusType</param>
        /// <param name="contextId">The context Id</param>
        /// <param name="machineId">The machine Id</param>
        public PowerStateMessage(PowerStateStatusType statusType, Guid contextId, int machineId)
        {
            _statusType = statusType;
            _contextId = contextId;
            _machineId = machineId;
        }

        public PowerStateMessage(PowerStateStatusType statusType, Guid contextId, int machineId, string message)
            : this(statusType, contextId, machineId)
        {
            // Runs after the chained constructor has set the other three fields. A null or empty
            // message then throws, so no partially built instance reaches the caller.
            Argument.NotNullOrEmpty(message, "message");
            _message = message;
        }

        [DataMember]
        public Guid ContextId
        {
            get
            {
                return _contextId;
            }
            set
            {
                _contextId = value;
            }
        }

        [DataMember]
        public int MachineId
        {
            get
            {
                return _machineId;
            }
            set
            {
                _machineId = value;
            }
        }

        [DataMember]
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        [DataMember]
        public PowerStateStatusType StatusType
        {
            get
            {
                return _statusType;
            }
            set
            {
                _statusType = value;
            }
        }
    }
}
