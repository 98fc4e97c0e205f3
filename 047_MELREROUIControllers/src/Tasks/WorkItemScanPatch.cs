/*
 * Runs an agentless Windows patch scan as a work item. RunAsync returns Canceled for an already
 * canceled token and otherwise runs RunInternalAsync inside a trace operation. RunInternalAsync
 * takes the template and targets from a favorite when one is set, loads the template, resolves
 * machines, builds a licensed patch scan command, queues it under the scan id from the state bag,
 * and waits for results while the queued handle is held. The wait ends by publishing a completion
 * or timeout message and then emailing the results.
 */
namespace MELRERO.UI.Controllers.Tasks
{
    using MELRERO.UI.Controllers.Scheduling;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using BusinessObjects;
    using BusinessObjects.Configuration;
    using BusinessObjects.MachineResolver;
    using BusinessObjects.Scans;
    using Configuration;
    using Console.Client;
    using Console.Client.Messaging;
    using Core;
    using Data;
    using Data.Protect.Favorites;
    using Data.Protect.Scans;
    using Engines.Client;
    using Engines.Client.Patch;
    using Engines.Policy;
    using Engines;
    using Engines.MachineResolver;
    using Licensing.Protect;
    using Properties;
    using Scans;
    using Telemetry.Protect;
    using Trace = MELRERO.UI.Controllers.Trace;

    /// <summary>
    /// Runs patch scans for the Operations Console.
    /// </summary>
    public sealed class WorkItemScanPatch : WorkItem
    {
        private readonly AgentlessOperation _scanner;

        private IProgress<ResolverProgress> _resolverProgress;
        /// <summary>
        /// Assigned from the state bag just before queuing. The completion message and the result
        /// email both use it.
        /// </summary>
        private Guid _scanId;

        internal WorkItemScanPatch(AgentlessOperation newScan)
            : base("workItem.scan.patch")
        {
            _scanner = newScan;
        }

        /// <inheritdoc/>
        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            Register(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            _resolverProgress = WorkItem.SelectResolverReporter(state);

            using (Trace.Out().Operation())
            {
                await RunInternalAsync(state, cancellationToken)
                    .ConfigureAwait(false);
            }

            return Result = ActionResult.Completed;
        }

        private async Task RunInternalAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            TargetMachines targetMachines = _scanner.TargetMachines;
            int scanTemplateId = _scanner.Operation.Id;

            // A favorite overrides both the operation's template id and its target machines with
            // the values stored for that favorite.
            if (_scanner.Favorite != null)
            {
                var favoriteRepository = RepositoryFactory.Current.CreateInstance<IFavoriteRepository>();
                scanTemplateId = await favoriteRepository.FindScanTemplateIdAsync(_scanner.Favorite.Id, cancellationToken)
                    .ConfigureAwait(false);
                var machineGroupIds = await favoriteRepository.FindMachineGroupIdsAsync(_scanner.Favorite.Id, cancellationToken)
                    .ConfigureAwait(false);
                targetMachines = new TargetMachines(machineGroupIds);
            }

            IPatchScanTemplateRepository scanTemplateRepository = RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>();
            PatchScanTemplate template = await scanTemplateRepository.FindAsync(scanTemplateId, cancellationToken)
                .ConfigureAwait(false);

            // A template id with no stored template stops the scan with a user-viewable message,
            // before any machine is resolved.
            if (template == null)
            {
                throw new UserViewableException(Resources.TemplateDoesntExist);
            }

            DiscoveryFilterResult machinesToScan = await ResolvableEntitiesAdapter.ConvertAsync(targetMachines, cancellationToken)
                .ConfigureAwait(false);

            // Cancellation is checked after machine resolution and again after the command is
            // built, so a canceled run throws before anything is queued.
            cancellationToken.ThrowIfCancellationRequested();

            // The content subscription state, host maximum and server maximum from licensing are
            // passed into the command.
            var licenseInfo = new PatchScannerLicenseInfo(
                Licensing.IsContentSubscriptionExpired,
                Licensing.ScanMaximumHosts,
                Licensing.MaxServers);

            PatchScanCommand patchScanCommand = await PatchScanCommandAdapter.CreateCommandAsync(
                    TracingLevelController.DiagnosticScansEnabled,
                    machinesToScan,
                    _scanner.Name,
                    SourceType.Client,
                    template,
                    UserRegistryConfigurationSettings.UseGlobalExclusion,
                    UserRegistryConfigurationSettings.UseReplacementPatches,
                    licenseInfo,
                    cancellationToken)
                .ConfigureAwait(false);

            cancellationToken.ThrowIfCancellationRequested();

            _scanId = state.SelectValue(ControllerId, Guid.Empty);
            SetOperationId(state, _scanId);

            using (await OrchestratorController.EnqueueCommandAsync(_scanId, AgentEngineId.WindowsPatchEngine, patchScanCommand, cancellationToken)
                       .ConfigureAwait(false))
            {
                // Reports progress at zero before waiting. The null-conditional skips this when no
                // resolver reporter was selected from the state.
                _resolverProgress?.Report(new ResolverProgress(0, false));

                await WaitForScanToCompleteAsync(_resolverProgress, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        private async Task SendEmailAsync(CancellationToken cancellationToken)
        {
            try
            {
                await EmailManager.SendScanResultsEmailAsync(_scanId, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (ConsoleClientException ex)
            {
                Trace.Out().Error(ex);
                RecoverableExceptionChecker.PublishError(ex, EventAggregator);
            }
        }

        private async Task WaitForScanToCompleteAsync(
            IProgress<ResolverProgress> resolverProgress,
            CancellationToken cancellationToken)
        {
            // A work item that is already canceled returns here, skipping both the completion
            // message and the result email.
            if (Canceled)
            {
                return;
            }

            // The wait uses a timeout in minutes from the properties controller plus a five-second
            // TimeSpan. A false result is treated as a timeout and only publishes telemetry and a
            // warning.
            if (await ScanItemsController
                    .WaitForScanToCompleteAsync(
                        _scanId,
                        TimeSpan.FromMinutes(PropertiesController.PatchScanResultsImportTimeoutMinutes),
                        TimeSpan.FromSeconds(5),
                        resolverProgress,
                        cancellationToken)
                    .ConfigureAwait(false))
            {
                Trace.Out().Verbose("Scan import complete");
                // Subscribers receive the scan id and the local completion time.
                EventAggregator?.Publish(new PatchScanCompletedMessage(_scanId, DateTime.Now));
            }
            else
            {
                EventAggregator?.Publish(new TelemetryMessage(TelemetryCategory.ScanCompleted, "scan.patch"));
                Trace.Out().Warning("Timed out waiting for scan completion event.");
            }

            // The email is sent after either outcome. A ConsoleClientException from it is logged
            // and published rather than failing the scan.
            await SendEmailAsync(cancellationToken)
                .ConfigureAwait(false);
        }
    }
}
