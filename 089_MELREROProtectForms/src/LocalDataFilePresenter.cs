/*
 * Decides when catalog and patch data must be fetched, and starts the matching download or import
 * work item built by WorkItemFactory. The background paths, manifest download and initial catalog
 * import, run with no dialog and return early when auto download is off or the data is already
 * present. The interactive paths pass their controller to RefreshFilesView.RunModal, which runs it
 * inside a modal progress dialog and returns only when that dialog closes.
 * ImportInitialCatalogDataIfNecessaryAsync chains NeedsCatalogFilesAsync, the stored download
 * locations and a download-and-import task, then publishes an
 * UpdateCachedPatchModelIfNecessaryMessage.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using MELRERO.BusinessObjects.FileDownload;
using MELRERO.CatalogData;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Coordination for updating the manifest.
    /// </summary>
    internal static class LocalDataFilePresenter
    {
        /// <summary>
        /// Download the Manifest.
        /// </summary>
        internal static async Task DownloadManifestAsync(ConsoleDownloadLocations locations, CancellationToken cancellationToken)
        {
            // The setting is read on every call, so switching auto download off stops the next
            // manifest download.
            var download = await EnvironmentSettingsController.IsAutoDownloadDataEnabledAsync(cancellationToken).ConfigureAwait(false);
            if (!download) {
                Trace.Out().Verbose("Auto data download disabled. Not downloading the latest manifest.");
                return;
            }
            Trace.Out().Verbose("Downloading the latest manifest.");
            // Unlike the methods below, this task runs with no progress dialog and reports only
            // through the default aggregator.
            await WorkItemFactory.CreateManifestDownloadTask(locations, StateEventAggregator.Default).RunAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// If console data files are not present then download console env settings,
        /// download console data files,
        /// import console data files.
        /// </summary>
        internal static async Task ImportInitialCatalogDataIfNecessaryAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // When all three local versions are set and nonzero, nothing is downloaded and no
            // message is published.
            bool needsData = await NeedsCatalogFilesAsync().ConfigureAwait(false);
            if (!needsData) {
                return;
            }
            // Cancellation is checked between the awaited steps, so a cancel stops the chain
            // before the next step starts; once RunAsync has begun, stopping is left to the
            // controller.
            cancellationToken.ThrowIfCancellationRequested();
            var locations = await ConsoleOptionsController.LoadDownloadLocationsAsync(cancellationToken).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();
            var controller = await  WorkItemFactory.CreateDownloadAndImportTaskAsync(locations, eventAggregator, cancellationToken).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();
            await controller.RunAsync().ConfigureAwait(false);
            // Published only after RunAsync returns without throwing.
            eventAggregator.Publish(new UpdateCachedPatchModelIfNecessaryMessage(true));
        }

        /// <summary>
        /// Download and import CalmeRios.
        /// </summary>
        internal static Task ImportInitialCalmeRioDataModalAsync(ConsoleDownloadLocations downloadLocations)
        {
            // Returns the same task as ImportCalmeRioDataAsync; the modal behaviour comes from
            // RunModal inside that method.
            return ImportCalmeRioDataAsync(downloadLocations);
        }

        /// <summary>
        /// Download and import CalmeRios.
        /// </summary>
        internal static async Task ImportCalmeRioDataAsync(ConsoleDownloadLocations downloadLocations)
        {
            // ConfigureAwait(true) resumes on the calling context, so when called from the UI
            // thread the dialog is created on that thread.
            var controller = await WorkItemFactory.CreateDownloadAndImportCalmeRioTaskAsync(downloadLocations, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
            RefreshFilesView.RunModal(null, controller, FormResources.ImportCalmeRios, allowCancel: true);
        }

        /// <summary>
        /// Download and import patch defintions.
        /// </summary>
        internal static async Task ImportPatchDataAsync(ConsoleDownloadLocations downloadLocations)
        {
            var controller = await WorkItemFactory.CreateDownloadAndImportTaskAsync(downloadLocations, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
            RefreshFilesView.RunModal(null, controller, FormResources.ImportPatchDefinitions, allowCancel: true);
        }

        /// <summary>
        /// Attempt to download data files.
        /// </summary>
        internal static bool RecoverDataFiles(IWin32Window owner, [Localizable(true)]string dialogTitle, ConsoleDownloadLocations locations)
        {
            // With allowCancel false, the dialog's close button stays disabled until the run
            // completes, so the result below is read after the work has ended.
            var controller = WorkItemFactory.CreateForcedUpdateDownloadTask(locations, StateEventAggregator.Default);
            RefreshFilesView.RunModal(owner, controller, dialogTitle, allowCancel: false);
            // Cancelled and Error both yield false; only Success yields true.
            return controller.Result == ActionResult.Success;
        }

        /// <summary>
        /// Download Data Files (Manually).
        /// </summary>
        internal static void RefreshDataFiles(IWin32Window owner, ConsoleDownloadLocations locations)
        {
            var controller = WorkItemFactory.CreateRefreshFilesTask(locations, StateEventAggregator.Default);
            RefreshFilesView.RunModal(owner, controller, FormResources.RefreshFiles, allowCancel: true);
        }

        // check to see if the local windows, redhat or CentOS patch files are missing.
        internal static async Task<bool> NeedsCatalogFilesAsync()
        {
            var consoleConfiguration = await DefinitionVersionStore.FindConsoleConfigurationAsync().ConfigureAwait(false);
            var zeroVersion = new Version(0, 0, 0, 0);
            var windows = consoleConfiguration.WindowsPatchXmlVersion?.Equals(zeroVersion) ?? true;
            var redHat = consoleConfiguration.RedHatPatchXmlVersion?.Equals(zeroVersion) ?? true;
            var centOS = consoleConfiguration.CentOSXmlVersion?.Equals(zeroVersion) ?? true;
            return windows || redHat || centOS;
        }
    }
}
