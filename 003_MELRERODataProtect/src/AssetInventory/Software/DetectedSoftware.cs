using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.Software.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;


namespace MELRERO.Data.Protect.AssetInventory.Software
{
    /// <summary>
    /// This class represents a detected piece of software installed on a machine that underwent an asset scan.
    /// </summary>
    public sealed class DetectedSoftware : IEquatable<DetectedSoftware>
    {
        #region Private Fields...
        private readonly DetectedSoftwareAssetAccessor _detectedAssetAccessor;
        private readonly SoftwareTitle _title;
        #endregion

        #region Public Constructors...
        /// <summary>
        /// Initializes an instance of <see cref="DetectedSoftware"/>.
        /// </summary>
        /// <param name="title">The <see cref="SoftwareTitle"/> that represents the software detected.</param>
        public DetectedSoftware(SoftwareTitle title) : this(title, null)
        { }

        /// <summary>
        /// Initializes an instance of <see cref="DetectedSoftware"/>.
        /// </summary>
        /// <param name="title">The <see cref="SoftwareTitle"/> that represents the software detected.</param>
        /// <param name="languageId">The optional identifier of the language used by this detected software.</param>
        public DetectedSoftware(SoftwareTitle title, int? languageId)
        {
            Argument.NotNull(title, nameof(title));

            _title = title;
            // The -1 ids mark a row not yet saved; PrepareInsert fills the title and machine ids
            // before insert.
            _detectedAssetAccessor = new DetectedSoftwareAssetAccessor
            {
                Id = -1,
                LanguageId = languageId,
                SoftwareTitleId = -1,
                ScanMachineId = -1,
            };
        }

        private DetectedSoftware(SoftwareTitleAccessor titleAccessor, DetectedSoftwareAssetAccessor detectedAssetAccessor)
        {
            _title = new SoftwareTitle(titleAccessor);
            _detectedAssetAccessor = detectedAssetAccessor;
        }
        #endregion

        #region Internal Properties...
        internal DetectedSoftwareAssetAccessor Accessor => _detectedAssetAccessor;
        #endregion

        #region Public Properties...
        /// <summary>
        /// Gets the display version of the associated software.
        /// </summary>
        public string DisplayVersion => _title.DisplayVersion;

        /// <summary>
        /// Gets and sets the estimated size of the software detected in kilobytes.
        /// </summary>
        public long? EstimatedSize
        {
            get => _detectedAssetAccessor.EstimatedSize;
            set => _detectedAssetAccessor.EstimatedSize = value;
        }

        /// <summary>
        /// Gets and sets the installation date of the detected software.
        /// </summary>
        public DateTime? InstallDate
        {
            get => _detectedAssetAccessor.InstallDate;
            set => _detectedAssetAccessor.InstallDate = value;
        }

        /// <summary>
        /// Gets the identifier of the language associated with the detected software.
        /// </summary>
        public int? LanguageId => _detectedAssetAccessor.LanguageId;

        /// <summary>
        /// Gets the numeric version of the detected software being detected.
        /// </summary>
        public int? MsiVersionNumber => _title.MsiVersionNumber;

        /// <summary>
        /// Gets the name of the software detected.
        /// </summary>
        public string Name => _title.Name;

        /// <summary>
        /// Gets the product code of the detected software, which is a globally unique identifier (GUID).
        /// </summary>
        public string ProductCode => _title.ProductCode;

        /// <summary>
        /// Gets the publisher of the detected software.
        /// </summary>
        public string Publisher => _title.Publisher;

        /// <summary>
        /// Gets and sets the identifier of the scan machine on which this software was detected.
        /// </summary>
        public int ScanMachineId
        {
            get => _detectedAssetAccessor.ScanMachineId;
            set => _detectedAssetAccessor.ScanMachineId = value;
        }

        internal SoftwareTitle Title => _title;
        #endregion

        #region Public Methods...
        /// <summary>
        /// Computes the hash code for this instance.
        /// </summary>
        /// <returns>The integer hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Hash and equality use the scan machine id, which PrepareInsert changes. Items in a
            // hash set before that call may hash to a different bucket afterwards, so lookups on
            // that set can miss.
            var code = (_title.GetHashCode() ^ _detectedAssetAccessor.ScanMachineId.GetHashCode());
            if (LanguageId.HasValue)
                code ^= LanguageId.GetHashCode();

            return code;
        }

        /// <summary>
        /// Tests whether this instance is equal to the specified object instance.
        /// </summary>
        /// <param name="obj">The object instance to test for equality.</param>
        /// <returns>True if this instance is equal to the specified instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as DetectedSoftware);
        }

        /// <summary>
        /// Tests whether this instance is equal to the specified <see cref="DetectedSoftware"/> instance.
        /// </summary>
        /// <param name="other">The <see cref="DetectedSoftware"/> instance to test for equality.</param>
        /// <returns>True if this instance is equal to the specified instance; otherwise, false.</returns>
        public bool Equals(DetectedSoftware other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // Two rows for the same title and machine but different languages are kept as distinct
            // items.
            return _title.Equals(other._title) && ScanMachineId == other.ScanMachineId && LanguageId == other.LanguageId;
        }
        #endregion

        #region Internal Methods...
        internal static DetectedSoftware[] Bind(IList<SoftwareTitleAccessor> titleAccessors, IList<DetectedSoftwareAssetAccessor> detectedAssetAccessors)
        {
            var software = new List<DetectedSoftware>(detectedAssetAccessors.Count);
            var accessorsById = new Dictionary<int, SoftwareTitleAccessor>(titleAccessors.Count);
            foreach (var titleAccessor in titleAccessors)
                accessorsById[titleAccessor.Id] = titleAccessor;

            foreach (var assetAccessor in detectedAssetAccessors)
                software.Add(new DetectedSoftware(accessorsById[assetAccessor.SoftwareTitleId], assetAccessor));

            return software.ToArray();
        }
        /// <summary>
        /// Must run after the title has its database id, or -1 is copied into the row.
        /// </summary>
        internal void PrepareInsert(int scanMachineId)
        {
            _detectedAssetAccessor.SoftwareTitleId = _title.Id;
            _detectedAssetAccessor.ScanMachineId = scanMachineId;
        }
        #endregion
    }
}
