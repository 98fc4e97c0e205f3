namespace MELRERO.UI.Controllers.Scheduling
{
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Data.Protect.DistributionServers;
    using MELRERO.Deployment.Protect.Scheduling;
    using MELRERO.Services.Interfaces.Console.Scheduler;
    using MELRERO.UI.Controllers.Configuration;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents a container of <see cref="ScheduledTaskDto"/> items which can be used to select
    /// <see cref="ScheduledTaskItem"/> matching certain criteria.
    /// </summary>
    public sealed class ScheduleTaskItemModel
    {
        private readonly ScheduledTaskDto[] _tasks;

        internal ScheduleTaskItemModel(IEnumerable<ScheduledTaskDto> tasks)
        {
            Argument.NotNull(tasks, nameof(tasks));

            // The source is copied once, so later changes to the caller's sequence are not seen
            // and each Select call enumerates it again safely.
            _tasks = tasks.ToArray();
        }

        /// <summary>
        /// Selects <see cref="ScheduledTaskDto"/> download tasks from the collection and converts matching
        /// items to <see cref="ScheduledTaskItem"/>.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator to inject into the <see cref="ScheduledTaskItem"/> which will be produced.
        /// </param>
        /// <param name="cancellationToken">
        /// A <see cref="CancellationToken"/> which can be used to cancel asynchronous operations.
        /// </param>
        /// <returns>
        /// The matching <see cref="ScheduledTaskItem"/> items resulting from the selection.
        /// </returns>
        public async Task<IReadOnlyList<ScheduledTaskItem>> SelectDownloadsAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            // All items are created at once and awaited together; if any creation fails, the
            // awaited task fails and no partial list is returned.
            var result = await Task.WhenAll(
                _tasks
                .Where(IsDownload)
                .Where(d => !string.IsNullOrWhiteSpace(d.Description))
                .Select(item => ScheduledTaskItem.CreateAsync(item, eventAggregator, cancellationToken))
                .ToArray())
                .ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Selects <see cref="ScheduledTaskDto"/> sync tasks from the collection and converts matching
        /// items to <see cref="ScheduledTaskItem"/>.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator to inject into the <see cref="ScheduledTaskItem"/> which will be produced.
        /// </param>
        /// <param name="cancellationToken">
        /// A <see cref="CancellationToken"/> which can be used to cancel asynchronous operations.
        /// </param>
        /// <returns>
        /// The matching <see cref="ScheduledTaskItem"/> items resulting from the selection.
        /// </returns>
        public async Task<IReadOnlyList<ScheduledTaskItem>> SelectSyncsAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            IReadOnlyList<DistributionServer> distroServers;
            try
            {
                distroServers = await DistributionServerController.FindAllServersAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception exception) when (RecoverableExceptionChecker.Check(exception).Recoverable)
            {
                var log = Trace.Out();
                log.Warning(exception.Message);
                return Array.Empty<ScheduledTaskItem>();
            }

            var items = new List<ScheduledTaskItem>();
            // Sync and verify-deployment tasks are created one at a time, so their order follows
            // the stored task order.
            foreach (var task in _tasks.Where(IsSync))
            {
                // EntityId is parsed with invariant culture each time the server list is searched;
                // a non-numeric EntityId throws FormatException when the list is not empty. An
                // empty server list never calls the predicate.
                var server = distroServers.FirstOrDefault(ds =>
                    ds.Id == int.Parse(
                    task.EntityId,
                    NumberStyles.Integer,
                    NumberFormatInfo.InvariantInfo));

                // A task whose server is not found still appears, with an empty server name.
                var serverName = server == null ? string.Empty : server.Name;

                var item = await ScheduledTaskItem.CreateAsync(task, serverName, eventAggregator, cancellationToken).ConfigureAwait(false);
                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Unlike the download selector, this keeps every task, with no operation or description
        /// filter.
        /// </summary>
        internal Task<ScheduledTaskItem[]> SelectAllAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            return Task.WhenAll(
                _tasks
               .Select(item => ScheduledTaskItem.CreateAsync(item, eventAggregator, cancellationToken))
               .ToArray());
        }

        private static bool IsDownload(ScheduledTaskDto task)
        {
            if (task == null)
            {
                return false;
            }

            return task.ScheduledOperation == ScheduledOperationDto.Download;
        }

        private static bool IsSync(ScheduledTaskDto task)
        {
            if (task == null)
            {
                return false;
            }

            return task.ScheduledOperation == ScheduledOperationDto.Synchronize ||
                   task.ScheduledOperation == ScheduledOperationDto.VerifyDeployment;
        }
    }
}
