/*
 * Data contract carrying a power-state deployment status for one machine: status type, context id,
 * machine id, domain, name, IP address and an optional message. The constructors require a
 * non-empty machine name and, in the message overload, a non-empty message. The public setters and
 * deserialization bypass these checks, so MachineName can still end up empty or null.
 */
namespace MELRERO.Services.Interfaces.Console.Power
{
    using System;
    using System.Net;
    using System.Runtime.Serialization;
    using MELRERO.Core;

    [DataContract(Name = "PowerStateDeployMessage", Namespace = "http://schemas.vendor.example/Services/Protect/Power")]
    public sealed class PowerStateDeployMessage
    {
        private Guid _contextId;
        private IPAddress _ipAddress;
        private string _machineDomain;
        private Guid _machineId;
        private string _machineName;
        /// <summary>
        /// Null unless the seven-argument constructor or the setter supplies it.
        /// </summary>
        private string _message;
        private PowerStateDeployStatusType _statusType;

        public PowerStateDeployMessage(PowerStateDeployStatusType statusType, Guid contextId, Guid machineId, string machineDomain, string machineName, IPAddress ipAddress)
        {
            // Rejects a null or empty name here. machineDomain and ipAddress are stored without
            // checks and may be null.
            Argument.NotNullOrEmpty(machineName, "machineName");
            _statusType = statusType;
            _contextId = contextId;
            _machineId = machineId;
            _ipAddress = ipAddress;
            _machineDomain = machineDomain;
            _machineName = machineName;
        }

        /// <summary>
        /// Chains to the six-argument constructor first. The machine name is therefore validated,
        /// and every field except the message is already set, before the message is checked.
        /// </summary>
        public PowerStateDeployMessage(PowerStateDeployStatusType statusType, Guid contextId, Guid machineId, string machineDomain, string machineName, IPAddress ipAddress, string message)
            : this(statusType, contextId, machineId, machineDomain, machineName, ipAddress)
        {
            // Runs after the chained constructor, so a message that passes still needs a valid
            // name. A null or empty message throws and no instance is returned.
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

        /// <summary>
        /// Accepts null, as the constructors do for ipAddress.
        /// </summary>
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
        public string MachineDomain
        {
            get
            {
                return _machineDomain;
            }
            set
            {
                _machineDomain = value;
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
        public PowerStateDeployStatusType StatusType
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
