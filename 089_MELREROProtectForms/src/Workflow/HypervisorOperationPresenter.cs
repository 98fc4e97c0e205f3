using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Workflow
{
    /// <summary>
    /// Starts hypervisor patch scans and deployments: builds the work item for the operation and
    /// hands it to the operations monitor, which runs it and shows its progress.
    /// </summary>
    internal sealed class HypervisorOperationPresenter
    {
        internal void StartOperation(HypervisorPatchDeployOperation operation)
        {
            Argument.NotNull(operation, nameof(operation));
            var controller = WorkItemFactory.CreateHypervisorPatchDeployTask(operation, StateEventAggregator.Default);
            StateEventAggregator.Publish(new RunHypervisorPatchDeployMessage(controller));
        }

        internal void StartOperation(HypervisorPatchScanOperation operation)
        {
            Argument.NotNull(operation, nameof(operation));
            var controller = WorkItemFactory.CreateHypervisorPatchScanTask(operation, StateEventAggregator.Default);
            StateEventAggregator.Publish(new RunHypervisorPatchScanMessage(controller));
        }
    }
}
