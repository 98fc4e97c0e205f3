/*
 * Base for engines that run the machine resolver and stream its findings to the result sink.
 * ResolveAsync creates a Resolver, and EnumerateResolverResultsAsync walks its results in order.
 * Container results are submitted straight to the resolution-error stream. Machine results go to
 * ResolvedAsync, which either submits an error batch or hands the machine to one of the
 * overridable Resolved hooks. Running counts are sent at set points, and a completion batch with
 * the totals closes the run. The counters are shared by all these steps and never reset, so they
 * accumulate across calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.MachineResolver;

using MELRERO.Console.Client.Results;
using MELRERO.Core;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.ResultEntities;
using MELRERO.Virtual.Vim;

namespace MELRERO.Engines.Workflow
{
    public abstract class ResolvingEngine<TMachineResult>
        where TMachineResult: MachineResult, new()
    {
        private readonly ScanResultParameters _scanResultParameters;

        /// <summary>
        /// Counts container results, both those met during enumeration and those submitted through
        /// SubmitContainerErrorsAsync. It is sent as the expected resolution-result count at
        /// completion.
        /// </summary>
        private int _containerResolutionResults;
        /// <summary>
        /// Counts machine results that ended in an error batch. It is used only to derive the
        /// success figure in the trace summary.
        /// </summary>
        private int _failedResolutions;
        /// <summary>
        /// Counts every non-container result. It is incremented before the result is handled, so
        /// failed resolutions are included.
        /// </summary>
        private int _totalResolutions;

        protected ResolvingEngine(ScanResultParameters scanResultParameters)
        {
            _scanResultParameters = scanResultParameters;
        }

        protected ScanResultParameters ResultParameters => _scanResultParameters;

        /// <summary>
        /// The using block disposes the Resolver when enumeration finishes or throws, including
        /// when it is cancelled.
        /// </summary>
        protected async Task ResolveAsync(IReadOnlyCollection<ResolvableMachineGroup> resolvableMachineGroups, bool useGlobalExclusion, TimeSpan connectionTimeout, TimeSpan nixConnectionTimeout, CancellationToken cancellationToken)
        {
            Argument.NotNull(resolvableMachineGroups, nameof(resolvableMachineGroups));

            using (Resolver resolver = new Resolver(resolvableMachineGroups, useGlobalExclusion, connectionTimeout, nixConnectionTimeout))
            {
                await EnumerateResolverResultsAsync(resolver, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// These hooks receive machines that resolved without error; the base versions do nothing.
        /// ResolvedAsync picks the overload by result kind, so a derived engine overrides only the
        /// kinds it handles.
        /// </summary>
        protected virtual void Resolved(RealMachine realMachine, CancellationToken cancellationToken)
        {
        }

        protected virtual void Resolved(VMwareWorkstationMachine workstationMachine, CancellationToken cancellationToken)
        {
        }

        protected virtual void Resolved(VMwareHostedMachine hostedMachine, CancellationToken cancellationToken)
        {
        }

        /// <summary>
        /// Workstation and server results are tested before the general case, and each of those
        /// branches returns. A VMware result therefore never falls through to the plain-machine
        /// handling below.
        /// </summary>
        protected virtual async Task ResolvedAsync(MachineResolutionResult machineResolutionResult, CancellationToken cancellationToken)
        {
            Argument.NotNull(machineResolutionResult, nameof(machineResolutionResult));

            VMwareWorkstationResolutionResult workstationResult = machineResolutionResult as VMwareWorkstationResolutionResult;
            if (workstationResult != null)
            {
                if (workstationResult.Error != null)
                {
                    _failedResolutions++;
                    ResultBatch<TMachineResult> errors = MachineResultAdapter<TMachineResult>.CreateErrorBatch(
                        _scanResultParameters,
                        workstationResult.WorkstationMachine, 
                        ResolutionResultToError(workstationResult), 
                        ResolutionResultToErrorMessage(workstationResult));
                    await ResultSinkClient.SubmitBatchAsync(_scanResultParameters.ResultType, errors, cancellationToken)
                        .ConfigureAwait(false);
                    return;
                }

                Resolved(workstationResult.WorkstationMachine, cancellationToken);
                return;
            }

            VMwareServerResolutionResult serverResult = machineResolutionResult as VMwareServerResolutionResult;
            if (serverResult != null)
            {
                // A server result fails if the hosted machine itself could not be resolved, or if
                // the machine is powered on and its real machine could not be reached. A
                // powered-off machine with a real-machine error still goes to the Resolved hook.
                if (serverResult.HostedMachineError != null || 
                    (serverResult.HostedMachine.PowerState == VMPowerState.PoweredOn && serverResult.HostedMachine.RealMachineError != null))
                {
                    _failedResolutions++;
                    ResultBatch<TMachineResult> errors = MachineResultAdapter<TMachineResult>.CreateErrorBatch(
                        _scanResultParameters,
                        serverResult.HostedMachine, 
                        serverResult.Machine,
                        ResolutionResultToError(serverResult),
                        ResolutionResultToErrorMessage(serverResult));

                    await ResultSinkClient.SubmitBatchAsync(_scanResultParameters.ResultType, errors, cancellationToken)
                        .ConfigureAwait(false);

                    return;
                }

                Resolved(serverResult.HostedMachine, cancellationToken);
                return;
            }

            // For a plain machine, the error batch is submitted with CancellationToken.None, so
            // cancelling the token does not stop this submission, unlike in the VMware branches
            // above.
            if (machineResolutionResult.Error != null)
            {
                _failedResolutions++;
                ResultBatch<TMachineResult> errors = MachineResultAdapter<TMachineResult>.CreateErrorBatch(_scanResultParameters, machineResolutionResult.Machine, ResolutionResultToError(machineResolutionResult), ResolutionResultToErrorMessage(machineResolutionResult));
                await ResultSinkClient.SubmitBatchAsync(_scanResultParameters.ResultType, errors, CancellationToken.None)
                    .ConfigureAwait(false);
            }
            else
            {
                Resolved(machineResolutionResult.Machine, cancellationToken);
            }
        }

        /// <summary>
        /// Sends the totals so the receiver knows how many results to expect for this scan. For
        /// example, 120 machine results and 3 container results give ExpectedResultCount 120 and
        /// ExpectedResolutionResultCount 3.
        /// </summary>
        protected Task SubmitCompletionAsync(CancellationToken cancellationToken)
        {
            ResultBatch<TMachineResult> resultBatch = ResultAdapter<TMachineResult>
                .CreateBatch(ResultParameters, _totalResolutions, _containerResolutionResults);

            return ResultSinkClient.SubmitBatchAsync(ResultParameters.ResultType, resultBatch, cancellationToken);
        }
        
        /// <summary>
        /// An empty list submits nothing and leaves the counter unchanged. Otherwise, all items go
        /// in one batch and the container count grows by the list size, so the completion batch
        /// includes them.
        /// </summary>
        protected async Task SubmitContainerErrorsAsync(IReadOnlyList<ResolutionResultDto> containerResults, CancellationToken cancellationToken)
        {
            Argument.NotNull(containerResults, nameof(containerResults));

            if (containerResults.Any())
            {
                _containerResolutionResults += containerResults.Count;

                ResultBatch<ResolutionResultDto> resultBatch = ResultAdapter<ResolutionResultDto>.CreateBatch(_scanResultParameters, containerResults);

                await ResultSinkClient.SubmitBatchAsync(ResultType.ActiveResolutionErrors, resultBatch, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        private async Task EnumerateResolverResultsAsync(Resolver resolver, CancellationToken cancellationToken)
        {
            // Results are handled one at a time: each submission is awaited before the next result
            // is pulled from the resolver.
            foreach (ResolutionResult resolutionResult in resolver.Resolve(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // Container results do not count toward the machine total, and ResolvedAsync never
                // sees them.
                ContainerResolutionResult containerResult = resolutionResult as ContainerResolutionResult;
                if (containerResult != null)
                {
                    _containerResolutionResults++;

                    ResultBatch<ResolutionResultDto> containerErrors = ContainerResultAdapter.CreateBatch(_scanResultParameters, containerResult);

                    await ResultSinkClient.SubmitBatchAsync(ResultType.ActiveResolutionErrors, containerErrors, cancellationToken)
                        .ConfigureAwait(false);

                    continue;
                }

                // Submits the running resolution count for the 1st, 5th, 10th, 25th and every 50th result.
                if (ShouldSubmitResolutionCount(++_totalResolutions))
                {
                    // The progress batch carries only the running machine count, with null for the
                    // container count. It is sent with CancellationToken.None, so cancellation
                    // does not cut it short.
                    ResultBatch<TMachineResult> resolutionCount = ResultAdapter<TMachineResult>.CreateBatch(ResultParameters, _totalResolutions, null);

                    await ResultSinkClient.SubmitBatchAsync(ResultParameters.ResultType, resolutionCount, CancellationToken.None)
                        .ConfigureAwait(false);
                }

                // The total was already incremented above, so a result that then fails in
                // ResolvedAsync still counts in the total.
                await ResolvedAsync(resolutionResult as MachineResolutionResult, cancellationToken)
                    .ConfigureAwait(false);
            }

            // Successful is derived as total minus failed; for example, 100 results with 7
            // failures log 93 successful.
            Trace.Out().Information("Scan id = {0}, Successful = {1}, Failed = {2} Duplicates = {3}, Filtered = {4}, Excluded = {5}", _scanResultParameters.ScanUid, _totalResolutions - _failedResolutions, _failedResolutions, resolver.Duplicates, resolver.Filtered, resolver.Excluded);

            // The completion batch is sent only when the loop runs to its end. Cancellation throws
            // inside the loop, so a cancelled run submits no completion batch.
            await SubmitCompletionAsync(cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// VMware resolution failures always map to 830. Other resolution exceptions keep their
        /// code only if it is one of the listed codes. Any other code, or an error that is not a
        /// resolution exception, becomes NetworkProblem.
        /// </summary>
        private static int ResolutionResultToError(ResolutionResult result)
        {
            ResolutionException resolutionException = result.Error as ResolutionException;
            if (resolutionException is VMwareResolutionException)
            {
                return 830;
            }

            if (resolutionException != null)
            {
                switch (resolutionException.ErrorCode)
                {
                    case ResolutionErrorCode.Filtered:
                    case ResolutionErrorCode.Excluded:
                    case ResolutionErrorCode.LogOnFailure:
                    case ResolutionErrorCode.NetworkProblem:
                    case ResolutionErrorCode.SystemNotFound:
                    case ResolutionErrorCode.ConnectionRefused:
                    case ResolutionErrorCode.MachineMismatch:
                    case ResolutionErrorCode.UnableToConnect:
                        return resolutionException.ErrorCode;
                }
            }

            return ResolutionErrorCode.NetworkProblem;
        }

        /// <summary>
        /// Resolution exceptions supply localized text; any other error uses its plain Message.
        /// </summary>
        private static string ResolutionResultToErrorMessage(ResolutionResult result)
        {
            ResolutionException resolutionException = result.Error as ResolutionException;
            return resolutionException == null ? result.Error.Message : resolutionException.ToLocalizedMessage();
        }

        /// <summary>
        /// The caller increments the counter before calling, so the first value passed is 1, and
        /// the modulo check never sees 0 from that path.
        /// </summary>
        private static bool ShouldSubmitResolutionCount(int count)
        {
            switch (count)
            {
                case 1:
                case 5:
                case 10:
                case 25:
                    return true;
            }

            return count % 50 == 0;
        }
    }
}
