/*
 * Carries the settings for one asset inventory scan as an immutable object: the constructor checks
 * the required arguments, copies the category ids into an array and stores everything in readonly
 * fields that the getters return unchanged. The [DataMember] fields are what
 * DataContractSerializer writes. That serializer does not run constructors, so a deserialized
 * instance skips the argument checks. Shared scan settings arrive as a CommonScanOptions instance
 * held by reference.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace MELRERO.Engines.Client
{
    [DataContract]
    public sealed class AssetScanCommand
    {
        /// <summary>
        /// commonScanOptions and categoryIds must be non-null, and description and
        /// assetInventoryDpd must be non-empty, otherwise the Argument helpers reject them. The
        /// three flags and templateId are stored unchecked, so any int, including zero or a
        /// negative value, is accepted as the template id.
        /// </summary>
        public AssetScanCommand(CommonScanOptions commonScanOptions, IEnumerable<int> categoryIds, bool createAdminShareIfMissing, string description, bool scanAllHardware, bool scanSoftwareAssets, int templateId, string assetInventoryDpd)
        {
            MELRERO.Core.Argument.NotNull(commonScanOptions, "commonScanOptions");
            MELRERO.Core.Argument.NotNull(categoryIds, "categoryIds");
            MELRERO.Core.Argument.NotNullOrEmpty(description, "description");
            MELRERO.Core.Argument.NotNullOrEmpty(assetInventoryDpd, "assetInventoryDpd");
            this._createAdminShareIfMissing = createAdminShareIfMissing;
            this._assetInventoryDpd = assetInventoryDpd;
            // ToArray takes a snapshot, so later changes to the caller's sequence do not reach the
            // command; an empty sequence gives an empty array, not null.
            this._categoryIds = categoryIds.ToArray<int>();
            this._commonScanOptions = commonScanOptions;
            this._description = description;
            this._scanAllHardware = scanAllHardware;
            this._scanSoftwareAssets = scanSoftwareAssets;
            this._templateId = templateId;
        }

        public string AssetInventoryDpd
        {
            get
            {
                return this._assetInventoryDpd;
            }
        }

        public IReadOnlyList<int> CategoryIds
        {
            get
            {
                return this._categoryIds;
            }
        }

        public CommonScanOptions CommonScanOptions
        {
            get
            {
                return this._commonScanOptions;
            }
        }

        public bool CreateAdminShareIfMissing
        {
            get
            {
                return this._createAdminShareIfMissing;
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
        }

        public bool ScanAllHardware
        {
            get
            {
                return this._scanAllHardware;
            }
        }

        public bool ScanSoftwareAssets
        {
            get
            {
                return this._scanSoftwareAssets;
            }
        }

        public int TemplateId
        {
            get
            {
                return this._templateId;
            }
        }

        [DataMember]
        private readonly string _assetInventoryDpd;

        [DataMember]
        private readonly int[] _categoryIds;

        [DataMember]
        private readonly CommonScanOptions _commonScanOptions;

        [DataMember]
        private readonly bool _createAdminShareIfMissing;

        [DataMember]
        private readonly string _description;

        [DataMember]
        private readonly bool _scanAllHardware;

        [DataMember]
        private readonly bool _scanSoftwareAssets;

        [DataMember]
        private readonly int _templateId;
    }
}
