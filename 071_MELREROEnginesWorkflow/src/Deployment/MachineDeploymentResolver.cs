/*
 * Turns the results of resolving machine groups into the list of machines to deploy to, and
 * reports each failed machine to the deployment status tracker. ResolveAsync creates a Resolver
 * over the groups and walks its results in order, putting each one either into the instance's
 * result list or into an error report. Each error report is awaited before the next result is
 * read. ToTrackerStatus picks the tracker status for a report from the failure's exception type
 * and error code. The result list belongs to the instance and is never cleared, so each call
 * appends to it and returns that same list.
 */
namespace MELRERO.Engines.Workflow.Deployment
{
    using MELRERO.Core;
    using MELRERO.Deployment.Tracking;
    using MELRERO.Engines.MachineResolver;
    using MELRERO.Engines.MachineResolver.VMware;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Trace = MELRERO.Engines.Workflow.Trace;

    internal sealed class MachineDeploymentResolver
    {
        /// <summary>
        /// Deployment Guid sent with every machine error report.
        /// </summary>
        private readonly Guid _deployUdn;
        /// <summary>
        /// Successful results from every ResolveAsync call on this instance; the list itself, not a
        /// copy, is returned to callers.
        /// </summary>
        private readonly List<MachineResolutionResult> _results = new List<MachineResolutionResult>();

        #region ctors...

        internal MachineDeploymentResolver(Guid deploymentUid)
        {
            // Save the context.
            _deployUdn = deploymentUid;
        }

        #endregion

        #region methods...

