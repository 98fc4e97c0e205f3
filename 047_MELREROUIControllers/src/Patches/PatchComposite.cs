/*
 * Wraps one catalog patch for the UI, together with its metadata, detection row and patch
 * information, as a bindable object. One constructor builds a bare patch-group header from
 * bulletin and KB. Another takes a catalog patch and reads its bulletin fields from PatchMetadata
 * when present, else from the patch itself. A third adds a detection row's scan state, instance
 * and install details on top of that. Identity and hashing use only the PatchCompositeKey made at
 * construction. Download information, product lists, install details and reason missing are
 * computed on first use and cached. BindRelated supplies the related composites that
 * IsAssociatedWithAny and SelectProducts read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using MELRERO.BusinessObjects.Patch;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Patches.Results;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;
using Patch = MELRERO.Data.Protect.Patches.Patch;

namespace MELRERO.UI.Controllers.Patches;

/// <summary>Represents a patch being processed with its loaded relationships to other patches.</summary>
[DebuggerDisplay("CatalogId = {_patchUid}, Bulletin = {UniqueId.BulletinId}, KB = {UniqueId.KB}, FileName = {DownloadFileName}")]
public sealed class PatchComposite : PatchBase, IFileSize, IKeyedType<PatchCompositeKey>, IEquatable<PatchComposite>, INotifyPropertyChanged
{
    private readonly DateTime? _bulletinReleaseDate;
    private readonly DateTime? _bulletinRevisionDate;
    private readonly string _bulletinTitle;
    private readonly string _bulletinUri;

    private readonly ContentCultureInfo _cultureForFileDownloadStatus;
    private readonly string _cvesFormatted;
    private readonly decimal? _cvssHighest;
    private readonly DetectedPatch _detectedPatch;
    private readonly string _downloadFolderPath;
    private readonly PatchInformation _information;
    private readonly Patch _patch;
    private readonly PatchMetadata _patchMeta;
    private readonly KnownPatchType _patchType;
    private readonly string _patchTypeDescription;

    /// <summary>The globally unique identifier from the catalog for the patch that this object represents.</summary>
    private readonly Guid _patchUid;

    private readonly ItemType _scanScanState;
    private readonly string _sqlInstance;
    private readonly PatchCompositeKey _uniqueId;
    private readonly PatchSeverity _vendorSeverity;
    /// <summary>
    /// Cache for SelectProducts; BindRelated clears it so products are recomputed against the new
    /// related list.
    /// </summary>
    private IReadOnlyList<AssociatedPatchWithProductWithServicePacks> _cachedProducts;
    /// <summary>
    /// Tells "not yet computed" apart from a computed empty reason, since _reasonMissing starts as
    /// an empty string.
    /// </summary>
    private bool _determinedReasonMissing;
    private PatchDownloadInformation _downloadInformation;
    private bool _include;
    private string _installedBy;
    private DateTime? _installedOn;
    private string _productInstanceName;
    private IReadOnlyList<PatchComposite> _related;

    /// <summary>
    /// Full download path, built on the first IsDownloaded call that finds a file name and then
    /// reused.
    /// </summary>
    private string _calvavexFilePathForUserDefaultCulture;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Patch-group header: only bulletin, KB, title, release date and type are set, and _patch,
    /// _patchMeta and _information stay null. A null type id becomes type 0.
    /// </summary>
    internal PatchComposite(string bulletinId, string kb, string bulletinTitle, DateTime? bulletinReleaseDate, int? patchTypeId)
    {
        _reasonMissing = string.Empty;
        _bulletinTitle = bulletinTitle;
        _bulletinReleaseDate = bulletinReleaseDate;
        _patchType = (KnownPatchType)(patchTypeId ?? 0);
        _patchTypeDescription = _patchType.ToLocalizedString();
        // PatchGroup style reads neither _patch nor _information, which this constructor never
        // assigns.
        _uniqueId = CreateUniqueId(PatchCompositeKeyStyle.PatchGroup, bulletinId, kb);
    }

    /// <summary>
    /// Runs the catalog-patch constructor first, then overwrites its scan state and reason missing
    /// with the detection row's values. It keeps the detected patch for later install and status
    /// lookups.
    /// </summary>
    internal PatchComposite(WindowsPatchCatalog model, PatchInformation information, ContentCultureInfo cultureForFileDownloadStatus, string downloadFolderPath, PatchCompositeKeyStyle keyStyle, DetectedPatchDetail patch, DetectedPatch detectedPatch) : this(model, information, cultureForFileDownloadStatus, downloadFolderPath, keyStyle, patch)
    {
        _scanScanState = patch.ScanState;
        // FindReasonMissing replaces this value on its first call with text built from the
        // detected patch, or with an empty string when there is none.
        _reasonMissing = patch.ReasonMissing;
        _sqlInstance = patch.InstanceName;
        _installedBy = patch.InstalledBy;
        // Converted to local time once here; FindInstalledOn then returns it without going to the
        // detected patch.
        _installedOn = patch.InstalledOn?.ToLocalTime();
        _detectedPatch = detectedPatch;
    }

    internal PatchComposite(WindowsPatchCatalog model, PatchInformation information, ContentCultureInfo cultureForFileDownloadStatus, string downloadFolderPath, PatchCompositeKeyStyle keyStyle, Patch patch)
    {
        _reasonMissing = string.Empty;
        // Scan state used when no detection row is given; the detected-patch constructor
        // overwrites it.
        _scanScanState = (ItemType)(-2);
        _patch = patch;
        _patchMeta = patch.PatchMetadata;
        _information = information;
        _downloadFolderPath = downloadFolderPath;
        _cultureForFileDownloadStatus = cultureForFileDownloadStatus;
        // Both CVE values are computed eagerly from the catalog's patch-to-CVE lookup for this
        // patch's catalog id.
        _cvesFormatted = CatalogDataController.FindCvesFormatted(patch.PatchUid, model.FindCveIdsByPatchId);
        _cvssHighest = CatalogDataController.FindHighestCvssScore(patch.PatchUid, model.FindCveIdsByPatchId);

        // _patch and _information are already assigned because a SqlServiceReport key reads them.
        // Metadata, when present, supplies dates, severity, type, link, title and catalog id;
        // otherwise the patch's own properties do.
        if (_patchMeta != null)
        {
            _uniqueId = CreateUniqueId(keyStyle, _patchMeta.Bulletin.BulletinId, _patchMeta.KB);
            _bulletinRevisionDate = _patchMeta.Bulletin.Revised;
            _bulletinReleaseDate = _patchMeta.Bulletin.Posted;
            _vendorSeverity = (PatchSeverity)_patchMeta.SeverityId;
            _patchTypeDescription = _patchMeta.PatchType.ToLocalizedString();
            _bulletinUri = _patchMeta.Bulletin.BulletinUrl;
            _bulletinTitle = _patchMeta.Bulletin.Title;

            _patchUid = _patchMeta.PatchUid;
            _patchType = _patchMeta.PatchType;
        }
        else
        {
            _uniqueId = CreateUniqueId(keyStyle, _patch.BulletinId, _patch.KB);
            // A null or empty bulletin id skips the catalog lookup and leaves the revision date
            // null.
            _bulletinRevisionDate = string.IsNullOrEmpty(_patch.BulletinId) ? null : model.FindBulletinRevisionDate(_patch.BulletinId);
            _bulletinReleaseDate = _patch.BulletinReleaseDate;
            _vendorSeverity = _patch.VendorSeverity;

#pragma warning disable CS0612 // Type or member is obsolete
            _patchTypeDescription = _patch.PatchTypeDescription.ToLocalizedString();
            _bulletinUri = _patch.BulletinUrl;
            _bulletinTitle = _patch.BulletinTitle;
            _patchUid = _patch.PatchUid;
            _patchType = _patch.PatchTypeDescription;
#pragma warning restore CS0612 // Type or member is obsolete
        }
    }

    /// <summary>
    /// Equality uses only UniqueId, so two composites wrapping different patch objects with equal
    /// keys compare equal; GetHashCode agrees.
    /// </summary>
    public bool Equals(PatchComposite other)
    {
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other is null)
        {
            return false;
        }

        return UniqueId.Equals(other.UniqueId);
    }

    public PatchCompositeKey UniqueId => _uniqueId;
    public DateTime? BulletinReleaseDate => _bulletinReleaseDate;

    public DateTime? BulletinRevisionDate => _bulletinRevisionDate;

    public string BulletinTitle => _bulletinTitle;

    public string Comment
    {
        get => _patch?.UserComment;
        set
        {
            // Writes through to the wrapped patch and raises PropertyChanged only when the text
            // differs by ordinal comparison. Without a patch the setter does nothing.
            if (_patch != null && !string.Equals(_patch.UserComment, value, StringComparison.Ordinal))
            {
                _patch.UserComment = value;
                OnPropertyChanged();
            }
        }
    }

    public string CvesFormatted => _cvesFormatted;
    public decimal? CvssHighest => _cvssHighest;

    public string DownloadFileName => CalvavexLanguageBasedDownloadFileName;

    /// <summary>
    /// Informational rows show an empty download method.
    /// </summary>
    public string DownloadMethod => ScanState == ItemType.Informational ? string.Empty : DownloadMethodValue.ToLocalizedString();

    public DownloadMethod? DownloadMethodValue => DownloadInformation?.DownloadMethod;

    public IReadOnlyList<FileTest> FileChanges => _information != null ? _information.FileChanges : Array.Empty<FileTest>();

    public bool HasDownloadFiles
    {
        get
        {
            if (_scanScanState == ItemType.Informational)
            {
                return false;
            }

            // Service packs count as downloadable when they carry a service-pack download; other
            // patches use the patch's own flag.
            return IsServicePack
                ? _patch.ServicePackDownload != null
                : _patch.HasPatchDownloadFiles;
        }
    }

    /// <summary>The IAVA identifier for the patch.</summary>
    public string IavaId => _patch?.IavaId;

    /// <summary>Gets or sets a value indicating whether this instance should be included in certain operations.</summary>
    public bool Include
    {
        get => _include;
        set
        {
            _include = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The detection row's instance name is used unless it is blank; then the detected patch's SQL
    /// instance is used.
    /// </summary>
    public string InstanceName => string.IsNullOrWhiteSpace(_sqlInstance) ? _detectedPatch?.SqlInstance : _sqlInstance;

    public Patch Patch => _patch;

    public string PatchName => _uniqueId.PatchName;

    public KnownPatchType PatchType => _patchType;

    public string PatchTypeDescription => _patchTypeDescription;

    /// <summary>Gets the globally unique identifier from the catalog for the patch that this object represents.</summary>
    public Guid PatchUid => _patchUid;

    public IReadOnlyList<RegistryDetails> RegistryDetails => _information != null ? _information.RegistryValues : Array.Empty<RegistryDetails>();

    /// <summary>Describes relationships with other patches; obsolescence, orthogonality.</summary>
    public IReadOnlyList<PatchComposite> Related => _related;

    /// <summary>True published date by the vendor.</summary>
    public DateTime? ReleaseDate => _patchMeta?.Released;

    public string ReplacedByBulletin => _information != null ? _information.SupersededByBulletin : string.Empty;

    public string ServicePackName => _patch.ServicePackName;

    public string Summary => _patchMeta?.Bulletin?.Summary;

    /// <summary>
    ///     Used by the application
    /// </summary>
    public string Title => _patchMeta?.Bulletin?.Title;

    /// <summary>True date that the metadata was finalized including manifests and download methods.</summary>
    public DateTime? Updated => _patchMeta?.Updated;

    public Uri VendorLocation => DownloadInformation?.CatalogPatch?.VendorUri;

    internal IReadOnlyList<AffectedProduct> AffectedProducts => _patchMeta == null ? Array.Empty<AffectedProduct>() : _patchMeta.AffectedProducts;

    internal ContentCultureInfo Language => DownloadInformation?.CatalogPatch?.Culture;

    /// <summary>
    /// Built on first access for the culture given at construction and reused; every
    /// download-related member below goes through it.
    /// </summary>
    private PatchDownloadInformation DownloadInformation => LazyInitializer.EnsureInitialized(ref _downloadInformation, () => new PatchDownloadInformation(_patch, _cultureForFileDownloadStatus));

    /// <summary>
    /// Empty when no catalog patch exists for that culture, which makes IsDownloaded return false.
    /// </summary>
    private string CalvavexLanguageBasedDownloadFileName => DownloadInformation?.CatalogPatch != null ? DownloadInformation?.CatalogPatch.LocalFileName : string.Empty;

    public override string BulletinId => _uniqueId.BulletinId;

    public override Uri BulletinUrl => UriPool.Select(_bulletinUri, UriKind.Absolute);
    /// <summary>
    /// Checks run in order. Informational rows give empty text; patches that are not public
    /// downloads give the download method text; rows without files give empty text. Only then is
    /// the yes/no of IsDownloaded shown. A public-download patch whose file exists therefore shows
    /// yes.
    /// </summary>
    public override string Downloaded
    {
        get
        {
            if (_scanScanState == ItemType.Informational)
            {
                return string.Empty;
            }

            if (!IsAvailableForPublicDownload)
            {
                return DownloadMethodValue.ToLocalizedString();
            }

            if (!HasDownloadFiles)
            {
                return string.Empty;
            }

            return IsDownloaded.ToYesNo();
        }
    }

    public override DateTime? EndOfLife => _patch.EndOfLife;
    public override Uri EndOfLifeLocation => _patch.EndOfLifeInformation;

    public override string GuidanceComment => _patchMeta != null ? _patchMeta.GuidanceComment : string.Empty;

    /// <summary>
    /// Only MicrosoftPublicDownload counts; a null download method gives false.
    /// </summary>
    public override bool IsAvailableForPublicDownload => DownloadMethodValue == MELRERO.Engines.Catalog.DownloadMethod.MicrosoftPublicDownload;

    public override bool IsDownloaded
    {
        get
        {
            if (string.IsNullOrWhiteSpace(CalvavexLanguageBasedDownloadFileName))
            {
                return false;
            }

            // The path is cached, but the file's existence is checked again on every call.
            _calvavexFilePathForUserDefaultCulture ??= Path.Combine(_downloadFolderPath, CalvavexLanguageBasedDownloadFileName);

            return File.Exists(_calvavexFilePathForUserDefaultCulture);
        }
    }
    public override bool IsMissingPatchInformation => !IsServicePack && ScanState != ItemType.Informational && _information == null;

    public override bool IsPublishedByMicrosoft => _patch.IsMicrosoft;
    public override bool IsServicePack => _patch.IsServicePack;
    public override bool IsUninstallable => _patch.IsUninstallable;
    public override string KB => _uniqueId.KB;
    public override string ProductInstanceName => GetProductInstanceName();
    public override string ProductName => _patch.ProductName;
    public override Guid ProductUid => _patch.ProductUid ?? Guid.Empty;
    public override ItemType ScanState => _scanScanState;
    public override string Uninstallable => IsUninstallable.ToYesNo();
    public override string VendorSeverity => _vendorSeverity.SeverityToString();

    public override PatchSeverity VendorSeverityValue => _vendorSeverity;

    public override bool Equals(object obj) => Equals(obj as PatchComposite);

    public override int GetHashCode() => UniqueId.GetHashCode();

    /// <summary>
    /// Reading either size forces the download information to be built.
    /// </summary>
    public long? FileSizeInBytes => DownloadInformation.FileSizeInBytes;

    public string FileSizeLabel => DownloadInformation.FileSizeLabel;

    /// <summary>
    /// A found value is cached in _installedBy. If both the row and the detected patch give a blank
    /// value, each call asks the detected patch again.
    /// </summary>
    public string FindInstalledBy()
    {
        if (!string.IsNullOrWhiteSpace(_installedBy))
        {
            return _installedBy;
        }

        if (_detectedPatch == null)
        {
            return string.Empty;
        }

        _installedBy = _detectedPatch.InstalledBy;
        return _installedBy;
    }

    /// <summary>
    /// Same pattern as FindInstalledBy: a stored time wins, no detected patch gives null, otherwise
    /// its time is converted to local and cached.
    /// </summary>
    public DateTime? FindInstalledOn()
    {
        if (_installedOn.HasValue)
        {
            return _installedOn;
        }

        if (_detectedPatch == null)
        {
            return null;
        }

        _installedOn = _detectedPatch.InstalledOn?.ToLocalTime();
        return _installedOn;
    }

    private string _reasonMissing;

    /// <summary>
    /// Computed once. Later calls return the cached text even when it is empty.
    /// </summary>
    public string FindReasonMissing()
    {
        if (!_determinedReasonMissing)
        {
            _reasonMissing = _detectedPatch == null
                ? string.Empty
                : _detectedPatch.BuildFormattedStatusMessage();
            _determinedReasonMissing = true;
        }
        return _reasonMissing;
    }

    /// <summary>
    /// Determines this is associated with any patch in the specified collection.
    /// </summary>
    /// <param name="filteredByPatchId">The patch identifier.</param>
    /// <returns><c>true</c> if is related; <c>otherwise</c> <c>false</c>.</returns>
    internal bool IsAssociatedWithAny(ISet<Guid> filteredByPatchId)
    {
        // A null set matches nothing.
        if (filteredByPatchId == null)
        {
            return false;
        }

        if (filteredByPatchId.Contains(_patchUid))
        {
            return true;
        }

        // A related composite's catalog id also counts, so a patch matches when only a patch it
        // relates to is in the set.
        return _related.Any(related => filteredByPatchId.Contains(related.PatchUid));
    }
    internal void BindRelated(IReadOnlyList<PatchComposite> related)
    {
        _related = related;
        _cachedProducts = null;
    }

    /// <summary>
    /// SqlServiceReport keys add the superseded-by bulletin and the base file name; PatchGroup keys
    /// hold only bulletin and KB. Any other style throws.
    /// </summary>
    private PatchCompositeKey CreateUniqueId(PatchCompositeKeyStyle keyStyle, string bulletinId, string kb)
    {
        switch (keyStyle)
        {
            case PatchCompositeKeyStyle.SqlServiceReport:
                {
                    return new PatchCompositeKey(bulletinId, kb, _information?.SupersededByBulletin, _patch.BaseFileName);
                }
            case PatchCompositeKeyStyle.PatchGroup:
                {
                    return new PatchCompositeKey(bulletinId, kb, null, null);
                }
            default:
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Unable to make a patch: patch {0}, keyStyle {1}", _patchMeta, keyStyle));
        }
    }

    /// <summary>
    /// Product "P" with instance "INST1" gives "P (INST1)"; without an instance the product name
    /// alone is used. An empty result is not treated as cached, so it is rebuilt on each call.
    /// </summary>
    private string GetProductInstanceName()
    {
        if (!string.IsNullOrEmpty(_productInstanceName))
        {
            return _productInstanceName;
        }

        if (!string.IsNullOrEmpty(InstanceName))
        {
            _productInstanceName = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", ProductName, InstanceName);
            return _productInstanceName;
        }

        _productInstanceName = ProductName;
        return _productInstanceName;
    }

    /// <summary>
    ///     Selects from the WCF model all of the products that are associated with this patch with all of the associated
    ///     service packs.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <returns>The products that pass the filter, if applied, with a list of service packs that pass as well.</returns>
    public IReadOnlyList<AssociatedPatchWithProductWithServicePacks> SelectProducts(WindowsPatchCatalog model)
    {
        Argument.NotNull(model, nameof(model));
        // Computed once against the current related list, until BindRelated clears it.
        return LazyInitializer.EnsureInitialized(ref _cachedProducts, () => PatchMapper.SelectProducts(this, _related, model));
    }

    /// <summary>
    /// CallerMemberName fills in the name of the property whose setter calls this.
    /// </summary>
    [NotifyPropertyChangedInvocator]
    private void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}
