/*
 * Builds work-item controllers for power actions by forwarding to WorkItemFactory: scheduled
 * power-state deployments, restarts, shutdowns, virtual machine power-on or shutdown, and
 * Wake-on-LAN. Each method puts its inputs into the shape the factory expects and passes
 * StateEventAggregator.Default, so every controller built here shares that one aggregator. The
 * physical-machine power-state, restart and shutdown methods are asynchronous and take a
 * cancellation token. The virtual machine and Wake-on-LAN methods return their controllers
 * synchronously.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Power;
using MELRERO.Deployment.Scheduling;
using MELRERO.Engines.Client.Power;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal static class PowerStateTaskPresenter
    {
        [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "Existing implementation")]
        internal static Task<WorkItemController> CreatePowerStateControllerAsync(PowerStateTask powerStateTask, CancellationToken cancellationToken)
        {
            // A run-immediate task gets a newly created immediate schedule, while any other
            // schedule type uses the task's stored ScheduleRemote.
            var schedule = powerStateTask.ScheduleType == ScheduleType.RunImmediate
                ? CalvavexSchedule.CreateRunImmediate()
                : powerStateTask.ScheduleRemote;

            return WorkItemFactory.CreatePowerStateDeployTaskAsync(schedule, powerStateTask.PowerStateTemplate.Summary, powerStateTask.TargetMachines, StateEventAggregator.Default, cancellationToken);
        }

        internal static Task<WorkItemController> CreateRestartControllerAsync(IReadOnlyCollection<Machine> machines, CancellationToken cancellationToken)
        {
            // Each call wraps the machine collection in a new TargetMachines.
            return WorkItemFactory.CreatePowerRestartTaskAsync(new TargetMachines(machines), StateEventAggregator.Default, cancellationToken);
        }

        internal static Task<WorkItemController> CreateShutdownControllerAsync(IReadOnlyCollection<Machine> machines, CancellationToken cancellationToken)
        {
            return WorkItemFactory.CreatePowerShutdownTaskAsync(new TargetMachines(machines), StateEventAggregator.Default, cancellationToken);
        }

        internal static WorkItemController CreateVirtualPowerStateController(IReadOnlyCollection<VirtualMachineItem> virtualMachines, PowerStateAction action)
        {
            // Only PowerOn selects the power-on task, so every other action value produces a
            // shutdown task, not just an explicit shutdown.
            return action == PowerStateAction.PowerOn
                ? WorkItemFactory.CreateVirtualPowerOnTask(virtualMachines, StateEventAggregator.Default)
                : WorkItemFactory.CreateVirtualShutdownTask(virtualMachines, StateEventAggregator.Default);
        }

        internal static WorkItemController CreateWakeOnLanController(IReadOnlyCollection<Machine> machines)
        {
            // Wake-on-LAN takes machine summaries converted from the machines rather than a
            // TargetMachines wrapper.
            return WorkItemFactory.CreatePowerWakeOnLanTask(machines.ToMachineSummaries(), StateEventAggregator.Default);
        }
    }
}
