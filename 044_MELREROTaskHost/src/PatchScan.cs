/*
 * Runs a patch scan from a saved favorite or from a template id plus a serialized machine list. It
 * then waits for the results to import, deploys missing patches when staging was requested, and
 * emails the results. Both paths fill _targetMachines and _scanTemplateId before the template
 * lookup. StartPatchScanAsync then fixes _scanId, using the caller's id text if given, and
 * enqueues the command. The import wait, the missing-patch lookup for deployment and the email all
 * use that same _scanId, so the steps in RunAsync must keep their order.
 */
namespace MELRERO.TaskHost
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.Scans;
    using MELRERO.Core.Messaging;
    using MELRERO.Data;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.Data.Protect.Favorites;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.Deployment.Protect;
    using MELRERO.Engines;
    using MELRERO.Engines.Client;
    using MELRERO.Engines.Client.Patch;
    using MELRERO.Engines.Policy;
    using MELRERO.Licensing.Protect;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Deploy;
    using MELRERO.UI.Controllers.Scans;
    using MELRERO.UI.Controllers.Tasks;
    using MELRERO.Console.Client;
    using MELRERO.Console.Client.Engines;
    using MELRERO.Console.Client.Messaging;

    internal sealed class PatchScan
    {
        /// <summary>
        /// Zero or less means no automatic deployment after the scan.
        /// </summary>
        private readonly int _deploymentTemplateId;
        private readonly ExecutionSpecification _executionSpecification;
        private readonly int _favoriteId;
        /// <summary>
        /// Optional caller-supplied scan id as text; when it is null or empty, a new Guid is
        /// generated instead.
        /// </summary>
        private readonly string _scanIdOverride;
        private readonly string _scanName;
        private readonly string _serializedTargetMachines;
        private readonly StageSpecification _stageSpecification;

        private Guid _scanId;
        private int _scanTemplateId;
        private TargetMachines _targetMachines;

        internal PatchScan(
            int favoriteId,
            string scanId,
            string scanName,
            int deploymentTemplateId,
            StageSpecification stageSpecification,
            ExecutionSpecification executionSpecification)
        {
            _favoriteId = favoriteId;
            _scanName = scanName;
            _deploymentTemplateId = deploymentTemplateId;
            // One timestamp is shared, so the stage and execution specifications are updated with
            // the same moment.
            var stamp = DateTime.Now;
            _executionSpecification = executionSpecification.CreateUpdatedSpecification(stamp);
            _stageSpecification = stageSpecification.CreateUpdatedSpecification(stamp);
            _scanIdOverride = scanId;
            Trace.Out().Verbose("Patch scan name: {0}", _scanName);
        }

        /// <summary>
        /// Chains with favorite id -1, so RunAsync uses the serialized machines and the given
        /// template id.
        /// </summary>
        internal PatchScan(
            int scanTemplateId, 
            string serializedTargetMachines, 
            string scanId, 
            string scanName, 
            int deploymentTemplateId,
            StageSpecification stageSpecification,
            ExecutionSpecification executionSpecification) 
            : this(-1, scanId, scanName, deploymentTemplateId, stageSpecification, executionSpecification)
        {
            _scanTemplateId = scanTemplateId;
            _serializedTargetMachines = serializedTargetMachines;
            Trace.Out().Verbose("Patch scan args: {0}", serializedTargetMachines);
        }

        internal async Task RunAsync(CancellationToken cancellationToken)
        {
            if (_favoriteId > 0)
            {
                Trace.Out().Information("Loading favorite by id '{0}'.", _favoriteId);
                // The favorite is loaded through the controller to check that it exists and what
                // type it is; its machine groups and template id come from the repository below.
                var loadedFavorite = await FavoritesController.LoadFavoriteByIdAsync(_favoriteId, cancellationToken).ConfigureAwait(false);
                if (loadedFavorite == null)
                {
                    Trace.Out().Error("Favorite with id '{0}' no longer exists. Quitting.", _favoriteId);
                    return;
                }

                Trace.Out().Information("using favorite named '{0}'.", loadedFavorite.Name);

                if (loadedFavorite.FavoriteType != FavoriteType.PatchScan)
                {
                    Trace.Out().Error("Favorite with id '{0}' isn't a patch scan template favorite. Quitting.", _favoriteId);
                    return;
                }

                var repository = RepositoryFactory.Current.CreateInstance<IFavoriteRepository>();
                var machineGroupIds = await repository.FindMachineGroupIdsAsync(_favoriteId, cancellationToken).ConfigureAwait(false);
                _targetMachines = new TargetMachines(machineGroupIds);

                // This lookup uses CancellationToken.None, so cancellation cannot interrupt
                // fetching the template id once the machine groups are read.
                var templateId = await repository.FindScanTemplateIdAsync(_favoriteId, CancellationToken.None).ConfigureAwait(false);
                _scanTemplateId = templateId;
            }
            else
            {
                if (string.IsNullOrEmpty(_serializedTargetMachines))
                {
                    Trace.Out().Error("No machines specified for patch scan. Quitting.");
                    return;
                }

                _targetMachines = await TargetMachines.LoadAsync(_serializedTargetMachines, EventAggregator.CreateDefault(), cancellationToken).ConfigureAwait(false);
                if (_scanTemplateId < 1)
                {
                    Trace.Out().Error("No scan template specified for patch scan. Quitting.");
                    return;
                }
            }

            // A missing template throws InvalidOperationException before the try block, so the
            // catches below do not absorb it.
            var scanTemplate = await RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>().FindAsync(_scanTemplateId, cancellationToken).ConfigureAwait(false);
            if (scanTemplate == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Scan template not found {0}.", _scanTemplateId));
            }

            Trace.Out().Information("scan parameters: scanTemplateName: {0}", scanTemplate.Name);
            using (Trace.Out().Operation("RunAsync"))
            {
                try
                {
                    // The state returned by the enqueue call is disposed only after the import
                    // wait returns, so it spans the whole scan.
                    using (await StartPatchScanAsync(scanTemplate, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
                    {
                        await WaitForScanResultsToImportAsync(cancellationToken).ConfigureAwait(false);
                    }

                    // Deployment and email run only if the scan and wait finished without an
                    // exception, and the email is sent after any deployment call completes.
                    await AutoDeployIfNecessaryAsync(cancellationToken).ConfigureAwait(false);
                    await SendEmailAsync(cancellationToken).ConfigureAwait(false);
                }
                catch (FileLoadException ex)
                {
                    Trace.Out().Error(ex);
                }
                catch (SEHException ex)
                {
                    Trace.Out().Error(ex);
                }
                catch (TargetInvocationException ex)
                {
                    Trace.Out().Error(ex);
                }         
            }
        }

        private async Task AutoDeployIfNecessaryAsync(CancellationToken cancellationToken)
        {
            // Deployment needs a positive template id and a stage specification whose type is not
            // None; if any is missing, the step is skipped with an informational log.
            if (_deploymentTemplateId <= 0 ||
                _stageSpecification == null ||
                _stageSpecification.StageType == StageType.None)
            {
                Trace.Out().Information("Stage and execute not requested.");
                return;
            }

            if (!ClientPermissions.CanDeploy)
            {
                Trace.Out().Verbose("Skipped -- Deployment isn't allowed with this user.");
                return;
            }

            // Missing patches are gathered from this scan's results by _scanId, with
            // CancellationToken.None, so the lookup is not cut short by cancellation.
            var machinesWithMissingPatches = await PatchScanViewModel.BuildForAllMachinesWithMissingPatchesForAutoDeployAsync(_scanId, EventAggregator.CreateDefault(), CancellationToken.None).ConfigureAwait(false);
            Trace.Out().Information("machines with missing patches {0}.", machinesWithMissingPatches.Count);

            if (machinesWithMissingPatches.Count == 0)
            {
                Trace.Out().Information("Skipped -- No missing patches found found for deployment.");
                return;
            }

            Trace.Out().Verbose("Stage {0}, Execute {1}, {2}", _stageSpecification.StageType, _executionSpecification.ExecutionType, _deploymentTemplateId);
            await ConsoleTaskPatchDeployment.DeployMissingPatchesAsync(_scanId, (short)_deploymentTemplateId, _stageSpecification, _executionSpecification, eventAggregator: null, cancellationToken: cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Parses the caller's id text; ArgumentNullException, FormatException or OverflowException
        /// is logged and yields Guid.Empty. For example, "not-a-guid" raises FormatException, and
        /// the scan is then enqueued under Guid.Empty.
        /// </summary>
        private Guid CreateScanGuidFromUserInput()
        {
            var generatedScanGuid = Guid.Empty;
            try
            {
                generatedScanGuid = new Guid(_scanIdOverride);
            }
            catch (ArgumentNullException ex)
            {
                Trace.Out().Error(ex, "Invalid scanId passed in from the user.");
            }
            catch (FormatException ex)
            {
                Trace.Out().Error(ex, "Invalid scanId passed in from the user.");
            }
            catch (OverflowException ex)
            {
                Trace.Out().Error(ex, "Invalid scanId passed in from the user.");
            }

            return generatedScanGuid;
        }

        private async Task SendEmailAsync(CancellationToken cancellationToken)
        {
            // Only ConsoleClientException is caught and logged, so a mail failure does not stop
            // the run; other exceptions propagate.
            try
            {
                await EmailManager.SendScanResultsEmailAsync(_scanId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (ConsoleClientException ex)
            {
                Trace.Out().Error(ex);
            }
        }

        private async Task<CommandExecutionState> StartPatchScanAsync(PatchScanTemplate scanTemplate, CancellationToken cancellationToken)
        {
            var machines = await ResolvableEntitiesAdapter.ConvertAsync(_targetMachines, cancellationToken).ConfigureAwait(false);
            // Checked after the machines are converted and before the command is built, so a
            // cancelled run never reaches the orchestrator.
            cancellationToken.ThrowIfCancellationRequested();

            // License limits are read at this moment and passed into the command, so the scan runs
            // under the licensing state current at start.
            var scannerLicenseInfo = new PatchScannerLicenseInfo(Licensing.IsContentSubscriptionExpired, Licensing.ScanMaximumHosts, Licensing.MaxServers);
            var command = await PatchScanCommandAdapter.CreateCommandAsync(TracingLevelController.DiagnosticScansEnabled, machines, _scanName, SourceType.TaskScheculer, scanTemplate, UserRegistryConfigurationSettings.UseGlobalExclusion, UserRegistryConfigurationSettings.UseReplacementPatches, scannerLicenseInfo, cancellationToken).ConfigureAwait(false);

            // The scan id is chosen only after the command is built; the import wait, the
            // deployment lookup and the email all use this id.
            _scanId = string.IsNullOrEmpty(_scanIdOverride) ? Guid.NewGuid() : CreateScanGuidFromUserInput();
            return await Orchestrator.EnqueueCommandAsync(_scanId, AgentEngineId.WindowsPatchEngine, command, cancellationToken).ConfigureAwait(false);
        }

        private async Task WaitForScanResultsToImportAsync(CancellationToken cancellationToken)
        {
            Trace.Out().Verbose("Waiting for scan complete event.");
            // The limit is configured in minutes; for example, a property value of 30 gives a
            // 30-minute TimeSpan, passed ahead of the separate five-second span.
            var timeout = TimeSpan.FromMinutes(PropertiesController.PatchScanResultsImportTimeoutMinutes);
            // This wait uses the caller's token; a false result is only logged as a timeout, so
            // deployment and email still follow.
            if (await ScanItemsController.WaitForScanToCompleteAsync(_scanId, timeout, TimeSpan.FromSeconds(5), resolverProgress: null, cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
            {
                Trace.Out().Verbose("Received scan complete event.");
            }
            else
            {
                Trace.Out().Warning("Timed out waiting for scan completion event.");
            }
        }
    }
}
