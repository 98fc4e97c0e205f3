/*
 * Declares the serializable record of one bulletin checked on a host: its classification, dates,
 * install and replacement flags, and the DetectedBundleDto entries under it. Properties only store
 * and return their fields, so no rule ties one member to another. For example, IsReplaced and
 * ReplacedBy are set independently of each other. The bundles are held as a plain array that may
 * be null or empty.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A bulletin the scan checked on the host, whether it is installed or replaced, and its bundles.
    /// </summary>
    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"DetectedBulletin")]
    public sealed class DetectedBulletinDto
    {
        private string _bulletinId;
        private BulletinCategoryDto _category;
        private string _description;
        private DetectedBundleDto[] _detectedBundles;
        private bool _isInstalled;
        private bool _isReplaced;
        private string _knowledgebaseUrl;
        /// <summary>
        /// DateTime is not nullable, so a missing release date reads back as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _releaseDate;
        private BulletinReleaseTypeDto _releaseType;
        private string _replacedBy;
        private BulletinSeverityDto _bulletinSeverity;
        private string _summary;
        private BulletinUrgencyDto _bulletinUrgency;
        private string _vendor;

        [DataMember]
        public string BulletinId
        {
            get => this._bulletinId;
            set => this._bulletinId = value;
        }

        /// <summary>
        /// Enum members travel by name. A name that the receiving enum type does not define makes
        /// deserialization fail.
        /// </summary>
        [DataMember]
        public BulletinCategoryDto Category
        {
            get => this._category;
            set => this._category = value;
        }

        [DataMember]
        public string Description
        {
            get => this._description;
            set => this._description = value;
        }

        /// <summary>
        /// The getter returns the stored array itself, so changing its items changes this object.
        /// It is null when the data has none.
        /// </summary>
        [DataMember]
        public DetectedBundleDto[] DetectedBundles
        {
            get => this._detectedBundles;
            set => this._detectedBundles = value;
        }

        /// <summary>
        /// IsInstalled and IsReplaced read false when missing from the data.
        /// </summary>
        [DataMember]
        public bool IsInstalled
        {
            get => this._isInstalled;
            set => this._isInstalled = value;
        }

        [DataMember]
        public bool IsReplaced
        {
            get => this._isReplaced;
            set => this._isReplaced = value;
        }

        [DataMember]
        public string KnowledgebaseUrl
        {
            get => this._knowledgebaseUrl;
            set => this._knowledgebaseUrl = value;
        }

        [DataMember]
        public DateTime ReleaseDate
        {
            get => this._releaseDate;
            set => this._releaseDate = value;
        }

        [DataMember]
        public BulletinReleaseTypeDto ReleaseType
        {
            get => this._releaseType;
            set => this._releaseType = value;
        }

        [DataMember]
        public string ReplacedBy
        {
            get => this._replacedBy;
            set => this._replacedBy = value;
        }

        /// <summary>
        /// Serialized under the name BulletinSeverity, so in the alphabetical member order it comes
        /// before Category.
        /// </summary>
        [DataMember]
        public BulletinSeverityDto BulletinSeverity
        {
            get => this._bulletinSeverity;
            set => this._bulletinSeverity = value;
        }

        [DataMember]
        public string Summary
        {
            get => this._summary;
            set => this._summary = value;
        }

        [DataMember]
        public BulletinUrgencyDto BulletinUrgency
        {
            get => this._bulletinUrgency;
            set => this._bulletinUrgency = value;
        }

        [DataMember]
        public string Vendor
        {
            get => this._vendor;
            set => this._vendor = value;
        }
    }
}
