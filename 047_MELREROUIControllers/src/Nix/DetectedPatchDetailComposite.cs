/*
 * Joins one detected Linux patch record with catalog data into a display row shared by every
 * record that has the same deployment key. The constructor resolves the catalog patch, its
 * distribution info, notifications, CVEs and platform once, and keeps the derived text and dates
 * in readonly fields that the properties return as they are. It registers its own record through
 * Associate, and the store calls Associate for each later record with the same key, which grows
 * the machine id set behind AffectedMachineCount. The reason-missing text is built on the first
 * FindReasonMissing call and kept after that.
 */
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect.Nix;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using PatchType = MELRERO.Engines.Policy.Capabilities.LinuxPatch.PatchType;

namespace MELRERO.UI.Controllers.Nix
{
    public sealed class DetectedPatchDetailComposite : IKeyedType<DetectedPatchDeploymentKey>
    {
        #region Constructors

        internal DetectedPatchDetailComposite(
            MELRERO.Data.Protect.Nix.DetectedPatchDetail detectedPatch,
            MELRERO.Data.CatalogData.Nix.NixPatchCatalog linuxCatalog)
        {
            _detectedPatch = detectedPatch;

            var patchId = _detectedPatch.DetectedPatch.PatchId;
            (_nixPatch, var distributionInfo) = linuxCatalog.FindPatch(patchId);

            // The current state includes the deployment's completion code when a deployment model
            // exists. The presenter lets any non-null code override the install state, so
            // PatchMissing with CompletionCode.Success shows as installed.
            _currentPatchInstallState = DetectedPatchDetailPresenter.BuildDetectedPatchState(
                        _detectedPatch.DetectedPatch.InstallState,
                        _detectedPatch.PatchDeploymentDetectedPatchModel?.PatchDeploymentDetectedPatch?.CompletionCode);

            // The original state always passes a null code, so it reflects only the scanned
            // install state. It differs from the current state only once a deployment has recorded
            // a completion code.
            _originalPatchInstallState = DetectedPatchDetailPresenter.BuildDetectedPatchState(
                _detectedPatch.DetectedPatch.InstallState,
                deploymentState: null);

            // This is empty when there is no distribution info or no replacing patch.
            _replacedBy = distributionInfo?.FindReplacedBy(_nixPatch)?.Name ?? string.Empty;

            // The revised date takes the latest Revised value and the issued date the earliest
            // Posted value; with no notifications both stay null.
            var notifications = linuxCatalog.FindNotificationsIdsByPatchId(patchId);
            _revisedDate = notifications.OrderByDescending(notification => notification.Revised).FirstOrDefault()?.Revised;
            _issuedDate = notifications.OrderBy(notification => notification.Posted).FirstOrDefault()?.Posted;
            _cvesFormatted = CatalogDataController.FindCvesFormatted(patchId, linuxCatalog.FindCvesByPatchId);
            _cvssHighest = CatalogDataController.FindHighestCvssScore(patchId, linuxCatalog.FindCvesByPatchId);

            _notificationsFormatted = CatalogDataController.FormatNotifications(patchId, notifications);

            // The key is built with the same Create call the store uses, so UniqueId equals the
            // dictionary key this instance was stored under.
            _detectedDeploymentPatchKey = DetectedPatchDeploymentKey.Create(detectedPatch);

            // A missing PlatformId and an id not found in the catalog both end up as an empty
            // string after the ??= below.
            _platformName = detectedPatch.PlatformId.HasValue
                ? linuxCatalog.Platforms.FirstOrDefault(p => p.Id == detectedPatch.PlatformId.Value)?.Name
                : null;
            _platformName ??= string.Empty;

            // Falls back to Unknown when the catalog gave no distribution info.
            _distribution = distributionInfo?.Distribution ?? Distribution.Unknown;

            // Registers the creating record itself, so the first machine is counted; later
            // duplicates arrive through the store.
            Associate(detectedPatch);
        }

        #endregion

        #region Fields

        /// <summary>
        /// A separate flag is needed because an empty _reasonMissing can be a valid computed result
        /// and cannot mark "not yet built".
        /// </summary>
        bool _determinedReasonMissing;
        string _reasonMissing = string.Empty;

