/*
 * Data contract for the virtual power status of one machine, carrying a status type, context id,
 * machine id, name, IP address and optional message. The five-argument constructor sets everything
 * but the message. The six-argument one chains to it and then requires a non-empty message. Unlike
 * PowerStateDeployMessage, this type holds no domain, and its name check accepts an empty string.
 */
namespace MELRERO.Services.Interfaces.Console.Power
{
    using System;
    using System.Net;
    using System.Runtime.Serialization;
    using MELRERO.Core;

    /// <summary>
    /// This contract shares the Power namespace with the other power messages. Together with the
    /// member names, that namespace defines the wire shape, so renaming either changes the
    /// contract.
    /// </summary>
    [DataContract(Name = "VirtualPowerMessage", Namespace = "http://schemas.vendor.example/Services/Protect/Power")]
    public sealed class VirtualPowerMessage
    {
        private Guid _contextId;
        private IPAddress _ipAddress;
        private Guid _machineId;
        private string _machineName;
        /// <summary>
        /// Null unless the six-argument constructor or the setter sets it.
        /// </summary>
        private string _message;
        private VirtualPowerStatusType _statusType;

        public VirtualPowerMessage(VirtualPowerStatusType statusType, Guid contextId, Guid machineId, string machineName, IPAddress ipAddress)
        {
            // Only a null name throws. ipAddress is stored unchecked and may be null.
            Argument.NotNull(machineName, "machineName");
            _statusType = statusType;
            _contextId = contextId;
            _machineId = machineId;
            _ipAddress = ipAddress;
            _machineName = machineName;
        }

        public VirtualPowerMessage(VirtualPowerStatusType statusType, Guid contextId, Guid machineId, string machineName, IPAddress ipAddress, string message)
            : this(statusType, contextId, machineId, machineName, ipAddress)
        {
            // Checked only after the chained constructor has stored the other fields. A null or
            // empty message throws.
            Argument.NotNullOrEmpty(message, "message");
            _statusType = statusType;
            _contextId = contextId;
            _machineId = machineId;
            _ipAddress = ipAddress;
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
        public IPAddress IPAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
            }
        }

        [DataMember]
        public Guid MachineId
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
        public string MachineName
        {
            get
            {
                return _machineName;
            }
            set
            {
                _machineName = value;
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
        public VirtualPowerStatusType StatusType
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
