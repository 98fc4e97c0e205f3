/*
 * Runs an agentless asset scan as a work item and then emails its results. RunAsync returns
 * Canceled for an already canceled token, keeps the state bag and resolver reporter in fields, and
 * then awaits RunInternalAsync and SendEmailAsync in that order. RunInternalAsync resolves the
 * target machines, takes the scan id from the state bag, queues an asset scan command with the
 * orchestrator and waits for completion while the queued command's handle is held.
 * ScanInstructionsComplete can replace the scan id later, using the stored state bag.
 */
namespace MELRERO.UI.Controllers.Tasks
{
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
    using Data.Protect.Scans;
    using Engines;
    using Engines.Client;
    using Engines.ResultEntities;
    using Engines.MachineResolver;
    using Engines.Policy;
    using Licensing.Protect;
    using Properties;
    using Scheduling;
    using Scans;
    using Telemetry.Protect;
    using Trace = MELRERO.UI.Controllers.Trace;

    /// <summary>
    /// Runs asset scans for the Operations Console.
    /// </summary>
    public sealed class WorkItemScanAssets : WorkItem
    {
        private readonly AgentlessOperation _scan;

        /// <summary>
        /// Empty until RunInternalAsync reads the controller id from the state bag. SendEmailAsync
        /// uses whatever value this holds at the end.
        /// </summary>
        private Guid _scanId = Guid.Empty;
        private IProgress<ResolverProgress> _resolverProgress;
        /// <summary>
        /// Stored so that ScanInstructionsComplete, which receives no state, can update the
        /// operation id. It is null until RunAsync has passed its cancellation check.
        /// </summary>
        private PropertyBag _state;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkItemScanAssets" /> class.
        /// </summary>
        /// <param name="newScan">The new scan.</param>
        public WorkItemScanAssets(AgentlessOperation newScan)
            : base("workItem.scan.asset")
        {
            _scan = newScan;
        }

        /// <summary> Called when scan instructions are complete </summary>
        /// <param name="scanUid">The scan UID.</param>
        public void ScanInstructionsComplete(Guid scanUid)
        {
            _scanId = scanUid;
            SetOperationId(_state, scanUid);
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

            // These fields are set only after the cancellation check, so a canceled run leaves
            // them unset.
            _state = state;
            _resolverProgress = WorkItem.SelectResolverReporter(state);

            await RunInternalAsync(state, cancellationToken)
                .ConfigureAwait(false);
            await SendEmailAsync(cancellationToken)
                .ConfigureAwait(false);

            return Result = ActionResult.Completed;
        }

        private async Task RunInternalAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            TargetMachines targets = _scan.TargetMachines;
            var selectedMachineGroupIds = _scan.SelectMachineGroupIds();

            // Machine groups selected on the operation take precedence over its own target machine
            // list.
            if (selectedMachineGroupIds.Count > 0)
            {
                targets = new TargetMachines(selectedMachineGroupIds);
            }

            DiscoveryFilterResult machinesToScan = await ResolvableEntitiesAdapter.ConvertAsync(targets, cancellationToken)
                .ConfigureAwait(false);

            // Cancellation is checked again after resolution, so a canceled run throws before a
            // command is built or queued.
            cancellationToken.ThrowIfCancellationRequested();

            _scanId = state.SelectValue(ControllerId, Guid.Empty);
            SetOperationId(state, _scanId);

            try
            {
                AssetScanCommand assetScanCommand = await AssetScanCommandAdapter.CreateAssetScanCommandAsync(
                        _scan.Name, SourceType.Client, machinesToScan, _scan.Operation.Id, UserRegistryConfigurationSettings.UseGlobalExclusion, cancellationToken)
                    .ConfigureAwait(false);

                using (await OrchestratorController.EnqueueCommandAsync(_scanId, AgentEngineId.AssetEngine, assetScanCommand, cancellationToken)
                           .ConfigureAwait(false))
                {
                    await WaitForScanToCompleteAsync(cancellationToken)
                        .ConfigureAwait(false);
                }
            }
            catch (TemplateMissingException ex)
            {
                // A missing template is rethrown as a UserViewableException that carries only the
                // original message.
                throw new UserViewableException(ex.Message);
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
                // Email failures of this type are logged and published but do not change the
                // Completed result.
                RecoverableExceptionChecker.PublishError(ex, EventAggregator);
            }
        }

        private async Task WaitForScanToCompleteAsync(CancellationToken cancellationToken)
        {
            if (Canceled)
            {
                return;
            }

            // Waits on the scan id with a five-second TimeSpan argument and the resolver reporter.
            // A false result is treated as a timeout and sent as telemetry rather than failing the
            // work item.
            if (await ScanItemsController
                    .WaitForScanToCompleteAsync(_scanId, TimeSpan.FromSeconds(5), _resolverProgress, cancellationToken)
                    .ConfigureAwait(false))
            {
                Trace.Out().Verbose("Scan import complete");
            }
            else
            {
                EventAggregator?.Publish(new TelemetryMessage(TelemetryCategory.ScanCompleted, "scan.asset"));
                Trace.Out().Warning("Timed out waiting for scan completion event.");
            }
        }
    }
}
