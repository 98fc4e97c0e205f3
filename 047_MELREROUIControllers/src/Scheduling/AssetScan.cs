/*
 * Schedules an asset scan. The console task is marked as a scan of asset-scanning kind, and a
 * command is built from the template id, the serialized targets and the name. The command is
 * submitted, each returned error is traced and published, and success means the scheduler returned
 * no error items.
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
    public sealed class AssetScan : AgentlessOperation
    {
        /// <summary>
        /// Explicit targets may be edited. The favorite constructor leaves them locked, as the base
        /// sets them.
        /// </summary>
        public AssetScan(TargetMachines targetMachines, string userDefinedScanName) :
            base(targetMachines, userDefinedScanName)
        {
            AllowMachineChanges = true;
        }

        internal AssetScan(FavoriteDetails favorite) : base(favorite)
        {
        }

        /// <summary>
        /// The operation's id wins, then the favorite's template id. For example, with no operation
        /// and favorite template 7 the result is 7, and with neither the result is -1.
        /// </summary>
        public override int InitialTemplateId => Operation?.Id ?? Favorite?.TemplateId ?? -1;

        public override async Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            ScheduleConsole.Operation = ScheduledOperationDto.Scan;
            ScheduleConsole.EntityId = Command.AssetScanning.ToString();

            ScheduleConsoleTask task = new ScheduleConsoleTask(true);
            // Operation.Id is read directly, so unlike InitialTemplateId this needs Operation to
            // be set.
            task.CreateAssetScanCommand(TargetMachines, Operation.Id, Name);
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
