/*
 * Deletes a list of machines one at a time, first uninstalling each machine's agent and then
 * removing its record. Progress is reported before each deletion, and cancellation is checked
 * before the first machine and after each one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Tasks
{
    public sealed class WorkItemDeleteMachines : WorkItem
    {
        private readonly IReadOnlyList<Machine> _machines;
        private readonly IProgress<StepProgress> _progressChanged;

        /// <summary>
        /// The work item name includes the machine count; for example, 3 machines give
        /// "workItem.delete.machines.count.3".
        /// </summary>
        public WorkItemDeleteMachines(IReadOnlyCollection<Machine> machines, IProgress<StepProgress> progressChanged)
            : base(string.Format(CultureInfo.InvariantCulture, "workItem.delete.machines.count.{0}", machines.Count))
        {
            Argument.NotNull(machines, nameof(machines));
            Argument.NotNull(progressChanged, nameof(progressChanged));
            _progressChanged = progressChanged;
            _machines = machines.AsReadOnlyList();
        }

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));
            Register(cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            // Machines are processed from the last index down to index 0 while tally counts up.
            // With 3 machines, index 2 is step 1 of 3 and index 0 is step 3 of 3.
            var i = _machines.Count - 1;
            var tally = 1;
            while (i > -1)
            {
                var machine = _machines[i];
                var name = string.Format(CultureInfo.CurrentCulture, Resources.DeletingMachine_1, machine.MachineName);
                _progressChanged.Report(new StepProgress(tally, _machines.Count, name));

                // A deletion that has started always finishes; cancellation is only checked after
                // it.
                await DeleteMachineWithAgentAsync(machine).ConfigureAwait(false);
                if (cancellationToken.IsCancellationRequested)
                {
                    Cancel();
                    return Result = ActionResult.Canceled;
                }

                i--;
                tally++;
            }

            return Result = ActionResult.Completed;
        }

        /// <summary>
        /// A NoRowsAffectedException is logged as a warning for a machine that was already deleted,
        /// so the loop moves on to the next machine instead of failing.
        /// </summary>
        private async Task DeleteMachineWithAgentAsync(Machine machine)
        {
            try
            {
                await PolicyAssignmentController.UninstallAgentsAsync(new[] { machine }, EventAggregator).ConfigureAwait(false);
                // Uses CancellationToken.None, so the delete call cannot be canceled once it
                // begins.
                await MachineController.DeleteMachineUninstallAgentAsync(machine.ManagedMachineId, CancellationToken.None).ConfigureAwait(false);
                Trace.Out().Information("Deleted machine '{0}'.", machine.MachineName);
            }
            catch (NoRowsAffectedException ex)
            {
                Trace.Out().Warning("Delete (managed machine id: {0}), previously deleted: {1}.", machine.UniqueId, ex);
            }
        }
    }
}
