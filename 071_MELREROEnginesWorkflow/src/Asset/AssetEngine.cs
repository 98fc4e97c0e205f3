/*
 * Parses a serialized asset scan command and runs it through the resolving engine base: container
 * errors are submitted first, then the machine groups are resolved, and every machine the base
 * hands to a Resolved overload becomes an error batch with a not-supported code. Each batch
 * submission is started without waiting and kept in a list; RunAsync waits for all of them before
 * submitting completion, so completion never goes out ahead of a machine's result. One engine
 * instance serves one scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Engines.Client;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.Policy;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Asset;
using MELRERO.Engines.Serialization;

namespace MELRERO.Engines.Workflow.Asset
{
    /// <summary>
    /// Runs an asset scan: reports the container errors, resolves the machines, reports each one
    /// and then the scan's completion. The scan of a machine itself is a plain stand-in: the native
    /// asset scanner is not part of this build, so each resolved machine gets an error result.
    /// </summary>
    public sealed class AssetEngine : ResolvingEngine<AssetResultDto>
    {
        /// <summary>
        /// The unchecked cast lets this value, which is above int.MaxValue, wrap to a negative int.
        /// </summary>
        private const int ErrorNotSupported = unchecked((int)0x80070032);
        private const string ScannerMissing = "The asset scanner is not part of this build.";

        private readonly AssetScanCommand _command;
        /// <summary>
        /// Only Submit adds to this list; RunAsync awaits it as a whole.
        /// </summary>
        private readonly List<Task> _submissions = new List<Task>();

        /// <summary>
        /// Reached only through the static RunAsync, which parses the command first.
        /// </summary>
        private AssetEngine(AssetScanCommand command, Guid scanId)
            : base(new ScanResultParameters(AgentEngineId.AssetEngine, ResultType.Asset, command.CommonScanOptions, scanId, command.TemplateId))
        {
            _command = command;
        }

        public static Task RunAsync(byte[] serializedCommand, Guid scanId, CancellationToken cancellationToken)
        {
            Argument.NotNull(serializedCommand, nameof(serializedCommand));

            var command = CommandSerializer.ParseMessage<AssetScanCommand>(serializedCommand);
            return new AssetEngine(command, scanId).RunAsync(cancellationToken);
        }

        protected override void Resolved(RealMachine realMachine, CancellationToken cancellationToken) =>
            Submit(MachineResultAdapter<AssetResultDto>.CreateErrorBatch(ResultParameters, realMachine, ErrorNotSupported, ScannerMissing), cancellationToken);

        protected override void Resolved(VMwareWorkstationMachine workstationMachine, CancellationToken cancellationToken) =>
            Submit(MachineResultAdapter<AssetResultDto>.CreateErrorBatch(ResultParameters, workstationMachine, ErrorNotSupported, ScannerMissing), cancellationToken);

        /// <summary>
        /// A hosted machine's batch also names the real machine that hosts it.
        /// </summary>
        protected override void Resolved(VMwareHostedMachine hostedMachine, CancellationToken cancellationToken) =>
            Submit(MachineResultAdapter<AssetResultDto>.CreateErrorBatch(ResultParameters, hostedMachine, hostedMachine.RealMachine, ErrorNotSupported, ScannerMissing), cancellationToken);

        /// <summary>
        /// The task is not awaited here, so a failed submission surfaces only at Task.WhenAll in
        /// RunAsync.
        /// </summary>
        private void Submit(ResultBatch<AssetResultDto> batch, CancellationToken cancellationToken) =>
            _submissions.Add(ResultSinkClient.SubmitBatchAsync(ResultParameters.ResultType, batch, cancellationToken));

        private async Task RunAsync(CancellationToken cancellationToken)
        {
            CommonScanOptions options = _command.CommonScanOptions;
            await SubmitContainerErrorsAsync(options.ContainerResults, cancellationToken).ConfigureAwait(false);
            // The base calls the Resolved overloads back during this await, which fills
            // _submissions.
            await ResolveAsync(options.MachineGroups.Select(group => group.ToResolvableMachineGroup()).ToArray(), options.UseGlobalExclusion,
                options.ConnectionTimeout, options.NixConnectionTimeout, cancellationToken).ConfigureAwait(false);
            // If any submission faults, this throws and completion is never submitted.
            await Task.WhenAll(_submissions).ConfigureAwait(false);
            await SubmitCompletionAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