        /// <summary>
        /// The using block disposes the resolver once enumeration ends, even if it throws; only the
        /// returned list outlives it.
        /// </summary>
        internal async Task<IReadOnlyList<MachineResolutionResult>> ResolveAsync(IReadOnlyCollection<ResolvableMachineGroup> resolvableMachineGroups, CancellationToken cancellationToken)
        {
            // Validate the arguments.
            Argument.NotNull(resolvableMachineGroups, nameof(resolvableMachineGroups));

            // Create the resolver.
            using (var resolver = new Resolver(resolvableMachineGroups))
            {
                // Enumerate over the results.
                await EnumerateResolverResultsAsync(resolver, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
            return _results;
        }

        private void AddResult(MachineResolutionResult result) => _results.Add(result);

        private async Task EnumerateResolverResultsAsync(Resolver resolver, CancellationToken cancellationToken)
        {
            // Use the resolver to create a list of machines and their success/failure.
            foreach (var machine in resolver.Resolve(cancellationToken))
            {
                // Type patterns are tried top to bottom, so the VMware cases have to stay above
                // the general MachineResolutionResult case. A result that matches no case is
                // skipped.
                switch (machine)
                {
                    // Container.
                    case ContainerResolutionResult _:
                        // Container results are only traced: they are neither added to the results
                        // nor reported as errors.
                        Trace.Out().Verbose("Container resolution result.");
                        break;

                    // VMware Workstation.
                    case VMwareWorkstationResolutionResult resolutionResult:
                        if (resolutionResult.Error == null)
                        {
                            // Add the successful virtual VMware Workstation resolution result.
                            AddResult(resolutionResult);
                        }
                        else
                        {
                            // Add errors as deployment errors.
                            await ReportMachineErrorAsync(resolutionResult, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                        }
                        break;

                    // VMware Server (ESX).
                    case VMwareServerResolutionResult resolutionResult:
                        // Success is judged by the hosted machine's real-machine error, not by the
                        // result's own Error. A duplicate real machine still counts as success:
                        // CodeRealMachineDuplicateFound is added, while for example
                        // CodeRealMachineMissing is reported.
                        if (resolutionResult.HostedMachine.RealMachineError == null ||
                            resolutionResult.HostedMachine.RealMachineError is VMwareResolutionException vmre && vmre.ErrorCode == VMwareResolutionException.CodeRealMachineDuplicateFound)
                        {
                            // Add the virtual VMware resolution result if there is no error or if the real machine is a duplicate to other virtual machines.
                            AddResult(resolutionResult);
                        }
                        else
                        {
                            // Add errors as deployment errors.
                            await ReportMachineErrorAsync(resolutionResult, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                        }
                        break;

                    // Software or Patch.
                    case MachineResolutionResult result:
                        // Succeeds only when Error is null; any error is reported instead of
                        // added.
                        if (result.Error == null)
                        {
                            // Add the successful machine resolution.
                            AddResult(result);
                        }
                        else
                        {
                            // Add errors as deployment errors.
                            await ReportMachineErrorAsync(result, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Traces the error, then returns the status-recording task without awaiting it, so the
        /// caller's await keeps the reports in sequence. The scan machine ID is read from the
        /// machine's extended properties, with 0 passed as the default argument.
        /// </summary>
        private Task ReportMachineErrorAsync(MachineResolutionResult result, CancellationToken cancellationToken)
        {
            Trace.Out().Error(result.Error);
            var scanMachineId = result.Machine.ExtendedProperties.SelectValue<Int32>("ScanMachineId", 0);
            return StatusRecorder.MachineStatusAsync(ToTrackerStatus(result), _deployUdn, scanMachineId, cancellationToken);
        }

        private static TrackerStatus ToTrackerStatus(ResolutionResult result)
        {
            // Any error that is not a ResolutionException, including a null Error, maps to the
            // local Windows credential error status, the same status that CodeMachineMissing gets.
            if (!(result.Error is ResolutionException re)) return TrackerStatus.DeployOpMachineStatusCredentialErrorLocalWin;

            switch (re)
            {
                // VMware exceptions are matched first, so their ErrorCode is compared only against
                // VMware codes, e.g. CodeInvalidVmList gives the container permission status.
                case VMwareResolutionException vmre:
                    switch (vmre.ErrorCode)
                    {
                        case VMwareResolutionException.CodeFolderExpansionError:
                            return TrackerStatus.DeployOpMachineStatusFolderError;
                        case VMwareResolutionException.CodeInvalidVmList:
                            return TrackerStatus.DeployOpMachineStatusContainerPermissionError;
                        case VMwareResolutionException.CodeGroupExpansionError:
                            return TrackerStatus.DeployOpMachineStatusGroupError;
                        case VMwareResolutionException.CodeRealMachineMissing:
                            return TrackerStatus.DeployOpMachineStatusCollisionError;
                        // Missing VM and missing guest OS get the plain failed status, the same as
                        // an unknown VMware code.
                        case VMwareResolutionException.CodeVmMissing:
                        case VMwareResolutionException.CodeGuestOsMissing:
                            return TrackerStatus.DeployOpMachineStatusFailed;
                        case VMwareResolutionException.CodeDatacenterContextCallFailed:
                            return TrackerStatus.DeployOpMachineStatusHostContextError;
                        default:
                            return TrackerStatus.DeployOpMachineStatusFailed;
                    }

                default:
                    switch (re.ErrorCode)
                    {
                        case ResolutionException.CodeMachineMissing:
                            return TrackerStatus.DeployOpMachineStatusCredentialErrorLocalWin;
                        // Configuration, ambiguity and address-resolution failures share the
                        // registry configuration status.
                        case ResolutionException.CodeConfiguration:
                        case ResolutionException.CodeAmbiguous:
                        case ResolutionException.CodeAddressResolutionError:
                            return TrackerStatus.DeployOpMachineStatusRegistryConfigurationError;
                        case ResolutionException.CodeNoCredential:
                            return TrackerStatus.DeployOpMachineStatusCredentialError;
                        case ResolutionException.CodeCredentialInUse:
                            return TrackerStatus.DeployOpMachineStatusCredentialInUseError;
                        case ResolutionException.CodeAgentUnavailable:
                            return TrackerStatus.DeployOpMachineStatusAgentUnavailableError;
                        case ResolutionException.CodeAccessDenied:
                            return TrackerStatus.DeployOpMachineStatusAccessDeniedError;
                        default:
                            return TrackerStatus.DeployOpMachineStatusFailed;
                    }
            }
        }

        #endregion
    }
}
