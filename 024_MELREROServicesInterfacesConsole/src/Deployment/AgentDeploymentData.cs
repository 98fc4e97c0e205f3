/*
 * Data contract for one agent deployment target: the host to reach, its machine name and platform,
 * the account user and password, and an install activation key. Every property is a plain get/set
 * over its backing field with no validation, so null or empty values pass through to whatever
 * consumes the contract.
 */
namespace MELRERO.Services.Interfaces.Console.Deployment
{
    using System;
    using System.Runtime.Serialization;
    using MELRERO.Engines;

    /// <summary>
    /// The contract name and namespace, together with each DataMember property name, define the
    /// serialized shape. Renaming any of them changes what the other side must send or expect.
    /// </summary>
    [DataContract(Name = "AgentDeploymentData", Namespace = "http://schemas.vendor.example/Services/Protect/Deployment")]
    public sealed class AgentDeploymentData
    {
        private Guid _installActivationKey;
        private string _machineName;
        private string _nameOrAddress;
        private Platform _platform;
        /// <summary>
        /// Held as a char array. The property stores and returns the same array reference, so a
        /// caller that mutates it changes this object.
        /// </summary>
        private char[] _password;
        private string _user;

        [DataMember]
        public Guid InstallActivationKey
        {
            get
            {
                return _installActivationKey;
            }
            set
            {
                _installActivationKey = value;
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
        public string NameOrAddress
        {
            get
            {
                return _nameOrAddress;
            }
            set
            {
                _nameOrAddress = value;
            }
        }

        [DataMember]
        public Platform Platform
        {
            get
            {
                return _platform;
            }
            set
            {
                _platform = value;
            }
        }
        [DataMember]
        public char[] Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        [DataMember]
        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value;
            }
        }
    }
}
