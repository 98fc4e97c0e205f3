/*
 * Callback contract through which a workflow's machine resolution reports its findings one result
 * at a time, with one overload per kind of result (container, machine, VMware server, VMware
 * Workstation), each taking the token that cancels the work.
 */
using System.Threading;

using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;

namespace MELRERO.Engines.Workflow
{
    /// <summary>Receives what a workflow's machine resolution finds, one result at a time.</summary>
    public interface IWorkFlowResolverResult
    {
        void Resolved(ContainerResolutionResult containerResolutionResult, CancellationToken cancellationToken);

        void Resolved(MachineResolutionResult machineResolutionResult, CancellationToken cancellationToken);

        void Resolved(VMwareServerResolutionResult serverResolutionResult, CancellationToken cancellationToken);

        void Resolved(VMwareWorkstationResolutionResult vmWareWorkStationResult, CancellationToken cancellationToken);
    }
}
