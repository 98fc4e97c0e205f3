using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Power;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Protect;
using MELRERO.Deployment.Scheduling;
using MELRERO.Engines.Catalog;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers
{
    /// <summary>Creates and populates WorkItemController instances.</summary>
    public static class WorkItemFactory
    {
        /// <summary>
        ///     Creates a WorkItemController that will cancel a deployment.
        /// </summary>
        /// <param name="deploymentId">
        ///     The ID of the deployment to cancel
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>
        ///     A WorkItemController for cancelling a deployment.
        /// </returns>
        public static async Task<WorkItemController> CreateCancelDeploymentTaskAsync(
            int deploymentId,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken = default)
        {
            // Both checks run before any credential lookup, so bad input fails without touching
            // the credential store.
            Argument.Positive(deploymentId, "deploymentId");
            Argument.NotNull(eventAggregator, "eventAggregator");

            var workItemController = new WorkItemController(eventAggregator);
            workItemController.Name = "workItemController.cancelDeployment.byId";

            // Default credentials are resolved here once and handed to the work item, which
            // receives them at construction time.
            EnvelopedCmsUserCredential defaultCredentials = await
                FindDefaultCredentialsAsync(cancellationToken).ConfigureAwait(false);
            var workItem = new WorkItemCancelPatchDeployment(deploymentId, defaultCredentials);
            workItem.Bind(eventAggregator);
            // State carries the single deployment ID, so listeners can tell which deployment this
            // controller cancels.
            workItemController.State = deploymentId;
            workItemController.AddWorkItem(workItem);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController for cancelling the patch deployments of all
        ///     of the specified machines.
        /// </summary>
        /// <param name="machines">
        ///     The machines for which to cancel all of the patch depyloments.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>
        ///     A WorkItemController with all of the work items for cancelling the patch deployments
        ///     of the specified machines.
        /// </returns>
        public static async Task<WorkItemController> CreateCancelDeploymentTaskAsync(
            IReadOnlyCollection<MachineDeploymentStatusItem> machines,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken = default)
        {
            Argument.NotNull(machines, "machines");
            Argument.NotNull(eventAggregator, "eventAggregator");

            var workItemController = new WorkItemController(eventAggregator);
            workItemController.Name = "workItemController.cancelDeployment.byMachines";

            // Collect the distinct deployment IDs across every selected machine. Take(2) stops the
            // scan once a second ID turns up, because the only question is whether exactly one
            // deployment is involved. For example, machines linked to IDs {7, 7, 9} give [7, 9],
            // and State stays unset.
            int[] relevantIds = machines
                .SelectMany(machine => machine.AssociatedDeploymentIds)
                .Select(idPair => idPair.Id)
                .Distinct()
                .Take(2)
                .ToArray();
            // With zero IDs or two or more, State is left unset, so consumers must handle a null
            // state for this controller.
            if (relevantIds.Length == 1)
            {
                // For just one associated deployment, we can use a state value
                // that has specific information about the deployment.
                // If we have multiple possible deployments, state will be null.
                workItemController.State = relevantIds[0];
            }

            // Default credentials are resolved after the controller is built. An exception or
            // cancellation here discards the partly built controller.
            EnvelopedCmsUserCredential defaultCredentials = await
                FindDefaultCredentialsAsync(cancellationToken).ConfigureAwait(false);
            var workItem = new WorkItemCancelPatchDeployment(machines, defaultCredentials);
            workItem.Bind(eventAggregator);
            workItemController.AddWorkItem(workItem);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that will remove a selection of
        ///     deployments from SCC Database.
        /// </summary>
        /// <param name="deployments">
        ///     A sequence of deployments to be deleted from SCC Database.
        /// </param>
        /// <param name="progressChanged">
        ///     Provides for receiving process updates from the work items.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>
        ///     A WorkItemController for deleting deployments.
        /// </returns>
        public static WorkItemController CreateDeleteDeploymentsTask(
            IReadOnlyCollection<DeploymentItem> deployments,
            IProgress<StepProgress> progressChanged,
            IEventAggregator eventAggregator)
        {
            // No argument checks are made here. Validation of deployments and progressChanged is
            // left to the work item.
            var workItemController = new WorkItemController(eventAggregator);

            AddDeleteDeploymentsTask(workItemController, deployments, progressChanged);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController for deleting the specified selection
        ///     of machines from SCC Database.
        /// </summary>
        /// <param name="machines">
        ///     The collection of machines for which to remote the associated data.
        /// </param>
        ///  <param name="progressChanged">
        ///     Provides for receiving process updates from the work items.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>
        ///     A WorkItemController with all of the required work items.
        /// </returns>
        public static WorkItemController CreateDeleteMachinesTask(
            IReadOnlyCollection<Machine> machines,
            IProgress<StepProgress> progressChanged,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);

            AddDeleteMachinesTask(workItemController, eventAggregator, machines, progressChanged);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that will remove a selection of
        ///     scans from SCC Database.
        /// </summary>
        /// <param name="scans">
        ///     A sequence of scans to be deleted from SCC Database.
        /// </param>
        /// <param name="progressChanged">
        ///     Provides for receiving process updates from the work items.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>
        ///     A WorkItemController for deleting scans.
        /// </returns>
        public static WorkItemController CreateDeleteScansTask(
            IReadOnlyCollection<ScanItem> scans,
            IProgress<StepProgress> progressChanged,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);

            AddDeleteScansTask(workItemController, scans, progressChanged);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController for deleting the specified selection
        ///     of script runs from SCC Database.
        /// </summary>
        /// <param name="runs">
        ///     A sequence of runs to be deleted from the SCC Database.
        /// </param>
        /// <param name="progressChanged">
        ///     Provides for receiving process updates from the work items.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>
        ///     A WorkItemController with all of the required work items.
        /// </returns>
        public static WorkItemController CreateDeleteScriptRunsTask(
            IReadOnlyCollection<PowerShellResultItem> runs,
            IProgress<StepProgress> progressChanged,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);

            AddDeleteScriptRunsTask(workItemController, runs, progressChanged);

            return workItemController;
        }

        #region - Download And Asset Tasks -

        /// <summary>
        ///     Creates a WorkItemController that can be used for downloading the newest catalog data,
        ///     if enabled, and scanning machines for assets.
        /// </summary>
        /// <param name="newScan">
        ///     An instance of AgentlessOperation ready for processing.
        /// </param>
        /// <param name="scanOptions">The options to use for the scan.</param>
        /// <param name="downloadLocations">
        ///     The default or assigned download locations.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>
        ///     A WorkItemController specialized for asset scanning.
        /// </returns>
        public static async Task<WorkItemController> CreateDownloadAndAssetScanTaskAsync(
            AgentlessOperation newScan,
            ScanOptions scanOptions,
            ConsoleDownloadLocations downloadLocations,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(downloadLocations, "downloadLocations");
            Argument.NotNull(scanOptions, "scanOptions");

            var workItemController = new WorkItemController(eventAggregator)
            {
                Name = "workItemController.scan.asset",
                State = newScan,
            };

            // The auto-download preference decides whether the three download steps are added at
            // all. When it is off, only the asset scan is queued and it works from whatever data
            // is already on disk.
            Boolean downloadsEnabled = await EnvironmentSettingsController.IsAutoDownloadDataEnabledAsync(cancellationToken).ConfigureAwait(false);

            if (downloadsEnabled)
            {
                // Items are added in this order: the manifest first, then the patch data delta,
                // then the definitions with OverwriteIfNewer, so files are replaced only when the
                // source is newer.
                AddManifestDownloadTask(workItemController, downloadLocations, eventAggregator);
                AddPatchDataDeltaDownloadAndApplyTask(workItemController, downloadLocations, eventAggregator);
                AddDefinitionDownloadTask(workItemController, FileOverwriteBehavior.OverwriteIfNewer, downloadLocations);
            }
            // The asset scan is always added last, after any downloads, whether or not downloads
            // are enabled.
            AddAssetScanTask(workItemController, newScan, eventAggregator);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that can be used for downloading the latest catalog and import into MELRERO Database. If
        ///     downloads are not enabled on the Preferences dialog, then the download will be skipped.
        /// </summary>
        /// <param name="downloadLocations">
        ///     The default or assigned download locations.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>
        ///     A WorkItemController specialized for downloading and importing data.
        /// </returns>
        public static async Task<WorkItemController> CreateDownloadAndCatalogImportTaskAsync(
            ConsoleDownloadLocations downloadLocations,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            var workItemController = new WorkItemController(eventAggregator);

            // When downloads are disabled, the controller holds only the import step.
            Boolean downloadsEnabled = await EnvironmentSettingsController.IsAutoDownloadDataEnabledAsync(cancellationToken).ConfigureAwait(false);

            if (downloadsEnabled)
            {
                AddManifestDownloadTask(workItemController, downloadLocations, eventAggregator);
                AddPatchDataDeltaDownloadAndApplyTask(workItemController, downloadLocations, eventAggregator);
                AddDefinitionDownloadTask(workItemController, FileOverwriteBehavior.OverwriteIfNewer, downloadLocations);
            }
            // OnlyIfNewer means the import is conditional on newer data, unlike
            // CreateDownloadAndImportTaskAsync, which forces it.
            AddCatalogImportTask(workItemController, CatalogDataImportCondition.OnlyIfNewer, eventAggregator);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that can be used for downloading the newest IT Script catalog
        ///     if needed, and importing the IT Scripts.
        /// </summary>
        /// <param name="downloadLocations">
        ///     The default or assigned download locations.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>
        ///     A WorkItemController specialized for Downloading and importing new SCC IT Script files.
        /// </returns>
        public static async Task<WorkItemController> CreateDownloadAndImportCalmeRioTaskAsync(
            ConsoleDownloadLocations downloadLocations,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // This overload passes the cancellation token to the controller itself. Most other
            // factory methods do not.
            var workItemController = new WorkItemController(eventAggregator, cancellationToken);

            // A missing script catalog file forces the download steps whatever the auto-download
            // setting says, so that the import below has a catalog to read.
            var result = !File.Exists(ProtectCatalog.ScriptCatalogPath);

            if (!result)
            {
                // The setting is consulted only when the catalog file already exists. This lookup
                // uses CancellationToken.None rather than the caller's token.
                result = await EnvironmentSettingsController.IsAutoDownloadDataEnabledAsync(CancellationToken.None).ConfigureAwait(false);
            }

            // Manifest download is added before the script catalog and module downloads so the
            // later items follow it in the controller's list.
            if (result)
            {
                AddManifestDownloadTask(workItemController, downloadLocations, eventAggregator);
                AddScriptCatalogDownloadTask(workItemController, false, downloadLocations);
                AddPowerShellModuleDownloadTask(workItemController, false, downloadLocations);
            }

            // The import is added whether or not the downloads were, so an existing local catalog
            // is still imported when downloads are skipped.
            AddCalmeRioImport(workItemController);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that can be used for downloading and importing data.
        /// </summary>
        /// <param name="downloadLocations">
        ///     The default or assigned download locations.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>
        ///     A WorkItemController specialized for downloading and importing data.
        /// </returns>
        public static async Task<WorkItemController> CreateDownloadAndImportTaskAsync(
            ConsoleDownloadLocations downloadLocations,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // The controller gets the caller's token, but the settings lookup below runs with
            // CancellationToken.None.
            var workItemController = new WorkItemController(eventAggregator, cancellationToken);
            Boolean downloadsEnabled = await EnvironmentSettingsController.IsAutoDownloadDataEnabledAsync(CancellationToken.None).ConfigureAwait(false);
            if (downloadsEnabled)
            {
                AddManifestDownloadTask(workItemController, downloadLocations, eventAggregator);
                AddPatchDataDeltaDownloadAndApplyTask(workItemController, downloadLocations, eventAggregator);
                AddDefinitionDownloadTask(workItemController, FileOverwriteBehavior.OverwriteIfNewer, downloadLocations);
            }
            // ForceUpdate imports the catalog even when the data is not newer. This is the
            // difference between this method and CreateDownloadAndCatalogImportTaskAsync.
            AddCatalogImportTask(workItemController, CatalogDataImportCondition.ForceUpdate, eventAggregator);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController for downloading the deltas, if enabled, importing the catalog and scanning machines for patches.
        /// </summary>
        /// <param name="newScan">
        ///     An instance of AgentlessOperation ready for processing.
        /// </param>
        /// <param name="downloadLocations">
        ///     The default or assigned download locations.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>
        ///     A WorkItemController specialized for Downloading and Scanning machines.
        /// </returns>
        public static async Task<WorkItemController> CreateDownloadImportAndScanTaskAsync(
            AgentlessOperation newScan,
            ConsoleDownloadLocations downloadLocations,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(downloadLocations, "downloadLocations");

            var workItemController = new WorkItemController(eventAggregator)
            {
                Name = "workItemController.scan.patch",
                State = newScan,
            };

            // As in the other scan builders, downloads are added only if the preference is
            // enabled. The import and the scan are always added.
            Boolean downloadsEnabled = await EnvironmentSettingsController.IsAutoDownloadDataEnabledAsync(cancellationToken).ConfigureAwait(false);

            if (downloadsEnabled)
            {
                AddManifestDownloadTask(workItemController, downloadLocations, eventAggregator);
                AddPatchDataDeltaDownloadAndApplyTask(workItemController, downloadLocations, eventAggregator);
                AddDefinitionDownloadTask(workItemController, FileOverwriteBehavior.OverwriteIfNewer, downloadLocations);
            }
            // The import is placed before the patch scan so the scan follows the catalog import in
            // the controller's list. The Default condition is used here.
            AddCatalogImportTask(workItemController, CatalogDataImportCondition.Default, eventAggregator);
            AddPatchScanTask(workItemController, newScan, eventAggregator);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that can be used to forcibly update data from the SCC Console.
        /// </summary>
        /// <param name="downloadLocations">
        ///     The default or assigned download locations.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>
        ///     A WorkItemController specialized for downloading and overwriting the ProtectCatalog XML files.
        /// </returns>
        public static WorkItemController CreateForcedUpdateDownloadTask(
                ConsoleDownloadLocations downloadLocations,
                IEventAggregator eventAggregator)
        {
            // There is no import step and no delta download: only the manifest and the definitions
            // are fetched, and the definitions always overwrite existing files.
            var workItemController = new WorkItemController(eventAggregator)
            {
                Name = "RecoverDataFiles"
            };
            // The manifest is added ahead of the definition download, as in every other download
            // sequence in this class.
            AddManifestDownloadTask(workItemController, downloadLocations, eventAggregator);
            AddDefinitionDownloadTask(workItemController, FileOverwriteBehavior.AlwaysOverwrite, downloadLocations);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that can be used to download just the ProtectCatalog.xml file .
        /// </summary>
        /// <param name="downloadLocations">
        ///     The default or assigned download locations.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>
        ///     A WorkItemController specialized for downloading the manifest.
        /// </returns>
        public static WorkItemController CreateManifestDownloadTask(
            ConsoleDownloadLocations downloadLocations,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator)
            {
                Name = "ManifestDownload"
            };
            // This adds only the manifest download, with no definitions and no import.
            AddManifestDownloadTask(workItemController, downloadLocations, eventAggregator);
            return workItemController;
        }

        #endregion - Download And Asset Tasks -

        #region - Hypervisor Patch Items -

        /// <summary>
        ///     Creates a WorkItemController rigged for deploying hypervisor patch.
        /// </summary>
        /// <param name="task">The details required for patching the hypervisors.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>A WorkItemController instance.</returns>
        public static WorkItemController CreateHypervisorPatchDeployTask(HypervisorPatchDeployOperation task, IEventAggregator eventAggregator)
        {
            Argument.NotNull(task, "task");

            // State is the operation itself, so listeners can read the hypervisor task details
            // from the controller.
            var workItemController = new WorkItemController(eventAggregator) { State = task };

            AddDeployHypervisorPatchTask(task, eventAggregator, workItemController);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController rigged for scanning hypervisor patch.
        /// </summary>
        /// <param name="task">The details required for scanning the hypervisors.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>A WorkItemController instance.</returns>
        public static WorkItemController CreateHypervisorPatchScanTask(HypervisorPatchScanOperation task, IEventAggregator eventAggregator)
        {
            Argument.NotNull(task, "task");

            var workItemController = new WorkItemController(eventAggregator) { State = task };
            AddScanHypervisorPatchTask(task, eventAggregator, workItemController);

            return workItemController;
        }

        #endregion - Hypervisor Patch Items -

        #region - IT Scripts -

        /// <summary>
        ///     Creates a WorkItemController rigged for running chosen IT Script commands.
        /// </summary>
        /// <param name="task">The task that contains the agentless patch to run a IT Script.</param>
        /// <param name="scanOptions">The options to use for the script execution.</param>
        /// <param name="defaultCredentials">Credentials, if any, to use if the machines don't have specificed credentials.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="scriptRunState">State object to be passed to WorkItemController</param>
        /// <returns>A WorkItemController instance.</returns>
        public static async Task<WorkItemController> CreateCalmeRioTaskAsync(
            AgentlessOperation task,
            ScanOptions scanOptions,
            EnvelopedCmsUserCredential defaultCredentials,
            IEventAggregator eventAggregator,
            CalmeRioRunState scriptRunState)
        {
            Argument.NotNull(task, "task");

            // State is the AgentlessOperation, not scriptRunState. scriptRunState is passed only
            // to the work item.
            var workItemController = new WorkItemController(eventAggregator) { State = task };

            // The target machines and the run name are taken from the operation. The run name
            // becomes the basis of the script file name.
            await AddCalmeRioTaskAsync(workItemController, scanOptions, defaultCredentials, task.TargetMachines, eventAggregator, task.Name, scriptRunState).ConfigureAwait(false);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController rigged for running chosen IT Script commands.
        /// </summary>
        /// <param name="task">The task that contains the agentless patch to run a IT Script.</param>
        /// <param name="scanOptions">The options to use for the script execution.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="scriptRunState">State object to be passed to WorkItemController</param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>A WorkItemController instance.</returns>
        public static async Task<WorkItemController> CreateCalmeRioTaskAsync(
            AgentlessOperation task,
            ScanOptions scanOptions,
            IEventAggregator eventAggregator,
            CalmeRioRunState scriptRunState,
            CancellationToken cancellationToken)
        {
            // This overload only resolves the default credentials and then defers to the overload
            // that takes them explicitly.
            EnvelopedCmsUserCredential defaultCredentials =
                await FindDefaultCredentialsAsync(cancellationToken).ConfigureAwait(false);

            return await CreateCalmeRioTaskAsync(task, scanOptions, defaultCredentials, eventAggregator, scriptRunState).ConfigureAwait(false);
        }

        #endregion - IT Scripts -

        #region - Power Scheduling Items -

        /// <summary>
        ///     Creates a WorkItemController that represents a power operation to restart machines.
        /// </summary>
        /// <param name="targetMachines">Contains the list of machines on which to perform the operation.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>A task that, when complete, will have a WorkItemController ready for power operations.</returns>
        public static async Task<WorkItemController> CreatePowerRestartTaskAsync(
            TargetMachines targetMachines,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Credentials are fetched before the controller exists, so a failed lookup never
            // creates a controller.
            EnvelopedCmsUserCredential defaultCredentials =
                await FindDefaultCredentialsAsync(cancellationToken).ConfigureAwait(false);
            var workItemController = new WorkItemController(eventAggregator);
            AddPowerStatusRestartTask(workItemController, defaultCredentials, targetMachines, eventAggregator);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that represents a power operation to shutdown machines.
        /// </summary>
        /// <param name="targetMachines">Contains the list of machines on which to perform the operation.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>A WorkItemController ready for power operations.</returns>
        public static async Task<WorkItemController> CreatePowerShutdownTaskAsync(
            TargetMachines targetMachines,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential defaultCredentials =
                await FindDefaultCredentialsAsync(cancellationToken).ConfigureAwait(false);
            var workItemController = new WorkItemController(eventAggregator);
            AddPowerStatusShutdownTask(workItemController, defaultCredentials, targetMachines, eventAggregator);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that represents a scheduled power operation on machines.
        /// </summary>
        /// <param name="calvavexSchedule">The schedule to use.</param>
        /// <param name="summary">Contains the reboot operation options summarized to just the options used by this type of schedule.</param>
        /// <param name="targetMachines">Contains the list of machines on which to perform the operation.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>A WorkItemController ready for power operations.</returns>
        public static async Task<WorkItemController> CreatePowerStateDeployTaskAsync(
            CalvavexSchedule calvavexSchedule,
            PowerRebootOptionsPart summary,
            TargetMachines targetMachines,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential defaultCredentials =
                await FindDefaultCredentialsAsync(cancellationToken).ConfigureAwait(false);
            var workItemController = new WorkItemController(eventAggregator);
            AddPowerStateDeployTask(workItemController, calvavexSchedule, summary, defaultCredentials, targetMachines, eventAggregator);

            return workItemController;
        }
        /// <summary>
        ///     Creates a WorkItemController that represents a power operation to scan machines.
        /// </summary>
        /// <param name="newScan">Contains the list of machines on which to perform the operation.</param>
        /// <param name="scanOptions">The options to use for the scan.</param>
        /// <param name="defaultCredentials">Credentials, if any, to use if the machines don't have specificed credentials.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>A WorkItemController ready for power operations.</returns>
        public static WorkItemController CreatePowerStatusScanTask(
            AgentlessOperation newScan,
            ScanOptions scanOptions,
            EnvelopedCmsUserCredential defaultCredentials,
            IEventAggregator eventAggregator)
        {
            // newScan must be non-null because its TargetMachines and Name are read below.
            // scanOptions and defaultCredentials are not checked here.
            Argument.NotNull(newScan, "newScan");

            var workItemController = new WorkItemController(eventAggregator)
            {
                Name = "workItemController.scan.powerStatus",
                State = newScan,
            };

            AddPowerStatusScanTask(workItemController, scanOptions, defaultCredentials, newScan.TargetMachines, eventAggregator, newScan.Name);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that represents a power operation to scan machines.
        /// </summary>
        /// <param name="newScan">Contains the list of machines on which to perform the operation.</param>
        /// <param name="scanOptions">The options to use for the scan.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <param name="cancellationToken">Used for signaling cancellation of operations.</param>
        /// <returns>A task that, when complete, will have the WorkItemController that is ready for power operations.</returns>
        public static async Task<WorkItemController> CreatePowerStatusScanTaskAsync(
            AgentlessOperation newScan,
            ScanOptions scanOptions,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // This resolves the default credentials and delegates to the synchronous overload,
            // which performs the argument check.
            EnvelopedCmsUserCredential defaultCredentials =
                await FindDefaultCredentialsAsync(cancellationToken).ConfigureAwait(false);
            return CreatePowerStatusScanTask(newScan, scanOptions, defaultCredentials, eventAggregator);
        }

        /// <summary>
        ///     Creates a WorkItemController that represents a power operation to wake machines using Wake-on-LAN.
        /// </summary>
        /// <param name="machineSummaries">Contains the list of machines on which to perform the operation.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>A WorkItemController ready for power operations.</returns>
        public static WorkItemController CreatePowerWakeOnLanTask(
            IEnumerable<MachineSummary> machineSummaries,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);
            AddPowerWakeOnLanTask(workItemController, machineSummaries, eventAggregator);

            return workItemController;
        }

        #endregion - Power Scheduling Items -

        #region - Refresh Tasks -

        /// <summary>
        ///     Creates a WorkItemController that will download and import new data from SCC Data Source.
        /// </summary>
        /// <param name="downloadLocations">
        ///     The default or assigned download locations.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>
        ///     A WorkItemController specialized for importing new file data.
        /// </returns>
        public static WorkItemController CreateRefreshFilesTask(
            ConsoleDownloadLocations downloadLocations,
            IEventAggregator eventAggregator)
        {
            // The full refresh sequence is fixed: manifest, definitions (always overwritten),
            // forced catalog import, script catalog, PowerShell modules, then the IT script
            // import. None of it depends on the auto-download setting.
            var workItemController = new WorkItemController(eventAggregator)
            {
                Name = "workItemController.refreshFiles",
            };

            AddManifestDownloadTask(workItemController, downloadLocations, eventAggregator);
            AddDefinitionDownloadTask(workItemController, FileOverwriteBehavior.AlwaysOverwrite, downloadLocations);
            // The catalog import sits between the definition download and the script downloads, so
            // it follows the definitions in the list.
            AddCatalogImportTask(workItemController, CatalogDataImportCondition.ForceUpdate, eventAggregator);
            // Passing true asks the script catalog and module downloads to reload core file
            // options. The on-demand script path passes false.
            AddScriptCatalogDownloadTask(workItemController, true, downloadLocations);
            AddPowerShellModuleDownloadTask(workItemController, true, downloadLocations);
            // The IT script import is added after both script-related downloads.
            AddCalmeRioImport(workItemController);
            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController for refreshing the virtual infrastructure information.
        /// </summary>
        /// <param name="servers">A collection of servers for which to refresh the inventory.</param>
        /// <param name="progressChanged">
        ///     Provides for receiving process updates from the work items.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>The WorkItemController ready for the virtual infrastructure inventory refresh.</returns>
        public static WorkItemController CreateRefreshVirtualInventoryTask(
            IReadOnlyCollection<VirtualServer> servers,
            IProgress<StepProgress> progressChanged,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);
            AddRefreshVirtualInventoryTask(workItemController, eventAggregator, servers, progressChanged);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController for refreshing the virtual infrastructure information.
        /// </summary>
        /// <param name="infrastructure">The virtual infrastructure containing servers to refresh.</param>
        /// <param name="progressChanged">
        ///     Provides for receiving process updates from the work items.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>The WorkItemController ready for the virtual infrastructure inventory refresh.</returns>
        public static WorkItemController CreateRefreshVirtualInventoryTask(
            VirtualInfrastructure infrastructure,
            IProgress<StepProgress> progressChanged,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);
            AddRefreshVirtualInventoryTask(workItemController, eventAggregator, infrastructure, progressChanged);

            return workItemController;
        }

        #endregion - Refresh Tasks -

        #region - Uninstall Scheduler Items -

        /// <summary>
        ///     Creates a WorkItemController for uninstalling schedulers from machines.
        /// </summary>
        /// <param name="machines">
        ///     The collection of machines for which to uninstall schedulers.
        /// </param>
        ///  <param name="progressChanged">
        ///     Provides for receiving process updates from the work items.
        /// </param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>
        ///     A WorkItemController with all of the work items for uninstalling schedulers.
        /// </returns>
        public static WorkItemController CreateUninstallSchedulersTask(
            IReadOnlyCollection<Machine> machines,
            IProgress<StepProgress> progressChanged,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);
            AddUninstallSchedulersTask(workItemController, eventAggregator, machines, progressChanged);

            return workItemController;
        }

        #endregion - Uninstall Scheduler Items -

        #region - Virtual Machine Items -

        /// <summary>
        ///     Creates a WorkItemController that represents a power operation to power virtual machines.
        /// </summary>
        /// <param name="virtualMachines">Contains the list of virtual machines on which to perform the operation.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>A WorkItemController ready for power operations.</returns>
        public static WorkItemController CreateVirtualPowerOnTask(
            IEnumerable<VirtualMachineItem> virtualMachines,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);
            AddPowerStateVirtualPowerOnTask(workItemController, virtualMachines, eventAggregator);

            return workItemController;
        }

        /// <summary>
        ///     Creates a WorkItemController that represents a power operation to shutdown virtual machines.
        /// </summary>
        /// <param name="virtualMachines">Contains the list of virtual machines on which to perform the operation.</param>
        /// <param name="eventAggregator">
        ///     An event aggregator registrar to receive events without holding a strong reference.
        /// </param>
        /// <returns>A WorkItemController ready for power operations.</returns>
        public static WorkItemController CreateVirtualShutdownTask(
            IEnumerable<VirtualMachineItem> virtualMachines,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);
            AddPowerStateVirtualShutdownTask(workItemController, virtualMachines, eventAggregator);

            return workItemController;
        }

        #endregion - Virtual Machine Items -

        #region - Deployment Items -

        internal static WorkItemController CreateDeploymentWorkflowTask(
            DeploymentInput input,
            IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries,
            IEventAggregator eventAggregator)
        {
            var workItemController = new WorkItemController(eventAggregator);
            // A single workflow item carries both the input and the entries. State is set to the
            // input so listeners can identify the deployment.
            var workItem = new WorkItemDeploymentWorkflow(input, deploymentEntries);
            workItem.Bind(eventAggregator);
            workItemController.AddWorkItem(workItem);
            workItemController.State = input;
            return workItemController;
        }
        #endregion - Deployment Items -

        #region - AddWorkItem Methods -

        private static void AddAssetScanTask(
            WorkItemController controller,
            AgentlessOperation newScan,
            IEventAggregator eventAggregator)
        {
            var workItem = new WorkItemScanAssets(newScan);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddCatalogImportTask(
            WorkItemController controller,
            CatalogDataImportCondition importCondition,
            IEventAggregator eventAggregator)
        {
            var workItem = new WorkItemCatalogDataImport(importCondition);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddDefinitionDownloadTask(
            WorkItemController controller,
            FileOverwriteBehavior overwriteBehavior,
            ConsoleDownloadLocations downloadSources)
        {
            // The definition download is added without being bound to the event aggregator.
            controller.AddWorkItem(new WorkItemCatalogDataDownload(overwriteBehavior, downloadSources));
        }

        private static void AddDeleteDeploymentsTask(
            WorkItemController controller,
            IReadOnlyCollection<DeploymentItem> deployments,
            IProgress<StepProgress> progressChanged)
        {
            // The delete items for deployments, scans and script runs are added without Bind,
            // unlike the machine delete.
            controller.AddWorkItem(new WorkItemDeleteDeployments(deployments, progressChanged));
        }

        private static void AddDeleteMachinesTask(
            WorkItemController controller,
            IEventAggregator eventAggregator,
            IReadOnlyCollection<Machine> machines,
            IProgress<StepProgress> progressChanged)
        {
            var workItem = new WorkItemDeleteMachines(machines, progressChanged);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddDeleteScansTask(
            WorkItemController controller,
            IReadOnlyCollection<ScanItem> scans,
            IProgress<StepProgress> progressChanged)
        {
            controller.AddWorkItem(new WorkItemDeleteScans(scans, progressChanged));
        }

        private static void AddDeleteScriptRunsTask(
            WorkItemController controller,
            IReadOnlyCollection<PowerShellResultItem> runs,
            IProgress<StepProgress> progressChanged)
        {
            controller.AddWorkItem(new WorkItemDeleteScriptRuns(runs, progressChanged));
        }

        private static void AddDeployHypervisorPatchTask(HypervisorPatchDeployOperation task, IEventAggregator eventAggregator, WorkItemController controller)
        {
            // Hypervisors and bulletins are copied into arrays when the item is built, so later
            // changes to the operation's collections do not reach this work item.
            var workItem = new WorkItemDeployHypervisorPatch(
                                                task.InventoryServer,
                                                task.TargetMachines.Hypervisors.ToArray(),
                                                task.Bulletins.ToArray(),
                                                task.AllMissing,
                                                task.RestorePowerState,
                                                task.DeployOptions);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddCalmeRioImport(WorkItemController controller)
        {
            controller.AddWorkItem(new WorkItemCalmeRioImport());
        }

        private static async Task AddCalmeRioTaskAsync(
            WorkItemController controller,
            ScanOptions scanOptions,
            EnvelopedCmsUserCredential defaultCredentials,
            TargetMachines targetMachines,
            IEventAggregator eventAggregator,
            String runName,
            CalmeRioRunState scriptRunState)
        {
            // The script file name is derived only from the run name, with empty strings for the
            // other two parts.
            String scriptName = await FileUtilities.CreateFileNameAsync(String.Empty, runName, String.Empty).ConfigureAwait(false);
            var workItem = new WorkItemCalmeRio(targetMachines, scanOptions, defaultCredentials, scriptName, scriptRunState);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddManifestDownloadTask(
            WorkItemController controller,
            ConsoleDownloadLocations downloadSources,
            IEventAggregator eventAggregator)
        {
            var workItem = new WorkItemManifestDownload(downloadSources);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddPatchDataDeltaDownloadAndApplyTask(
            WorkItemController controller,
            ConsoleDownloadLocations downloadSources,
            IEventAggregator eventAggregator)
        {
            var workItem = new WorkItemPatchCatalogDeltaDownloadAndApply(downloadSources);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddPatchScanTask(
            WorkItemController controller,
            AgentlessOperation newScan,
            IEventAggregator eventAggregator)
        {
            var workItem = new WorkItemScanPatch(newScan);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddPowerShellModuleDownloadTask(
            WorkItemController controller,
            Boolean reloadCoreFileOptions,
            ConsoleDownloadLocations downloadSources)
        {
            controller.AddWorkItem(new WorkItemPowerShellModuleDownload(reloadCoreFileOptions, downloadSources));
        }

        private static void AddPowerStateDeployTask(
            WorkItemController controller,
            CalvavexSchedule calvavexSchedule,
            PowerRebootOptionsPart summary,
            EnvelopedCmsUserCredential defaultCredentials,
            TargetMachines targetMachines,
            IEventAggregator eventAggregator)
        {
            // Construction goes through the work item's own factory method rather than a
            // constructor.
            var workItem = WorkItemPowerStateDeploy.CreateWorkItemPowerStateDeploy(
                                                calvavexSchedule,
                                                summary,
                                                defaultCredentials,
                                                targetMachines);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddPowerStateVirtualPowerOnTask(
            WorkItemController controller,
            IEnumerable<VirtualMachineItem> virtualMachines,
            IEventAggregator eventAggregator)
        {
            // Power-on and shutdown share one work item type and differ only in the factory method
            // used.
            var workItem = WorkItemPowerVirtualPower.CreatePowerVirtualPowerOn(virtualMachines);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddPowerStateVirtualShutdownTask(
            WorkItemController controller,
            IEnumerable<VirtualMachineItem> virtualMachines,
            IEventAggregator eventAggregator)
        {
            var workItem = WorkItemPowerVirtualPower.CreatePowerVirtualShutdown(virtualMachines);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddPowerStatusRestartTask(
            WorkItemController controller,
            EnvelopedCmsUserCredential defaultCredentials,
            TargetMachines targetMachines,
            IEventAggregator eventAggregator)
        {
            var workItem = WorkItemPowerShutdownOrRestart.CreatePowerRestart(defaultCredentials, targetMachines);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddPowerStatusScanTask(
            WorkItemController controller,
            ScanOptions scanOptions,
            EnvelopedCmsUserCredential defaultCredentials,
            TargetMachines targetMachines,
            IEventAggregator eventAggregator,
            String scanName)
        {
            var workItem = new WorkItemScanPowerStatus(targetMachines, scanOptions, defaultCredentials, scanName);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddPowerStatusShutdownTask(
            WorkItemController controller,
            EnvelopedCmsUserCredential defaultCredentials,
            TargetMachines targetMachines,
            IEventAggregator eventAggregator)
        {
            var workItem = WorkItemPowerShutdownOrRestart.CreatePowerShutdown(defaultCredentials, targetMachines);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddPowerWakeOnLanTask(
            WorkItemController controller,
            IEnumerable<MachineSummary> machineSummaries,
            IEventAggregator eventAggregator)
        {
            var workItem = WorkItemPowerWakeOnLan.CreatePowerWakeOnLan(machineSummaries);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        /// <summary>
        /// These two overloads differ only in scope: a whole infrastructure, or a chosen set of
        /// servers.
        /// </summary>
        private static void AddRefreshVirtualInventoryTask(
            WorkItemController controller,
            IEventAggregator eventAggregator,
            VirtualInfrastructure infrastructure,
            IProgress<StepProgress> progressChanged)
        {
            var workItem = new WorkItemScanVirtualInventory(infrastructure, progressChanged);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddRefreshVirtualInventoryTask(
            WorkItemController controller,
            IEventAggregator eventAggregator,
            IReadOnlyCollection<VirtualServer> servers,
            IProgress<StepProgress> progressChanged)
        {
            var workItem = new WorkItemScanVirtualInventory(servers, progressChanged);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddScanHypervisorPatchTask(HypervisorPatchScanOperation task, IEventAggregator eventAggregator, WorkItemController controller)
        {
            // The hypervisor list is copied to an array at build time, as in the deploy path.
            var workItem = new WorkItemScanHypervisorPatch(task.InventoryServer, task.TargetMachines.Hypervisors.ToArray());
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        private static void AddScriptCatalogDownloadTask(
            WorkItemController controller,
            Boolean reloadCoreFileOptions,
            ConsoleDownloadLocations downloadSources)
        {
            controller.AddWorkItem(new WorkItemScriptCatalogDataDownload(reloadCoreFileOptions, downloadSources));
        }

        private static void AddUninstallSchedulersTask(
            WorkItemController controller,
            IEventAggregator eventAggregator,
            IReadOnlyCollection<Machine> machines,
            IProgress<StepProgress> progressChanged)
        {
            var workItem = new WorkItemUninstallSchedulers(machines, progressChanged);
            workItem.Bind(eventAggregator);
            controller.AddWorkItem(workItem);
        }

        /// <summary>
        /// Each call creates a new CredentialController and looks up the default credential. The
        /// result may be null when no default is set, and callers pass it along unchanged.
        /// </summary>
        private static Task<EnvelopedCmsUserCredential> FindDefaultCredentialsAsync(CancellationToken cancellationToken)
        {
            return CredentialController.Create().FindDefaultCredentialAsync(cancellationToken);
        }

        #endregion - AddWorkItem Methods -
    }
}
