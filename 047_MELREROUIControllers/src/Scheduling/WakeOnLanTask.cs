/*
 * Schedules a wake-on-LAN job. The console task is marked as a scan of wake-on-LAN kind, and its
 * command is the Base64 newline-separated list of the targets' managed machine ids. Each error
 * returned by the scheduler is traced and published, and the method returns true only when none
 * come back.
 */
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Favorites;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling
{
    public sealed class WakeOnLanTask : AgentlessOperation
    {
        /// <summary>
        /// Unlike the other explicit-target operations, this one does not enable machine changes,
        /// so they stay off.
        /// </summary>
        public WakeOnLanTask(TargetMachines machines, string userDefinedScanName) :
            base(machines, userDefinedScanName)
        {
        }

        /// <summary>
        /// The instance's hash code is used, so the value differs between objects and is not a
        /// stored template id.
        /// </summary>
        public override int InitialTemplateId => GetHashCode();

        public override async Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            ScheduleConsole.Operation = ScheduledOperationDto.Scan;
            ScheduleConsole.EntityId = Command.WakeOnLan.ToString();

            ScheduleConsoleTask task = new(true);
            // Built from Machines alone, so the target set's group ids never reach the command.
            task.CreateWakeOnLanCommand(Machines);
            UpdateResultItem[] updateResultItems = await task.ScheduleConsoleJobAsync(
                    ScheduleConsole.ScheduledTaskDto,
                    eventAggregator,
                    cancellationToken)
                .ConfigureAwait(false);
            foreach (UpdateResultItem updateResultItem in updateResultItems)
            {
                Trace.Error(updateResultItem.Error);
                eventAggregator?.Publish(new ErrorMessage(updateResultItem.Error));
            }

            return updateResultItems.Length == 0;
        }
    }
}
