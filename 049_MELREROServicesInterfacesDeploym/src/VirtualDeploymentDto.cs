/*
 * Carries one virtual-machine deployment's settings across a WCF boundary as a data contract. It
 * holds the deployment and machine ids, the virtual server name and credentials, snapshot options
 * and limits, and a status file name. Every field is exposed unchanged through a get/set property
 * marked DataMember. The class does no validation, so any field may arrive null or at its default
 * value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using MELRERO.Core.Security;

namespace MELRERO.Services.Interfaces.Deployment
{
    /// <summary>
    /// The contract Name is VirtualDeployment, not the class name, so serialized payloads use that
    /// element name; renaming it would stop existing peers from matching the payload.
    /// </summary>
    [DataContract(Name = "VirtualDeployment", Namespace = "http://schemas.calvavex.com/Services/Deployment")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class VirtualDeploymentDto
    {
        /// <summary>
        /// The setter stores the caller's array reference, so later changes the caller makes to
        /// that array are visible through this object.
        /// </summary>
        private byte[] _certificateThumbprint;
        private Guid _deploymentId;
        private string _inventoryPath;
        private Int32 _machineId;
        /// <summary>
        /// Both snapshot limits are nullable, so null, meaning no value was supplied, stays
        /// distinct from an explicit zero when serialized.
        /// </summary>
        private Int32? _maxSnapshotAgeMinutes;
        private Int32? _maxSnapshotCount;
        /// <summary>
        /// The two Credential fields are independent references, each set through its own property;
        /// neither setter copies or checks the value.
        /// </summary>
        private Credential _onlineCredential;
        private bool _postDeploySnapshot;
        private bool _preDeploySnapshot;
        private Int16 _sequence;
        /// <summary>
        /// Nothing here guards against null or empty arrays, so consumers must handle both.
        /// </summary>
        private string[] _snapshotNames;
        private string _statusFileName;
        private Credential _virtualServerCredential;
        private string _virtualServerName;

        [DataMember]
        public byte[] CertificateThumbprint
        {
            get { return _certificateThumbprint; }
            set { _certificateThumbprint = value; }
        }

        [DataMember]
        public Guid DeploymentId
        {
            get { return _deploymentId; }
            set { _deploymentId = value; }
        }

        [DataMember]
        public string InventoryPath
        {
            get { return _inventoryPath; }
            set { _inventoryPath = value; }
        }

        [DataMember]
        public Int32 MachineId
        {
            get { return _machineId; }
            set { _machineId = value; }
        }

        [DataMember]
        public Int32? MaxSnapshotAgeMinutes
        {
            get { return _maxSnapshotAgeMinutes; }
            set { _maxSnapshotAgeMinutes = value; }
        }

        [DataMember]
        public Int32? MaxSnapshotCount
        {
            get { return _maxSnapshotCount; }
            set { _maxSnapshotCount = value; }
        }

        [DataMember]
        public Credential OnlineCredential
        {
            get { return _onlineCredential; }
            set { _onlineCredential = value; }
        }

        [DataMember]
        public bool PostDeploySnapshot
        {
            get { return _postDeploySnapshot; }
            set { _postDeploySnapshot = value; }
        }

        [DataMember]
        public bool PreDeploySnapshot
        {
            get { return _preDeploySnapshot; }
            set { _preDeploySnapshot = value; }
        }

        [DataMember]
        public Int16 Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        [DataMember]
        public string[] SnapshotNames
        {
            get { return _snapshotNames; }
            set { _snapshotNames = value; }
        }

        [DataMember]
        public string StatusFileName
        {
            get { return _statusFileName; }
            set { _statusFileName = value; }
        }

        [DataMember]
        public Credential VirtualServerCredential
        {
            get { return _virtualServerCredential; }
            set { _virtualServerCredential = value; }
        }

        [DataMember]
        public string VirtualServerName
        {
            get { return _virtualServerName; }
            set { _virtualServerName = value; }
        }
    }
}
