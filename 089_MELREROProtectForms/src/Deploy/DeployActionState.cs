using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;

namespace MELRERO.Protect.Forms.Deploy
{
    /// <summary>
    /// What a deploy or uninstall request from the views works on: the machines, the detected
    /// patches picked for them, where patches are downloaded to and which set of patches is meant.
    /// <see cref="PatchDeployPresenter"/> adds the deployment records it found, which the
    /// confirmation dialog shows.
    /// </summary>
    internal sealed class DeployActionState
    {
        private IReadOnlyCollection<PatchDeploymentInformationItem> _patchesToDeploy = new PatchDeploymentInformationItem[0];

        internal DeployActionState(IReadOnlyCollection<Machine> machines, IReadOnlyCollection<DetectedPatchDetailComposite> patches, string downloadPath)
            : this(machines, patches, downloadPath, DeploySet.UserSelected)
        {
        }

        internal DeployActionState(IReadOnlyCollection<Machine> machines, IReadOnlyCollection<DetectedPatchDetailComposite> patches, string downloadPath, DeploySet deploySet)
        {
            Argument.NotNull(machines, nameof(machines));
            Argument.NotNull(patches, nameof(patches));
            Machines = machines;
            Patches = patches;
            DownloadPath = downloadPath;
            DeploySet = deploySet;
        }

        internal DeploySet DeploySet { get; }

        internal string DownloadPath { get; }

        internal IReadOnlyCollection<Machine> Machines { get; }

        internal IReadOnlyCollection<DetectedPatchDetailComposite> Patches { get; }

        internal UpdateDownload ProductLevelDownload { get; set; }

        internal string ProductLevelName { get; set; }

        internal int ProductLevelPatchProductId { get; set; }

        internal int ScanId { get; set; }

        /// <summary>
        /// The deployment records (one per machine and patch) with the detected patch each came
        /// from; set by the presenter before the confirmation dialog is shown.
        /// </summary>
        internal IReadOnlyCollection<PatchDeploymentInformationItem> PatchesToDeployWithExtraContext
        {
            get { return _patchesToDeploy; }
            set { _patchesToDeploy = value ?? new PatchDeploymentInformationItem[0]; }
        }

        /// <summary>
        /// Only deployable patches are downloaded; each is listed once whatever the number of
        /// machines it is missing on.
        /// </summary>
        internal IReadOnlyCollection<PatchDownloadInformation> PatchesToDownload
        {
            get
            {
                return Patches.Where(patch => patch.IsDeployable)
                              .Select(patch => new PatchDownloadInformation(patch.Patch, Data.CatalogData.ContentCultureInfo.AllLanguages))
                              .Distinct()
                              .ToArray();
            }
        }

        internal bool HasNonAutomaticPatchesNotYetDownloaded()
        {
            return PatchesToDeployWithExtraContext.Any(item => item.HasNonAutomaticPatchAndNotDownloaded);
        }

        internal bool HasNonDeployablePatches()
        {
            return Patches.Any(patch => !patch.IsDeployable);
        }
    }
}