        /// <summary>
        /// The set holds distinct machine ids, so a machine reported by several records with the
        /// same key counts once in AffectedMachineCount.
        /// </summary>
        readonly HashSet<int> _applicableMachineIds = new HashSet<int>();
        readonly HashSet<PatchScanMachineAndItemPair> _associatedPatches = new HashSet<PatchScanMachineAndItemPair>();
        readonly DetectedPatchState _currentPatchInstallState;
        readonly string _cvesFormatted;
        readonly decimal? _cvssHighest;
        readonly DetectedPatchDeploymentKey _detectedDeploymentPatchKey;
        readonly MELRERO.Data.Protect.Nix.DetectedPatchDetail _detectedPatch;
        readonly Distribution _distribution;
        readonly DateTime? _issuedDate;
        readonly NixPatch _nixPatch;
        readonly string _notificationsFormatted;
        readonly DetectedPatchState _originalPatchInstallState;
        readonly string _platformName;
        readonly string _replacedBy;
        readonly DateTime? _revisedDate;

        #endregion

        #region Properties

        public int AffectedMachineCount => _applicableMachineIds.Count;
        public IReadOnlyCollection<int> ApplicableMachineIds => _applicableMachineIds;
        public string CurrentPatchInstallStatus => _currentPatchInstallState.Description;

        public ImageDescriptor CurrentPatchInstallStatusImage =>
            _currentPatchInstallState.Image;

        public string CvesFormatted => _cvesFormatted;

        public decimal? CvssHighest => _cvssHighest;

        public MELRERO.Data.Protect.Nix.DetectedPatchDetail DetectedPatchDetail => _detectedPatch;

        public Distribution Distribution => _distribution;

        public string DistributionDisplayString => _distribution.NixDistribution();

        public DateTime? IssuedDate => _issuedDate;

        public string Notifications => _notificationsFormatted;

        public string OriginalPatchInstallStatus => _originalPatchInstallState.Description;
        public ImageDescriptor OriginalPatchInstallStatusImage => _originalPatchInstallState.Image;

        /// <summary>
        /// This is null rather than zero when the catalog has no matching patch.
        /// </summary>
        public int? PackageCount => _nixPatch?.PatchPackages.Count;

        public NixPatch Patch => _nixPatch;

        public string PatchName => _nixPatch?.Name;

        /// <summary>
        /// This is empty when the patch is unknown or has no severity.
        /// </summary>
        public string PatchSeverity => PatchSeverityValue?.SeverityToString() ?? string.Empty;

        public PatchSeverity? PatchSeverityValue => _nixPatch?.Severity;

        public PatchType? PatchType => _nixPatch?.PatchType;
        public string PlatformName => _platformName;

        public string ReplacedBy => _replacedBy;

        public string RequiresReboot => _nixPatch?.Reboot.ToYesNo();

        public DateTime? RevisedDate => _revisedDate;

        #endregion

        /// <summary>
        /// The first call builds the text from the record's patch trace and caches it. If
        /// BuildFormattedStatusMessage throws, for example on more than one trace, the flag stays
        /// unset and the next call tries again.
        /// </summary>
        public string FindReasonMissing()
        {
            if (_determinedReasonMissing)
            {
                return _reasonMissing;
            }

            _reasonMissing = _detectedPatch == null ? string.Empty : _detectedPatch.DetectedPatch.BuildFormattedStatusMessage();
            _determinedReasonMissing = true;
            return _reasonMissing;
        }

        public DetectedPatchDeploymentKey UniqueId => _detectedDeploymentPatchKey;

        /// <summary>
        /// Adds one more record to this row. Only the machine id set feeds the shown properties;
        /// the scan-machine/item pair is stored alongside it.
        /// </summary>
        internal void Associate(MELRERO.Data.Protect.Nix.DetectedPatchDetail patch)
        {
            _associatedPatches.Add(new PatchScanMachineAndItemPair(patch.ScanMachineId, patch.DetectedPatch.Id));
            _applicableMachineIds.Add(patch.MachineId);
        }
    }
}
