/*
 * Builds a read-only view of one patch on one product level by merging a database row with catalog
 * data. Both constructors resolve the product, service-pack download, end-of-life date and link,
 * download method, base file name, bulletin title and the download used for culture lookups. The
 * imported-identity constructor takes its descriptive fields from catalog patch metadata, while
 * the detail constructor takes them from the row and uses the metadata only for the bulletin.
 * Equality and hashing rest only on UniqueId, and the static Bind methods turn row lists into
 * arrays. UserComment is the only value that can change after construction.
 */
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Policy.Capabilities.Patch;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MELRERO.Data.Protect.Patches
{
    /// <summary>
    /// Instances are keyed by the PspplID of the source row, so two objects for the same row
    /// compare equal however their other fields differ.
    /// </summary>
    public class Patch : IKeyedType<int>, IEquatable<Patch>
    {
        private readonly ProductWithServicePacks _applicableProduct;
        private readonly string _baseFileName;
        private readonly Bulletin _bulletin;
        private readonly string _bulletinId;
        private readonly string _bulletinTitle;
        private readonly DownloadMethod _downloadMethod;
        private readonly DateTime? _eolDate;
        private readonly Uri _eolLink;
        private readonly string _guidanceComment;
        private readonly string _iavaId;
        private readonly bool _isCustom;
        private readonly bool _isServicePack;
        private readonly string _kb;
        private readonly DateTime? _lastRevisedOn;
        private readonly PackagingDataPatch _packagingDataPatch;
        private readonly UpdateDownload _patchDownload;
        private readonly int _patchId;
        private readonly PatchMetadata _patchMetadata;
        private readonly int _patchProductId;
        private readonly KnownPatchType _patchType;
        private readonly Guid _patchUid;
        private readonly int _productLevelId;
        private readonly int? _productLevelOrdinal;
        private readonly string _productName;
        private readonly Guid? _productUid;
        private readonly UpdateDownload _servicePackDownload;
        private readonly string _servicePackName;
        /// <summary>
        /// Filled from the same PspplID as _patchProductId and backs UniqueId, so it drives
        /// equality and hashing.
        /// </summary>
        private readonly int _uniqueDbId;
        private readonly PatchSeverity _vendorSeverity;
        /// <summary>
        /// The only non-readonly field; it is exposed through the UserComment setter.
        /// </summary>
        private string _userComment;

        /// <summary>
        /// Descriptive fields come from catalog metadata, so a patch missing from the catalog still
        /// builds: IsCustom becomes false, PatchType Unknown, KB and bulletin id empty, and
        /// bulletin, guidance and revision date null.
        /// </summary>
        internal Patch(ImportedPatchIdentityAccessor accessor, ICatalogPatchModel catalogData)
        {
            // A null PatchUid is stored as Guid.Empty, and that value is still used as the key for
            // the metadata and packaging lookups below.
            _patchUid = accessor.PatchUid ?? Guid.Empty;
            _userComment = accessor.Comment;
            _isServicePack = accessor.IsServicePack;
            _patchId = accessor.PatchId;
            _patchProductId = accessor.PspplID;
            _productLevelId = accessor.ProductLevelId;
            _uniqueDbId = accessor.PspplID;
            _productUid = accessor.ProductUid;
            _productLevelOrdinal = accessor.ServicePackOrdinal;

            // May return null; every later read of _patchMetadata goes through null-conditional
            // access for that reason.
            _patchMetadata = catalogData.FindPatch(_patchUid);
            _applicableProduct = accessor.ProductUid.HasValue
                ? catalogData.FindProduct(accessor.ProductUid.Value)
                : null;
            _isCustom = _patchMetadata?.IsCustom ?? false;
            _lastRevisedOn = _patchMetadata?.Updated;
            _patchType = _patchMetadata?.PatchType ?? KnownPatchType.Unknown;
            _vendorSeverity = PatchTypes.MapSeverity(_patchMetadata?.SeverityId);
            _bulletin = _patchMetadata?.Bulletin;
            _guidanceComment = _patchMetadata?.GuidanceComment;
            _kb = _patchMetadata?.KB ?? string.Empty;
            _bulletinId = _bulletin?.BulletinId ?? string.Empty;
            // IavaModel itself may be null, and a lookup with no match also leaves the id null.
            _iavaId = catalogData.IavaModel?.Find(_bulletinId, _kb)?.IavaId;

            _productName = _applicableProduct?.ProductName;
            if (_applicableProduct != null)
            {
                // The service-pack catalog entry is looked up only when the row carries an
                // ordinal; it supplies both the name and the first choice for end of life.
                var spCatalogEntity = _productLevelOrdinal.HasValue
                    ? _applicableProduct?.FindServicePack(_productLevelOrdinal.GetValueOrDefault())
                    : null;
                _servicePackName = spCatalogEntity?.Name ?? string.Empty;

                // GetValueOrDefault passes 0 when the ordinal is null, so a row without an ordinal
                // still asks the product for the service pack at ordinal 0.
                _servicePackDownload = _applicableProduct.SelectDeployableServicePack(catalogData.Deployment,
                    _productLevelOrdinal.GetValueOrDefault());

                var endOfLife = spCatalogEntity?.EndOfLife;
                // End of life falls back from the service pack to the product: a service pack with
                // no date but a product dated in some year yields the product's date.
                endOfLife = endOfLife ?? _applicableProduct?.EndOfLife;

                _eolDate = endOfLife;
                _eolLink = UriPool.Select(_applicableProduct.EndOfLifeInformation, UriKind.Absolute);
            }
            else
            {
                // With no catalog product, the service-pack download, end-of-life date and link
                // all stay null.
                _servicePackName = string.Empty;
            }

            // Service packs take their method from the selected service-pack download and default
            // to Automatic when none was found.
            if (_isServicePack)
            {
                _downloadMethod = _servicePackDownload?.DownloadMethod ?? DownloadMethod.Automatic;
            }
            else
            {
                // _packagingDataPatch is only ever set for non-service-pack patches, so
                // HasPatchDownloadFiles, IsUninstallable and the first branch of IsDeployable
                // apply only to them.
                _packagingDataPatch = catalogData.Deployment.FindPackagingInformation(PatchUid);
                // Custom patches always report Custom, whatever the packaging data says.
                _downloadMethod = !_isCustom
                    ? _packagingDataPatch?.DownloadMethod ?? DownloadMethod.Automatic
                    : DownloadMethod.Custom;
            }

            // Packaging data wins over the service-pack download; when neither exists the base
            // file name stays null.
            if (_packagingDataPatch != null)
            {
                _baseFileName = _packagingDataPatch.BaseFileName;
            }
            else if (_servicePackDownload != null)
            {
                _baseFileName = _servicePackDownload.BaseFileName;
            }

            // Reads the ProductName and ServicePackName properties, so it must run after their
            // fields are set; product "X" with service pack "SP1" gives "X SP1", and a missing
            // product with an empty service-pack name gives a single space.
            _bulletinTitle = _bulletin == null
                ? string.Format(CultureInfo.InvariantCulture, "{0} {1}", ProductName, ServicePackName)
                : _bulletin.Title;

            // For service packs this is the same object as _servicePackDownload; otherwise it is
            // the packaging download file, or null without packaging data.
            _patchDownload = _isServicePack ? _servicePackDownload : _packagingDataPatch?.DownloadFile;
        }

        /// <summary>
        /// Unlike the other constructor, custom flag, revision date, type, severity, KB, bulletin
        /// id, IAVA id, names and guidance all come straight from the row; catalog metadata
        /// supplies only the bulletin.
        /// </summary>
        internal Patch(
            PatchDetailAccessor accessor,
            ICatalogPatchModel catalogData)
        {
            _patchUid = accessor.PatchUid ?? Guid.Empty;
            _patchMetadata = catalogData.FindPatch(_patchUid);
            _bulletin = _patchMetadata?.Bulletin;

            _userComment = accessor.Comment;
            _isCustom = accessor.IsCustom;
            _lastRevisedOn = accessor.LastRevisedOn;
            _isServicePack = accessor.IsServicePack;
            _patchId = accessor.PatchId;
            _patchProductId = accessor.PspplID;
            // A null patch type in the row is cast from the value 1.
            _patchType = (KnownPatchType)(accessor.PatchType ?? 1);
            _vendorSeverity = PatchTypes.MapSeverity(accessor.VendorSeverity.HasValue ? (int?)accessor.VendorSeverity.GetValueOrDefault() : null);
            _productLevelId = accessor.ProductLevelId;
            _uniqueDbId = accessor.PspplID;
            _productUid = accessor.ProductUid;
            _productLevelOrdinal = accessor.ServicePackOrdinal;
            _guidanceComment = accessor.CalvavexComment;
            _kb = accessor.Kb;
            _bulletinId = accessor.BulletinId;
            _iavaId = accessor.IavaId;
            _servicePackName = accessor.ServicePackName;
            _productName = accessor.ProductName;

            _applicableProduct = accessor.ProductUid.HasValue
                ? catalogData.FindProduct(accessor.ProductUid.Value)
                : null;

            // No else branch here: the service-pack name already came from the row, so nothing
            // needs a default when the product is missing.
            if (_applicableProduct != null)
            {
                _servicePackDownload = _applicableProduct.SelectDeployableServicePack(catalogData.Deployment,
                    _productLevelOrdinal.GetValueOrDefault());

                // Tests the accessor's ordinal, which is the same value stored in
                // _productLevelOrdinal.
                var spCatalogEntity = accessor.ServicePackOrdinal.HasValue
                    ? _applicableProduct?.FindServicePack(_productLevelOrdinal.GetValueOrDefault())
                    : null;
                var endOfLife = spCatalogEntity?.EndOfLife ?? _applicableProduct?.EndOfLife;
                _eolDate = endOfLife;
                _eolLink = UriPool.Select(_applicableProduct.EndOfLifeInformation, UriKind.Absolute);
            }

            if (accessor.IsServicePack)
            {
                _downloadMethod = _servicePackDownload?.DownloadMethod ?? DownloadMethod.Automatic;
            }
            else
            {
                _packagingDataPatch = catalogData.Deployment.FindPackagingInformation(PatchUid);
                _downloadMethod = !_isCustom
                    ? _packagingDataPatch?.DownloadMethod ?? DownloadMethod.Automatic
                    : DownloadMethod.Custom;
            }

            // Same base-file-name precedence as the imported-identity constructor.
            if (_packagingDataPatch != null)
            {
                _baseFileName = _packagingDataPatch.BaseFileName;
            }
            else if (_servicePackDownload != null)
            {
                _baseFileName = _servicePackDownload.BaseFileName;
            }

            // Here the fallback title uses the product and service-pack names taken from the row,
            // not from the catalog product.
            _bulletinTitle = _bulletin == null
                ? string.Format(CultureInfo.InvariantCulture, "{0} {1}", ProductName, ServicePackName)
                : _bulletin.Title;

            _patchDownload = _isServicePack ? _servicePackDownload : _packagingDataPatch?.DownloadFile;
        }

        public string BaseFileName
        {
            get { return _baseFileName; }
        }

        public string BulletinId
        {
            get { return _bulletinId; }
        }

        /// <summary>
        /// Gets the bulletins release date.
        /// </summary>
        /// <value>The date the parent bulletin was released, or null when there is no bulletin.</value>
        public DateTime? BulletinReleaseDate
        {
            get { return _bulletin?.Posted; }
        }

        public string BulletinTitle
        {
            get { return _bulletinTitle; }
        }

        public string BulletinUrl
        {
            get { return _bulletin?.BulletinUrl; }
        }

        public DownloadMethod DownloadMethod
        {
            get { return _downloadMethod; }
        }

        public DateTime? EndOfLife
        {
            get { return _eolDate; }
        }

        public Uri EndOfLifeInformation
        {
            get { return _eolLink; }
        }

        public string GuidanceComment
        {
            get { return _guidanceComment; }
        }

        public bool HasPatchDownloadFiles
        {
            // Always false for service packs, since they never get packaging data.
            get { return _packagingDataPatch?.HasPatchDownloadFiles ?? false; }
        }

        public string IavaId
        {
            get { return _iavaId; }
        }

        public bool IsCustom
        {
            get { return _isCustom; }
        }

        public bool IsDownloadAvailable
        {
            // A custom patch is never available even when its download is automatic.
            get { return !IsCustom && (IsDownloadMethodAutomatic); }
        }

        public bool IsDownloadMethodAutomatic
        {
            // Checks the method on the resolved download itself, not the cached DownloadMethod, so
            // a custom patch with an automatic download file still returns true here.
            get { return PatchDownload != null && (PatchDownload.DownloadMethod == DownloadMethod.Automatic); }
        }

        public bool IsMicrosoft
        {
            // False when no catalog product was found or its VendorId is null; true only when
            // VendorId has a value equal to 1.
            get { return _applicableProduct?.VendorId.GetValueOrDefault() == 1 && _applicableProduct?.VendorId.HasValue == true; }
        }

        public bool IsServicePack
        {
            get { return _isServicePack; }
        }

        public bool IsUninstallable
        {
            // False for service packs and for patches without packaging data.
            get { return _packagingDataPatch?.Uninstallable ?? false; }
        }

        public string KB
        {
            get { return _kb; }
        }

        public DateTime? LastRevisedOn
        {
            get { return _lastRevisedOn; }
        }

        public UpdateDownload PatchDownload
        {
            get { return _patchDownload; }
        }

        public int PatchId
        {
            get { return _patchId; }
        }

        public PatchMetadata PatchMetadata
        {
            get { return _patchMetadata; }
        }

        public int PatchProductId
        {
            get { return _patchProductId; }
        }

        public KnownPatchType PatchTypeDescription
        {
            get { return _patchType; }
        }

        public Guid PatchUid
        {
            get { return _patchUid; }
        }

        public int ProductLevelId
        {
            get { return _productLevelId; }
        }

        public string ProductName
        {
            get { return _productName; }
        }

        public Guid? ProductUid
        {
            get { return _productUid; }
        }

        public UpdateDownload ServicePackDownload
        {
            get { return _servicePackDownload; }
        }

        public string ServicePackName
        {
            get { return _servicePackName; }
        }

        public int? ServicePackOrdinal
        {
            // Returns the service-pack ordinal from the row under the name used by the rest of the
            // API.
            get { return _productLevelOrdinal; }
        }

        public string UserComment
        {
            get { return _userComment; }
            // Changing the comment does not affect equality or the hash code.
            set { _userComment = value; }
        }

        public PatchSeverity VendorSeverity
        {
            get { return _vendorSeverity; }
        }

        public Uri FindUri(ContentCultureInfo culture)
        {
            Argument.NotNull<ContentCultureInfo>(culture, nameof(culture));

            // Prefers the service-pack download for service packs; for those it is already the
            // same object as _patchDownload, so both branches agree.
            var download = _isServicePack && _servicePackDownload != null ? _servicePackDownload : _patchDownload;
            if (download == null)
                return null;

            Uri uri;
            // A download that has no URI for the requested culture yields null rather than a
            // fallback URI.
            if (!download.UriMatchesCulture(culture, out uri))
                return null;

            return uri;
        }

        public bool IsDeployable()
        {
            // When packaging data exists it alone decides; a patch with packaging that has no
            // files and a non-automatic method returns false without checking any service-pack
            // download.
            if (_packagingDataPatch != null)
            {
                return _packagingDataPatch.HasPatchDownloadFiles || _packagingDataPatch.IsDownloadMethodAutomatic;
            }
            // Reached for service packs and for patches with no packaging data; deployable only if
            // the selected service-pack download has files or downloads automatically.
            return _servicePackDownload != null && (_servicePackDownload.HasFiles || _servicePackDownload.IsDownloadMethodAutomatic);
        }

        /// <summary>
        /// Resolves the patch view model by the specified language culture information.
        /// </summary>
        /// <param name="downloadCulture">The language culture information.</param>
        /// <returns>
        /// The download patch.
        /// </returns>
        public DownloadablePatch ResolvePatchByCulture(ContentCultureInfo downloadCulture)
        {
            Argument.NotNull<ContentCultureInfo>(downloadCulture, nameof(downloadCulture));

            // Same download selection as FindUri, so both methods resolve against the same source
            // for a given patch.
            var download = _isServicePack && _servicePackDownload != null ? _servicePackDownload : _patchDownload;
            if (download == null)
                return null;

            return download.ResolveDownloadablePatch(downloadCulture);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns> <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c> .</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Patch);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns> A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            // Hashing on UniqueId keeps hash codes consistent with Equals, so patches can key
            // dictionaries and sets.
            return UniqueId.GetHashCode();
        }

        #region Implementation of IEquatable<Patch>

        /// <summary>
        /// Determines whether the specified patch is equal to this instance.
        /// </summary>
        /// <param name="other">The other patch.</param>
        /// <returns><c>true</c> if both patches have the same id; otherwise, <c>false</c>.</returns>
        public bool Equals(Patch other)
        {
            if (ReferenceEquals(this, other))
                return true;

            if (other == null)
                return false;

            // Two patches built from rows with the same PspplID are equal even if their PatchUid,
            // comment or product differ.
            return UniqueId.Equals(other.UniqueId);
        }

        #endregion Implementation of IEquatable<Patch>

        #region Implementation of IKeyedType<int>

        /// <summary>
        /// Gets the Id of the object.
        /// </summary>
        /// <value>The id.</value>
        public virtual int UniqueId
        {
            // Virtual, so a subclass that overrides it also changes Equals and GetHashCode.
            get { return _uniqueDbId; }
        }

        #endregion Implementation of IKeyedType<int>

        #region Binding

        internal static Patch[] Bind(IList<PatchDetailAccessor> accessors, ICatalogPatchModel windowsPatchData)
        {
            // Builds one Patch per row against the shared catalog model, keeping input order; an
            // empty list gives an empty array.
            return accessors.Select(accessor => new Patch(accessor, windowsPatchData)).ToArray();
        }

        internal static Patch[] Bind(IList<ImportedPatchIdentityAccessor> accessors, ICatalogPatchModel windowsPatchData)
        {
            // Same mapping for imported identity rows, which take their descriptive fields from
            // the catalog instead of the row.
            return accessors.Select(accessor => new Patch(accessor, windowsPatchData)).ToArray();
        }

        #endregion Binding
    }
}
