/*
 * Declares the serializable record of one bundle found for a host, exchanged through data contract
 * serialization. Each property stores and returns its backing field with no checks, so any value,
 * including null, passes through unchanged.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A bundle the scan found for the host, with what installing it takes.
    /// </summary>
    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"Bundle")]
    public sealed class BundleDto
    {
        /// <summary>
        /// The DataContract Name and Namespace, not the class name, set the element names on the
        /// wire. Deserialization runs no constructor, so members missing from the data keep their
        /// defaults.
        /// </summary>
        private string _bundleId;
        private string _bundleVersion;
        private bool _hostDaemonRestart;
        private bool _maintenanceMode;
        private string _name;
        private long _packedSize;
        private string _platform;
        private bool _rebootRequired;
        private string _url;
        private string _vendor;

        /// <summary>
        /// Only DataMember properties are serialized, under their property names. With no Order set
        /// they are written alphabetically, and renaming a property changes its name on the wire.
        /// </summary>
        [DataMember]
        public string BundleId
        {
            get => this._bundleId;
            set => this._bundleId = value;
        }

        [DataMember]
        public string BundleVersion
        {
            get => this._bundleVersion;
            set => this._bundleVersion = value;
        }

        [DataMember]
        public bool HostDaemonRestart
        {
            get => this._hostDaemonRestart;
            set => this._hostDaemonRestart = value;
        }

        [DataMember]
        public bool MaintenanceMode
        {
            get => this._maintenanceMode;
            set => this._maintenanceMode = value;
        }

        [DataMember]
        public string Name
        {
            get => this._name;
            set => this._name = value;
        }

        /// <summary>
        /// A long holds values beyond the int range. A missing value reads back as 0.
        /// </summary>
        [DataMember]
        public long PackedSize
        {
            get => this._packedSize;
            set => this._packedSize = value;
        }

        [DataMember]
        public string Platform
        {
            get => this._platform;
            set => this._platform = value;
        }

        /// <summary>
        /// HostDaemonRestart, MaintenanceMode and RebootRequired read false when missing from the
        /// data, so a missing value cannot be told apart from an explicit false.
        /// </summary>
        [DataMember]
        public bool RebootRequired
        {
            get => this._rebootRequired;
            set => this._rebootRequired = value;
        }

        [DataMember]
        public string Url
        {
            get => this._url;
            set => this._url = value;
        }

        [DataMember]
        public string Vendor
        {
            get => this._vendor;
            set => this._vendor = value;
        }
    }
}
