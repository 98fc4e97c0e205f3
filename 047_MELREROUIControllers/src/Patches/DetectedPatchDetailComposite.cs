/*
 * Wraps one detected patch record as a UI row that can stand for the same patch across several
 * scanned machines. It combines the record with catalog patch information, CVE and CVSS text, the
 * content culture and a local download folder. The constructor registers the first record through
 * Associate, and further records can be added the same way, which grows the scan machine/item
 * pairs and the distinct machine ids behind MachineCount. Download details come from
 * PatchDownloadInformation, and the on-disk file path is built once and cached. Static predicates,
 * with overloads for the composite and the raw record, classify a patch as installed, missing,
 * missing service pack or uninstallable from its scan state and deployment state.
 */
namespace MELRERO.UI.Controllers.Patches
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Engines.Policy.Capabilities.Patch;
    using MELRERO.Data.CatalogData;
    using MELRERO.Data.CatalogData.Assessment;
    using BusinessObjects;
    using BusinessObjects.Patch;
    using Core;
    using Data.Protect.Deployments;
    using Data.Protect.Patches;
    using Data.Protect.ServicePacks;
    using Data.Protect;
    using Engines.Catalog;

    public sealed class DetectedPatchDetailComposite : PatchBase, IFileSize, IKeyedType<DetectedPatchKey>,
        IEquatable<DetectedPatchDetailComposite>, INotifyPropertyChanged
    {
        /// <summary>
        /// Distinct managed machine ids of every associated record; because it is a set, two
        /// records from machine 7 still give a MachineCount of 1.
        /// </summary>
        private readonly HashSet<int> _applicableMachineIds = new HashSet<int>();
        private readonly ContentCultureInfo _contentCultureInfo;
        /// <summary>
        /// Scan machine id and item id pairs of every associated record, used to tell whether a
        /// user's deployment selection refers to this row.
        /// </summary>
        private readonly HashSet<PatchScanMachineAndItemPair> _associatedPatches = new HashSet<PatchScanMachineAndItemPair>();
        /// <summary>
        /// Reflects the deployment state and the uninstall flag as well as the scan result, so it
        /// changes once a deployment is under way.
        /// </summary>
        private readonly DetectedPatchState _currentState;
        private readonly string _cvesFormatted;
        private readonly decimal? _cvssHighest;
        private readonly DetectedPatchDetail _detectedPatch;
        private readonly string _downloadFolderPath;
        private readonly PatchInformation _information;
        /// <summary>
        /// Built from the scan state alone, so it shows what the scan found regardless of any
        /// deployment.
        /// </summary>
        private readonly DetectedPatchState _originalState;
        private readonly DetectedPatchKey _uniqueId;
        private readonly PatchDownloadInformation _downloadInformation;

        /// <summary>
        /// Filled lazily by CalvavexFilePathForUserDefaultCulture and null until that property is
        /// first read.
        /// </summary>
        private string _calvavexFilePathForUserDefaultCulture;

        internal DetectedPatchDetailComposite(DetectedPatchKey uniqueId, DetectedPatchDetail patch, string downloadFolderPath, PatchInformation information, string cvesFormatted, decimal? cvssHighest, ContentCultureInfo contentCultureInfo)
        {
            // _detectedPatch must be assigned before Associate runs and before DeploymentState and
            // IsUninstall are read below, because both read through it.
            _detectedPatch = patch;
            _information = information;
            _cvesFormatted = cvesFormatted;
            _cvssHighest = cvssHighest;
            _contentCultureInfo = contentCultureInfo;
            _downloadFolderPath = downloadFolderPath;
            _downloadInformation = new PatchDownloadInformation(patch, contentCultureInfo);
            _uniqueId = uniqueId;

            // The record passed in is the first association, so MachineCount is at least one after
            // construction.
            Associate(_detectedPatch);

            // The current state combines scan, deployment and uninstall, while the original state
            // passes no deployment and false so that it depends only on the scan.
            _currentState = DetectedPatchDetailPresenter.BuildDetectedPatchState(_detectedPatch.ScanState, DeploymentState, IsUninstall);
            _originalState = DetectedPatchDetailPresenter.BuildDetectedPatchState(_detectedPatch.ScanState, null, false);
        }

        public int AffectedMachineCount => MachineCount;

        public DateTime? BulletinReleaseDate => _detectedPatch.BulletinReleaseDate;

        public string BulletinTitle => _detectedPatch.BulletinTitle;

        public string ContainingFolder => _downloadFolderPath;

        public string CurrentPatchStatus => _currentState.Description;

        public ImageDescriptor CurrentPatchStatusImage => _currentState.Image;

        public string CvesFormatted => _cvesFormatted;

        public decimal? CvssHighest => _cvssHighest;

        public DeploymentResult? DeploymentState => _detectedPatch.DeploymentState;

        public string DetectedCulture => _contentCultureInfo?.Name;

        public string DownloadFileName => CalvavexLanguageBasedDownloadFileName;

        /// <summary>
        /// Informational items have no download, so they show an empty method instead of a
        /// localized one.
        /// </summary>
        public string DownloadMethod => ScanState != ItemType.Informational ? DataLocalizedResourceExtensions.ToLocalizedString(DownloadMethodValue) : string.Empty;

        public DownloadMethod DownloadMethodValue => _downloadInformation.DownloadMethod;

        /// <summary>
        /// Needs both the record's own flag and a catalog entry with a non-empty local file name;
        /// if either is missing the result is false.
        /// </summary>
        public bool HasDownloadFiles => _detectedPatch.HasDownloadFiles && !string.IsNullOrEmpty(GetFileDownloadInfo()?.LocalFileName);

        public string IavaId => _detectedPatch.IavaId;

        public bool IsDeployable => _downloadInformation.IsPatchDeployable;

        private bool IsUninstall => _detectedPatch.IsUninstall ?? false;

        public int MachineCount => _applicableMachineIds.Count;

        public string OriginalPatchStatus => _originalState.Description;

        public ImageDescriptor OriginalStateImage => _originalState.Image;

        public DetectedPatchDetail Patch => _detectedPatch;

        internal int PatchProductId => _detectedPatch.PatchProductId;

        public KnownPatchType PatchType => _detectedPatch.PatchTypeDescription;

        public string PatchTypeDescription => PatchType.ToLocalizedString();

        public DateTime? ReleaseDate => _information?.ReleaseDate;

        public string ReplacedBy => _information != null ? _information.SupersededByBulletin : string.Empty;

        public string ServicePackName => _detectedPatch.ServicePackName;

        /// <summary>
        /// Built on first read and cached, so later reads do not combine the path again.
        /// </summary>
        private string CalvavexFilePathForUserDefaultCulture => _calvavexFilePathForUserDefaultCulture ?? (_calvavexFilePathForUserDefaultCulture = BuildCalvavexFilePathForUserDefaultCulture());

        /// <summary>
        /// Empty when the download information has no catalog entry for this patch.
        /// </summary>
        private string CalvavexLanguageBasedDownloadFileName => GetFileDownloadInfo() != null ? GetFileDownloadInfo().LocalFileName : string.Empty;

        public DateTime? Updated => _information?.UpdatedOn;

        public string UserComment
        {
            get => _detectedPatch.UserComment;
            set
            {
                // The ordinal comparison means a change only in letter case still counts and
                // raises PropertyChanged, while an identical value raises nothing; the value is
                // written into the wrapped record that Patch exposes.
                if (!string.Equals(_detectedPatch.UserComment, value, StringComparison.Ordinal))
                {
                    _detectedPatch.UserComment = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool ContainedInUserSelection(PatchDeploymentInformation patch)
        {
            // Linear search for an associated pair whose scan item id and scan machine id both
            // match the selection entry.
            return _associatedPatches.FirstOrDefault(ap => ap.ScanItemId == patch.ScanItemId && ap.ScanMachineId == patch.ScanMachineId) != default(PatchScanMachineAndItemPair);
        }

        public bool ContainsManagedMachine(int managedMachineId)
        {
            return _applicableMachineIds.Contains(managedMachineId);
        }

        public static bool IsFoundPatchOrInformationalItem(DetectedPatchDetail patch)
        {
            return IsPatchInstalled(patch) || IsInformationalItem(patch);
        }

        public static bool IsMissingPatchOrServicePack(DetectedPatchDetail patch)
        {
            return IsMissingPatch(patch) || IsMissingServicePack(patch);
        }

        public static bool IsMissingServicePack(DetectedPatchDetailComposite patch)
        {
            // A null patch gives false; otherwise the scan state must be NotInstalled and the
            // product-level check must also report not installed.
            return patch != null && patch.ScanState == ItemType.NotInstalled && IsProductLevelIsNotInstalled(patch);
        }

        public static bool IsPatchNotInstalled(DetectedPatchDetailComposite patch)
        {
            // Unlike the missing-patch checks, a null patch throws here instead of returning
            // false.
            Argument.NotNull(patch, nameof(patch));

            return !IsPatchInstalled(patch);
        }

        public static bool IsPatchUninstallable(DetectedPatchDetailComposite patch)
        {
            // There are two routes to true: an installed patch that can be uninstalled, or a row
            // already marked as an uninstall whose deployment is still Pending. For example,
            // IsUninstall true with Pending gives true, but with Installing gives false.
            if (patch is null)
            {
                return false;
            }

            if (patch.IsUninstallable && IsPatchInstalled(patch))
            {
                return true;
            }

            if (patch.IsUninstall)
            {
                return patch.DeploymentState == DeploymentResult.Pending;
            }

            return false;
        }

        public static bool IsProductLevelIsNotInstalled(DetectedPatchDetailComposite patch)
        {
            Argument.NotNull(patch, nameof(patch));

            // An in-flight deployment wins over the scan: Pending, Installing or RemovingPatch
            // count as not installed even if the scan found the product.
            switch (patch.DeploymentState)
            {
                case DeploymentResult.Pending:
                case DeploymentResult.Installing:
                case DeploymentResult.RemovingPatch:
                    return true;
            }

            // Otherwise Unknown or NotInstalled scan states count as not installed, and every
            // other state gives false.
            switch (patch.ScanState)
            {
                case ItemType.Unknown:
                case ItemType.NotInstalled:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same rules as the composite overload, applied to the raw record.
        /// </summary>
        public static bool IsProductLevelIsNotInstalled(DetectedPatchDetail patch)
        {
            Argument.NotNull(patch, nameof(patch));

            switch (patch.DeploymentState)
            {
                case DeploymentResult.Pending:
                case DeploymentResult.Installing:
                case DeploymentResult.RemovingPatch:
                    return true;
            }

            switch (patch.ScanState)
            {
                case ItemType.Unknown:
                case ItemType.NotInstalled:
                    return true;
            }

            return false;
        }

        public override string BulletinId => _detectedPatch.BulletinId;

        /// <summary>
        /// Resolves the stored URL text through UriPool as an absolute URI.
        /// </summary>
        public override Uri BulletinUrl => UriPool.Select(_detectedPatch.BulletinUrl, UriKind.Absolute);

        public override string Downloaded
        {
            get
            {
                // The checks run in order: informational items show nothing, non-web methods show
                // the NotDownloadable text, rows without files show nothing, and only then is the
                // yes/no disk check reported.
                if (ScanState == ItemType.Informational)
                {
                    return string.Empty;
                }

                if (!IsAvailableForPublicDownload)
                {
                    return Properties.Resources.NotDownloadable;
                }

                if (!HasDownloadFiles)
                {
                    return string.Empty;
                }

                return IsDownloaded.ToYesNo();
            }
        }

        public override DateTime? EndOfLife => _detectedPatch.EndOfLife;

        public override Uri EndOfLifeLocation => _detectedPatch.EndOfLifeInformation;

        public override string GuidanceComment => _detectedPatch.GuidanceComment;

        /// <summary>
        /// Only the Web download method counts as publicly downloadable.
        /// </summary>
        public override bool IsAvailableForPublicDownload => DownloadMethodValue == Engines.Catalog.DownloadMethod.Web;

        /// <summary>
        /// The file-name test runs first, so the path is only built and checked when a name exists;
        /// File.Exists is queried again on every read.
        /// </summary>
        public override bool IsDownloaded => !string.IsNullOrEmpty(CalvavexLanguageBasedDownloadFileName) && File.Exists(CalvavexFilePathForUserDefaultCulture);

        /// <summary>
        /// Service packs and informational items never report missing information; any other item
        /// does when no PatchInformation was supplied.
        /// </summary>
        public override bool IsMissingPatchInformation => !IsServicePack && ScanState != ItemType.Informational && _information is null;

        public override bool IsPublishedByMicrosoft => _detectedPatch.IsMicrosoft;

        public override bool IsServicePack => _detectedPatch.IsServicePack;

        public override bool IsUninstallable => _detectedPatch.IsUninstallable;

        public override string KB => _detectedPatch.KB;

        public override string ProductInstanceName
        {
            get
            {
                if (!string.IsNullOrEmpty(_detectedPatch.InstanceName))
                {
                    // For example, product name "P" and instance name "I" give "P (I)"; a null or
                    // empty instance gives the product name alone.
                    return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", _detectedPatch.ProductName, _detectedPatch.InstanceName);
                }

                return _detectedPatch.ProductName;
            }
        }

        public override string ProductName => _detectedPatch.ProductName;

        /// <summary>
        /// A missing product uid maps to Guid.Empty.
        /// </summary>
        public override Guid ProductUid => _detectedPatch.ProductUid ?? Guid.Empty;

        public override ItemType ScanState => _detectedPatch.ScanState;

        public override string Uninstallable => IsUninstallable.ToYesNo();

        public override string VendorSeverity => VendorSeverityValue.SeverityToString();

        public override PatchSeverity VendorSeverityValue => _detectedPatch.VendorSeverity;

        public override bool Equals(object obj)
        {
            return Equals(obj as DetectedPatchDetailComposite);
        }

        /// <summary>
        /// Hash and equality both use UniqueId alone, so two composites with the same key are equal
        /// even if built from different records.
        /// </summary>
        public override int GetHashCode()
        {
            return UniqueId.GetHashCode();
        }

        public bool Equals(DetectedPatchDetailComposite other)
        {
            // The same instance is equal at once; otherwise null is unequal and the keys decide.
            return ReferenceEquals(this, other) || !(other is null) && _uniqueId.Equals(other.UniqueId);
        }

        public long? FileSizeInBytes => _downloadInformation.FileSizeInBytes;

        public string FileSizeLabel => _downloadInformation.FileSizeLabel;

        public DetectedPatchKey UniqueId => _uniqueId;

        public event PropertyChangedEventHandler PropertyChanged;

        internal void Associate(DetectedPatchDetail patch)
        {
            // Both sets ignore duplicates, so associating the same record twice leaves the pair
            // count and MachineCount unchanged.
            _associatedPatches.Add(new PatchScanMachineAndItemPair(patch.ScanMachineId, patch.UniqueId));
            _applicableMachineIds.Add(patch.MachineId);
        }

        internal bool ContainedInUserSelection(PatchScanMachineAndItemPair item)
        {
            // Exact hash-set lookup of a pair, unlike the public overload, which matches ids taken
            // from a deployment entry.
            return _associatedPatches.Contains(item);
        }

        /// <summary>
        /// Indicates whether a service pack applies to this patch by comparing the service pack identifiers.
        /// </summary>
        /// <param name="targetServicePack">Service pack candidate to match.</param>
        /// <returns><c>true</c> if the service pack applies to this patch; otherwise, <c>false</c>.</returns>
        internal bool DoesServicePackApplyToPatch(InstallableServicePack targetServicePack)
        {
            Argument.NotNull(targetServicePack, nameof(targetServicePack));

            // For example, patch ordinal 1 and target ordinal 2 with product names differing only
            // in case give true; equal ordinals or a null ordinal on either side give false.
            return (_detectedPatch.ServicePackOrdinal != null)
                   && (targetServicePack.Ordinal != null)
                   && (_detectedPatch.ServicePackOrdinal < targetServicePack.Ordinal)
                   && string.Equals(ProductName, targetServicePack.ProductName, StringComparison.OrdinalIgnoreCase);
        }

        internal static bool IsFoundPatchOrInformationalItem(DetectedPatchDetailComposite patch)
        {
            // Installed or informational; the informational test for the composite goes through
            // PatchBase.
            return IsPatchInstalled(patch) || PatchBase.IsInformationalItem(patch);
        }

        internal static bool IsMissingPatch(DetectedPatchDetailComposite patch)
        {
            // NotInstalled scan states are excluded here and are covered instead by
            // IsMissingServicePack.
            return patch != null && patch.ScanState != ItemType.NotInstalled && IsPatchNotInstalled(patch);
        }

        internal static bool IsMissingPatch(DetectedPatchDetail patch)
        {
            return patch != null && patch.ScanState != ItemType.NotInstalled && !IsPatchInstalled(patch);
        }

        internal static bool IsMissingPatchOrServicePack(DetectedPatchDetailComposite patch)
        {
            return IsMissingPatch(patch) || IsMissingServicePack(patch);
        }

        internal static bool IsPatchInstalled(DetectedPatchDetailComposite patch)
        {
            // A null deployment state falls back to the enum's default value before the shared
            // rules run.
            return IsPatchInstalledInternal(patch.DeploymentState.GetValueOrDefault(), patch.ScanState, patch.IsServicePack);
        }

        internal static bool IsScanStateFoundPatch(DetectedPatchDetailComposite patch)
        {
            // Found when the scan saw the patch as Present or FoundPatch, or when a deployment
            // reported Signal_Found whatever the scan state.
            return patch != null && (patch.ScanState == ItemType.Present || patch.ScanState == ItemType.FoundPatch || patch.DeploymentState == DeploymentResult.Signal_Found);
        }

        internal static bool IsScanStateFoundPatch(DetectedPatchDetail patch)
        {
            return patch != null && (patch.ScanState == ItemType.Present || patch.ScanState == ItemType.FoundPatch || patch.DeploymentState == DeploymentResult.Signal_Found);
        }

        internal static bool IsScanStateMissingPatch(DetectedPatchDetail patch)
        {
            // A MissingPatch scan state counts as missing unless a deployment has already reported
            // Signal_Found.
            return patch != null && patch.ScanState == ItemType.MissingPatch && patch.DeploymentState != DeploymentResult.Signal_Found;
        }

        internal static bool IsScanStateMissingPatch(DetectedPatchDetailComposite patch)
        {
            return patch != null && patch.ScanState == ItemType.MissingPatch && patch.DeploymentState != DeploymentResult.Signal_Found;
        }

        internal static bool IsScanStateMissingServicePack(PatchBase patch)
        {
            // The NotInstalled scan state alone marks a missing service pack here, without the
            // deployment checks that IsMissingServicePack adds.
            return patch != null && patch.ScanState == ItemType.NotInstalled;
        }

        internal static bool IsScanStateMissingServicePack(DetectedPatchDetail patch)
        {
            return patch != null && patch.ScanState == ItemType.NotInstalled;
        }

        internal IReadOnlyCollection<PatchScanMachineAndItemPair> SelectScanMachineAndItemIds()
        {
            // Returns the live set rather than a copy, so later Associate calls show up in the
            // returned collection.
            return _associatedPatches;
        }

        private string BuildCalvavexFilePathForUserDefaultCulture()
        {
            // Joins the download folder with the catalog's local file name for this patch.
            return Path.Combine(_downloadFolderPath, CalvavexLanguageBasedDownloadFileName);
        }

        private DownloadablePatch GetFileDownloadInfo()
        {
            return _downloadInformation.CatalogPatch;
        }

        private static bool IsInformationalItem(DetectedPatchDetail patch)
        {
            return patch is null ? false : patch.ScanState == ItemType.Informational;
        }

        private static bool IsMissingServicePack(DetectedPatchDetail patch)
        {
            return patch != null && patch.ScanState == ItemType.NotInstalled && IsProductLevelIsNotInstalled(patch);
        }

        private static bool IsPatchInstalled(DetectedPatchDetail patch)
        {
            return patch != null && IsPatchInstalledInternal(patch.DeploymentState.GetValueOrDefault(), patch.ScanState, patch.IsServicePack);
        }

        private static bool IsPatchInstalledInternal(DeploymentResult deploymentState, ItemType scanState, bool isServicePack)
        {
            // A successful or signalled deployment means installed, whatever the scan state.
            switch (deploymentState)
            {
                case DeploymentResult.Success:
                case DeploymentResult.Signal_Found:
                    return true;
            }

            // Otherwise the scan decides. Unknown counts as installed only for non-service-packs,
            // so Unknown with isServicePack true gives false, while NA, Informational, Present and
            // FoundPatch always count as installed.
            switch (scanState)
            {
                case ItemType.Unknown:
                    return !isServicePack;

                case ItemType.NA:
                case ItemType.Informational:
                case ItemType.Present:
                case ItemType.FoundPatch:
                    return true;

                // MissingPatch, NotInstalled and any unlisted state give false; for example,
                // deployment Pending with scan MissingPatch is not installed.
                case ItemType.MissingPatch:
                case ItemType.NotInstalled:
                    return false;
            }

            return false;
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName supplies the calling property's name, so the UserComment setter
            // raises the event for UserComment.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
