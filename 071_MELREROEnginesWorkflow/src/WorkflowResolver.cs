/*
 * Runs the machine resolver synchronously and forwards each result to a caller-supplied
 * IWorkFlowResolverResult, choosing the Resolved overload by result type. The two Resolve
 * overloads differ only in whether nixConnectionTimeout is passed to the Resolver. Container and
 * machine counts feed the closing trace line. Because they are fields that are never reset, they
 * accumulate across calls on one instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using MELRERO.BusinessObjects;

using MELRERO.Console.Client.Results;

using MELRERO.Core;

using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.ResultEntities;

using MELRERO.Virtual.Vim;

namespace MELRERO.Engines.Workflow
{
    internal sealed class WorkflowResolver
    {
        private int _containerResolutionResults;
        private int _totalResolutions;

        internal void Resolve(IWorkFlowResolverResult resolverResult, IReadOnlyCollection<ResolvableMachineGroup> resolvableMachineGroups, bool useGlobalExclusion, TimeSpan connectionTimeout, CancellationToken cancellationToken)
        {
            using (Resolver resolver = new Resolver(resolvableMachineGroups, useGlobalExclusion, connectionTimeout))
            {
                EnumerateResolverResults(resolver, resolverResult, cancellationToken);
            }
        }

        internal void Resolve(IWorkFlowResolverResult resolverResult, IReadOnlyCollection<ResolvableMachineGroup> resolvableMachineGroups, bool useGlobalExclusion, TimeSpan connectionTimeout, TimeSpan nixConnectionTimeout, CancellationToken cancellationToken)
        {
            using (Resolver resolver = new Resolver(resolvableMachineGroups, useGlobalExclusion, connectionTimeout, nixConnectionTimeout))
            {
                EnumerateResolverResults(resolver, resolverResult, cancellationToken);
            }
        }

        /// <summary>
        /// Workstation and server results are tested before MachineResolutionResult, and every
        /// branch ends the iteration. Each result therefore reaches at most one overload, and a
        /// result of any other type is skipped without being counted.
        /// </summary>
        private void EnumerateResolverResults(Resolver resolver, IWorkFlowResolverResult resolverResult, CancellationToken cancellationToken)
        {
            // There is no explicit cancellation check between results; the token is passed to the
            // resolver and to each handler.
            foreach (ResolutionResult result in resolver.Resolve(cancellationToken))
            {
                ContainerResolutionResult containerResult = result as ContainerResolutionResult;
                if (containerResult != null)
                {
                    // Container results are counted separately and never add to the machine total.
                    _containerResolutionResults++;
                    Trace.Out().Verbose("Container resolution result.");

                    resolverResult.Resolved(containerResult, cancellationToken);
                    continue;
                }

                VMwareWorkstationResolutionResult workstationResult = result as VMwareWorkstationResolutionResult;
                if (workstationResult != null)
                {
                    _totalResolutions++;

                    resolverResult.Resolved(workstationResult, cancellationToken);
                    continue;
                }

                VMwareServerResolutionResult serverResult = result as VMwareServerResolutionResult;
                if (serverResult != null)
                {
                    _totalResolutions++;

                    resolverResult.Resolved(serverResult, cancellationToken);
                    continue;
                }

                MachineResolutionResult machineResult = result as MachineResolutionResult;
                if (machineResult != null)
                {               
                    _totalResolutions++;

                    resolverResult.Resolved(machineResult, cancellationToken);
                }
            }

            // Successful here is the number of machine results passed to the handler; failures are
            // not subtracted, because judging errors is left to the handler.
            Trace.Out().Information("Container = {0}, Successful = {1}, Duplicates = {2}, Filtered = {3}, Excluded = {4}", _containerResolutionResults, _totalResolutions, resolver.Duplicates, resolver.Filtered, resolver.Excluded);
        }
    }
}
