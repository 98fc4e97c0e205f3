/*
 * Runs a power status scan as a work item against the given target machines, using the given
 * options, credentials and name. RunAsync takes the scan id from the state bag and resolves the
 * targets into a discovery result. It then submits any container resolution results as scan
 * errors, queues a power status command, and waits for results while holding the queued handle.
 * The discovery result is kept in a field because QueueScanAsync builds the command options from
 * it after FlattenMachinesAsync sets it. An OperationCanceledException anywhere in this sequence
 * marks the work item canceled and returns Canceled.
 */
namespace MELRERO.UI.Controllers.Tasks
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using BusinessObjects.Configuration;
    using BusinessObjects.MachineResolver;
    using BusinessObjects.Scans;
    using Configuration;
    using Console.Client.Engines;
    using Console.Client.Results;
    using Core;
    using Data.Services.Credentials;
    using Engines;
    using Engines.ResultEntities;
    using Engines.Policy;
    using Properties;
    using Scans;
    using Telemetry.Protect;

    /// <summary>
    /// Runs power scans for the Operations Console.
    /// </summary>
    public sealed class WorkItemScanPowerStatus : WorkItem
    {
        private readonly EnvelopedCmsUserCredential _defaultCredentials;
        private readonly string _scanName;
        private readonly ScanOptions _scanOptions;
        private readonly TargetMachines _targetMachines;

        /// <summary>
        /// Set by FlattenMachinesAsync and read by QueueScanAsync. It stays null if the token was
        /// already canceled when flattening began.
        /// </summary>
        private DiscoveryFilterResult _discoveryFilterResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkItemScanPowerStatus" /> class.
        /// </summary>
        /// <param name="targetMachines">
        /// The machines to be targeted.
        /// </param>
        /// <param name="scanOptions">
        /// The scan options.
        /// </param>
        /// <param name="defaultCredentials">
        /// The default credentials to use when working with targets.
        /// </param>
        /// <param name="scanName">
        /// Name of the scan.
        /// </param>
        public WorkItemScanPowerStatus(
            TargetMachines targetMachines,
            ScanOptions scanOptions,
            EnvelopedCmsUserCredential defaultCredentials,
            string scanName)
            : base("workItem.scan.powerStatus")
        {
            _targetMachines = targetMachines;
            _scanOptions = scanOptions;
            _defaultCredentials = defaultCredentials;
            _scanName = scanName;
        }

        /// <inheritdoc />
        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            Register(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            using (Trace.Out().Operation())
            {
                try
                {
                    Guid scanId = state.SelectValue(ControllerId, Guid.Empty);
                    SetOperationId(state, scanId);

                    // Flattening must finish first, because the queued command is built from the
                    // discovery result it stores.
                    await FlattenMachinesAsync(scanId, cancellationToken)
                        .ConfigureAwait(false);
                    using (await QueueScanAsync(scanId, cancellationToken)
                               .ConfigureAwait(false))
                    {
                        await WaitForScanToCompleteAsync(scanId, cancellationToken)
                            .ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException)
                {
                    Trace.Out().Verbose("Canceled");
                    Cancel();
                    return Result = ActionResult.Canceled;
                }
            }

            return Result = ActionResult.Completed;
        }

        private async Task FlattenMachinesAsync(Guid scanId, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return;
            }

            _discoveryFilterResult = await ResolvableEntitiesAdapter.ConvertAsync(_targetMachines, _defaultCredentials, cancellationToken)
                .ConfigureAwait(false);

            // With no container resolution results there are no errors to submit, so the step ends
            // right after resolution.
            if (_discoveryFilterResult.ContainerResolutionResults.Count == 0)
            {
                return;
            }

            // A token canceled during resolution marks the work item canceled and skips error
            // submission, returning without throwing.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return;
            }

            await SubmitResolutionErrorsAsync(scanId, _discoveryFilterResult, cancellationToken)
                .ConfigureAwait(false);
        }

        private async Task<CommandExecutionState> QueueScanAsync(Guid scanId, CancellationToken cancellationToken)
        {
            var commandOptions = await CommonScanOptionsAdapter.CreateCommonOptionsAsync(
                    _scanName,
                    SourceType.Client,
                    _discoveryFilterResult,
                    _scanOptions.UseGlobalExclusion,
                    cancellationToken)
                .ConfigureAwait(false);

            return await OrchestratorController.EnqueueCommandAsync(scanId, AgentEngineId.PowerStatusEngine, commandOptions, cancellationToken)
                .ConfigureAwait(false);
        }

        private Task SubmitResolutionErrorsAsync(
            Guid scanId,
            DiscoveryFilterResult result,
            CancellationToken cancellationToken)
        {
            // Errors go to a local result sink, tagged as ScanError for the power status engine
            // with the scan name, scan id and product version.
            var containerResolutionResultClient = new ContainerResolutionResultClient(ResultSink.CreateLocal());

            return containerResolutionResultClient.SubmitAsync(
                _scanName,
                scanId,
                ResultType.ScanError,
                AgentEngineId.PowerStatusEngine,
                STEnvironment.ProductVersion,
                result.ContainerResolutionResults,
                cancellationToken);
        }

        private async Task WaitForScanToCompleteAsync(Guid scanId, CancellationToken cancellationToken)
        {
            if (Canceled)
            {
                return;
            }

            // Waits on the scan id with a twenty-second TimeSpan and no progress reporter. A false
            // result is logged as a timeout and sent as telemetry, and the work item still
            // completes.
            if (await ScanItemsController.WaitForScanToCompleteAsync(scanId, TimeSpan.FromSeconds(20), null, cancellationToken)
                    .ConfigureAwait(false))
            {
                Trace.Out().Verbose("Scan import complete");
            }
            else
            {
                EventAggregator?.Publish(new TelemetryMessage(TelemetryCategory.ScanCompleted, "scan.powerStatus"));
                Trace.Out().Warning("Timed out waiting for scan completion event.");
            }
        }
    }
}
