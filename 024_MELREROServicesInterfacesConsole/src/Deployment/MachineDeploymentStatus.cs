/*
 * Data contract reporting one machine's deployment, keyed by a deployment id and a machine id,
 * with its current state. When an error occurs it can also carry a user-facing message and a
 * detail text. Two constructors fill the fields, and all properties have public setters.
 * DataContractSerializer does not call constructors, so a deserialized instance gets its values
 * only from the wire.
 */
namespace MELRERO.Services.Interfaces.Console.Deployment
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "MachineDeploymentStatus", Namespace = "http://schemas.vendor.example/Services/Protect/Deployment")]
    public sealed class MachineDeploymentStatus
    {
        private Guid _deploymentId;
        private MachineDeploymentState _deploymentState;
        private string _errorDetails;
        private Guid _machineId;
        private string _machineName;
        private string _userErrorMessage;

        /// <summary>
        /// Sets the ids, name and state and leaves UserErrorMessage and ErrorDetails null.
        /// </summary>
        public MachineDeploymentStatus(Guid deploymentId, string machineName, Guid machineId, MachineDeploymentState deploymentState)
        {
            _deploymentId = deploymentId;
            _machineName = machineName;
            _machineId = machineId;
            _deploymentState = deploymentState;
        }

        /// <summary>
        /// Sets the same four values as the shorter constructor, but repeats the assignments
        /// instead of chaining to it. A field added to one constructor must therefore also be added
        /// to the other. Either error string may be null or empty, since neither is checked.
        /// </summary>
        public MachineDeploymentStatus(Guid deploymentId, string machineName, Guid machineId, MachineDeploymentState deploymentState, string userErrorMessage, string errorDetails)
        {
            _deploymentId = deploymentId;
            _machineName = machineName;
            _machineId = machineId;
            _deploymentState = deploymentState;
            _userErrorMessage = userErrorMessage;
            _errorDetails = errorDetails;
        }

        [DataMember]
        public Guid DeploymentId
        {
            get
            {
                return _deploymentId;
            }
            set
            {
                _deploymentId = value;
            }
        }

        [DataMember]
        public MachineDeploymentState DeploymentState
        {
            get
            {
                return _deploymentState;
            }
            set
            {
                _deploymentState = value;
            }
        }

        [DataMember]
        public string ErrorDetails
        {
            get
            {
                return _errorDetails;
            }
            set
            {
                _errorDetails = value;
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
        public string UserErrorMessage
        {
            get
            {
                return _userErrorMessage;
            }
            set
            {
                _userErrorMessage = value;
            }
        }
    }
}
