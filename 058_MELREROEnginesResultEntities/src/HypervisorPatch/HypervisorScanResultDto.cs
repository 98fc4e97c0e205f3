/*
 * Holds one machine's hypervisor patch scan: the bundles, detected bulletins and installed bundles
 * found, plus when and how the scan ran and any error text, all serialized after the MachineResult
 * members.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Members without an explicit Order are written in alphabetical order of their names, so
    /// renaming a property changes both its element name and its position.
    /// </summary>
    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"HypervisorScanResult")]
    public sealed class HypervisorScanResultDto : MachineResult
    {
        /// <summary>
        /// The three array fields start null and serialize as nil until set; nothing in this class
        /// keeps them consistent with one another.
        /// </summary>
        private BundleDto[] _bundles;
        private DetectedBulletinDto[] _detectedBulletins;
        private string _errorMessage;
        private InstalledBundleDto[] _installedBundles;
        private string _inventoryServerName;
        private bool _isManagedConnection;
        /// <summary>
        /// Nullable, so an unknown metadata date stays null, unlike ScanDate, which reads as
        /// DateTime.MinValue when never assigned.
        /// </summary>
        private DateTime? _metadataDate;
        /// <summary>
        /// A plain int rather than an enum, so any number passes through as is.
        /// </summary>
        private int _resultStatus;
        private DateTime _scanDate;
        private string _schemaVersion;
        private string _userName;
        /// <summary>
        /// The data contract serializer writes this byte array as a base64 string, and a null array
        /// as nil.
        /// </summary>
        private byte[] _userSid;

        [DataMember]
        public BundleDto[] Bundles
        {
            get => this._bundles;
            set => this._bundles = value;
        }

        [DataMember]
        public DetectedBulletinDto[] DetectedBulletins
        {
            get => this._detectedBulletins;
            set => this._detectedBulletins = value;
        }

        [DataMember]
        public string ErrorMessage
        {
            get => this._errorMessage;
            set => this._errorMessage = value;
        }

        [DataMember]
        public InstalledBundleDto[] InstalledBundles
        {
            get => this._installedBundles;
            set => this._installedBundles = value;
        }

        [DataMember]
        public bool IsManagedConnection
        {
            get => this._isManagedConnection;
            set => this._isManagedConnection = value;
        }

        [DataMember]
        public string InventoryServerName
        {
            get => this._inventoryServerName;
            set => this._inventoryServerName = value;
        }

        [DataMember]
        public DateTime? MetadataDate
        {
            get => this._metadataDate;
            set => this._metadataDate = value;
        }

        [DataMember]
        public int ResultStatus
        {
            get => this._resultStatus;
            set => this._resultStatus = value;
        }

        [DataMember]
        public DateTime ScanDate
        {
            get => this._scanDate;
            set => this._scanDate = value;
        }

        [DataMember]
        public string SchemaVersion
        {
            get => this._schemaVersion;
            set => this._schemaVersion = value;
        }

        [DataMember]
        public string UserName
        {
            get => this._userName;
            set => this._userName = value;
        }

        [DataMember]
        public byte[] UserSid
        {
            get => this._userSid;
            set => this._userSid = value;
        }
    }
}
