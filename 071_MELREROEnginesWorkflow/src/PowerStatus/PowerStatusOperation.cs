/*
 * Scans machine groups for power status and streams the results to the result sink in batches.
 * RunAsync deserializes the scan options, turns the groups into resolvable groups and lets the
 * ResolvingEngine base resolve them. Each resolution result passed to ResolvedAsync is buffered
 * with a UTC timestamp. Whenever 50 results are buffered, they are mapped by
 * PowerStatusResultAdapter, submitted and cleared. After resolution ends, any leftover results are
 * sent in one last batch, unless cancellation was requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using MELRERO.Core;
using MELRERO.Engines.Client;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.Policy;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Power;
using MELRERO.Engines.Serialization;
using MELRERO.Services.Interfaces.Engines;
using MachineResolutionResult = MELRERO.Engines.MachineResolver.MachineResolutionResult;
using ResolvableMachineGroup = MELRERO.Engines.MachineResolver.ResolvableMachineGroup;

namespace MELRERO.Engines.Workflow.PowerStatus
{
    public sealed class PowerStatusOperation : ResolvingEngine<PowerStatusResultDto>
    {
        /// <summary>
        /// With 120 machines, two full batches of 50 go out during resolution and the last 20 go
        /// out after it.
        /// </summary>
        const int ResultBatchSize = 50;

        /// <summary>
        /// Shared buffer between ResolvedAsync and the final flush; it holds the results not yet
        /// submitted.
        /// </summary>
        private readonly List<PowerScanMachineResult> _results = new List<PowerScanMachineResult>();

        private PowerStatusOperation(CommonScanOptions command, Guid scanId)
            : base(new ScanResultParameters(AgentEngineId.PowerStatusEngine, ResultType.PowerStatus, command, scanId))
        { }

        public static Task RunAsync(byte[] serializedCommand, Guid scanId, CancellationToken cancellationToken)
        {
            Argument.NotNull(serializedCommand, "serializedCommand");

            var command = CommandSerializer.ParseMessage<CommonScanOptions>(serializedCommand);
            var engine = new PowerStatusOperation(command, scanId);
            return engine.RunAsync(command.MachineGroups.Select(group => group.ToResolvableMachineGroup()).ToArray(), command.UseGlobalExclusion, command.ConnectionTimeout, command.NixConnectionTimeout, cancellationToken);
        }

        protected override async Task ResolvedAsync([NotNull] MachineResolutionResult machineResolutionResult, CancellationToken cancellationToken)
        {
            _results.Add(new PowerScanMachineResult(machineResolutionResult, DateTime.UtcNow));

            // we want to submit results ASAP so users can see progress
            if (_results.Count == ResultBatchSize)
            {
                var resultBatch = PowerStatusResultAdapter.CreateBatch(ResultParameters, _results);
                await ResultSinkClient.SubmitBatchAsync(ResultType.PowerStatus, resultBatch, cancellationToken).ConfigureAwait(false);
                _results.Clear();
            }
        }

        private async Task RunAsync(IReadOnlyCollection<ResolvableMachineGroup> resolvableMachineGroups, bool useGlobalExclusion, TimeSpan connectionTimeout, TimeSpan nixConnectionTimeout, CancellationToken cancellationToken)
        {
            await ResolveAsync(resolvableMachineGroups, useGlobalExclusion, connectionTimeout, nixConnectionTimeout, cancellationToken).ConfigureAwait(false);

            // On cancellation this throws before the flush, so buffered results are never
            // submitted.
            cancellationToken.ThrowIfCancellationRequested();

            // submit the rest as a batch if there are any remaining.
            if (_results.Count > 0)
            {
                var resultBatch = PowerStatusResultAdapter.CreateBatch(ResultParameters, _results);
                // ResultParameters.ResultType is PowerStatus, set by the constructor, so both
                // submit paths use the same type.
                await ResultSinkClient.SubmitBatchAsync(ResultParameters.ResultType, resultBatch, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
