/*
 * Schedules a power status scan. The console task is marked as a scan of power-status kind, and
 * its command carries only the name and the serialized targets, with no template id. Each error
 * returned by the scheduler is traced and published, and the method returns true only when none
 * come back.
 */
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Machines;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling
{
    public sealed class PowerStatusScan : AgentlessOperation
    {
        public PowerStatusScan(TargetMachines targetMachines, string userDefinedScanName) :
            base(targetMachines, userDefinedScanName)
        {
            AllowMachineChanges = true;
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
            ScheduleConsole.EntityId = Command.PowerStatusScanning.ToString();

            ScheduleConsoleTask task = new ScheduleConsoleTask(true);
            // The name is placed first, followed by the Base64 XML of the targets and the trace
            // switch.
            task.CreatePowerStatusScanCommand(TargetMachines, Name);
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
