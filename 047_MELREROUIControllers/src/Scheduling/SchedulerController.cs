/*
 * Offers static async entry points that read and change scheduled console tasks through
 * ConsoleScheduler and wrap the outcomes for callers. Lookups fetch tasks per operation type, turn
 * them into ScheduledTaskItem lists through ScheduleTaskItemModel, run concurrently and are joined
 * in a fixed order. FindAllCurrentUserTasksAsync merges scans, deployments, reports and snapshot
 * maintenance tasks, and can filter them by author. Changes go to ConsoleScheduler and come back
 * as UpdateResultDto arrays, which UpdateResultItem.Bind converts.
 * UpdateTasksWithNewCredentialAsync chains these pieces: it finds the user's tasks,
 * TakeOwnershipAsync rewrites author and credential on each, and AddOrUpdateAsync sends them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Console.Client.Scheduler;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Scheduling
{
    /// <summary>
    /// Holds no state: every member is static and leaves all server work to ConsoleScheduler and
    /// the item models.
    /// </summary>
    public static class SchedulerController
    {
        public static async Task<UpdateResultItem[]> AddOrUpdateAsync(IReadOnlyCollection<ScheduledTaskDto> tasks, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            // Rejects a null or empty collection, so callers with nothing to save must not call
            // this.
            Argument.NotNullOrEmpty(tasks, nameof(tasks));
            Argument.NotNull(eventAggregator, nameof(eventAggregator));

            var results = await ConsoleScheduler.AddOrUpdateAsync(tasks, eventAggregator, cancellationToken).ConfigureAwait(false);
            return UpdateResultItem.Bind(results);
        }

        public static async Task<bool> DoesTheCurrentUserHaveScheduledTasksAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            // Goes through FindAllCurrentUserTasksAsync with an empty author, so every task of
            // every type is fetched and the author check happens below instead.
            var tasks = await FindScheduledConsoleItemsAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            foreach (var st in tasks)
            {
                Trace.Out().Verbose("Task name: {0}, Author: {1}", st.Description, st.Author);
            }

            var currentAuthor = SchedulingUser.FindDefaultUserName(true);
            Trace.Out().Verbose("Current author: {0}", currentAuthor);

            // The author comparison ignores case, so a task by "ADMIN" matches a current user name
            // of "admin".
            return tasks.Any(s => string.Equals(s.Author, currentAuthor, StringComparison.OrdinalIgnoreCase));
        }

        public static Task<IReadOnlyList<ScheduledTaskItem>> FindScheduledConsoleItemsAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            return FindAllCurrentUserTasksAsync(string.Empty, eventAggregator, cancellationToken);
        }

        public static async Task<IReadOnlyList<ScheduledTaskItem>> FindScheduledDeploymentsAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            // All three queries start before any is awaited, so they run concurrently, and WhenAll
            // surfaces a failure from any of them.
            var depTask = FindScheduledItemsAsync(ScheduledOperationDto.Deployment, eventAggregator, cancellationToken);
            var stageTask = FindScheduledItemsAsync(ScheduledOperationDto.StagedDeployment, eventAggregator, cancellationToken);
            var vdepTask = FindScheduledItemsAsync(ScheduledOperationDto.VirtualDeployment, eventAggregator, cancellationToken);
            await Task.WhenAll(depTask, stageTask, vdepTask).ConfigureAwait(false);

            // Reading Result does not block here because WhenAll has completed. The output order
            // is virtual deployments, then regular deployments, then staged deployments.
            return vdepTask.Result.Concat(depTask.Result).Concat(stageTask.Result).ToArray();
        }

        public static Task<IReadOnlyList<ScheduledTaskItem>> FindScheduledReportsAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            return FindScheduledItemsAsync(ScheduledOperationDto.Report, eventAggregator, cancellationToken);
        }

        public static Task<IReadOnlyList<ScheduledTaskItem>> FindScheduledScansAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            return FindScheduledItemsAsync(ScheduledOperationDto.Scan, eventAggregator, cancellationToken);
        }

        public static async Task<IReadOnlyList<ScheduledTaskItem>> FindScheduledSnapshotMaintenanceTasksAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(eventAggregator, nameof(eventAggregator));

            var snapshotMaintenanceTasks = await VirtualSnapshotMaintenanceController.FindSnapshotMaintenanceTasksAsync(eventAggregator).ConfigureAwait(false);
            // Only the Schedule of each snapshot maintenance task goes into the model, so the
            // returned items are built from those schedules.
            var model = new ScheduleTaskItemModel(snapshotMaintenanceTasks.Select(s => s.Schedule));
            return await model.SelectAllAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed.")]
        public static async Task<UpdateResultItem[]> RemoveAsync(IReadOnlyCollection<ScheduledTaskItem> tasks, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(tasks, nameof(tasks));
            Argument.NotNull(eventAggregator, nameof(eventAggregator));

            // Removal is sent using each item's underlying ScheduledTaskDto.
            var results = await ConsoleScheduler.RemoveAsync(tasks.Select(t => t.ScheduledTaskDto), eventAggregator, cancellationToken).ConfigureAwait(false);
            return UpdateResultItem.Bind(results);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed.")]
        public static async Task<UpdateResultItem[]> RunNowAsync(IReadOnlyCollection<ScheduledTaskItem> tasks, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(tasks, nameof(tasks));

            try
            {
                var results = await ConsoleScheduler.RunNowAsync(tasks.Select(t => t.ScheduledTaskDto).ToArray(), cancellationToken).ConfigureAwait(false);
                return UpdateResultItem.Bind(results);
            }
            catch (CommunicationException cex)
            {
                // Communication and timeout failures both become a UserViewableException with the
                // same message naming the application, and the original is kept as the inner
                // exception. Any other exception propagates unchanged.
                throw new UserViewableException(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ProductCannotCommunicateWithConsoleServiceWarning_1,
                    PropertiesController.GetApplicationName()), cex);
            }
            catch (TimeoutException tox)
            {
                throw new UserViewableException(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ProductCannotCommunicateWithConsoleServiceWarning_1,
                    PropertiesController.GetApplicationName()), tox);
            }
        }

        /// <summary>
        /// Takes ownership of the selected tasks, giving the current user credentials to those tasks.
        /// </summary>
        /// <param name="tasks">Ownership of all tasks is to be taken; cannot be empty.</param>
        /// <param name="eventAggregator">Required.</param>
        /// <param name="cancellationToken">Bubbled out.</param>
        /// <returns>The results of the task (update).</returns>
        /// <exception cref="InvalidOperationException">The current user has no credentials.</exception>
        public static Task<UpdateResultItem[]> TakeOwnershipAsync(IReadOnlyCollection<ScheduledTaskDto> tasks, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(tasks, nameof(tasks));
            Argument.NotNull(eventAggregator, nameof(eventAggregator));

            var author = SchedulingUser.FindDefaultUserName(true);
            var credentialOwner = CredentialOwnerContext.GetCurrent();
            foreach (var updateTask in tasks)
            {
                // Ensure the task has the correct owner and credentials.
                updateTask.Author = author;
                // The passed DTOs are changed in place, so the caller's objects carry the new
                // author and credential even if the save later fails.
                updateTask.CredentialEntityId = credentialOwner.User.Value;
            }

            // The rewritten tasks are saved through the same path as any other update.
            return AddOrUpdateAsync(tasks, eventAggregator, cancellationToken);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed.")]
        public static async Task UpdateTasksWithNewCredentialAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(eventAggregator, nameof(eventAggregator));

            var author = SchedulingUser.FindDefaultUserName(true);
            // Only tasks whose author matches the current user name, ignoring case, are picked up
            // for the credential update.
            var tasks = await FindAllCurrentUserTasksAsync(author, eventAggregator, cancellationToken).ConfigureAwait(false);
            // Returning early matters because TakeOwnershipAsync rejects an empty collection.
            if (tasks.Count == 0)
            {
                Trace.Out().Verbose("No tasks are defined for the current user.");
                return;
            }

            await TakeOwnershipAsync(tasks.Select(t => t.ScheduledTaskDto).ToArray(), eventAggregator, cancellationToken).ConfigureAwait(false);
        }

        internal static async Task<IReadOnlyList<ScheduledTaskItem>> FindScheduledItemsAsync(ScheduledOperationDto type, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(eventAggregator, nameof(eventAggregator));

            // Fetches one operation type from ConsoleScheduler; ScheduleTaskItemModel then turns
            // the DTOs into ScheduledTaskItem objects.
            var result = await ConsoleScheduler.FindScheduledTasksAsync(type, eventAggregator, cancellationToken).ConfigureAwait(false);
            var model = new ScheduleTaskItemModel(result);
            return await model.SelectAllAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
        }

        static async Task<IReadOnlyList<ScheduledTaskItem>> FindAllCurrentUserTasksAsync(string currentAuthor, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            // The four lookups start together, and the deployments lookup itself fans out into
            // three more queries, so several queries are in flight at once.
            var findScans = FindScheduledScansAsync(eventAggregator, cancellationToken);
            var findDeployments = FindScheduledDeploymentsAsync(eventAggregator, cancellationToken);
            var findReports = FindScheduledReportsAsync(eventAggregator, cancellationToken);
            var findSnapshots = FindScheduledSnapshotMaintenanceTasksAsync(eventAggregator, cancellationToken);

            await Task.WhenAll(findScans, findDeployments, findReports, findSnapshots).ConfigureAwait(false);

            // Results are concatenated in this order: scans, deployments, reports, then snapshot
            // maintenance tasks.
            var result = findScans.Result.Concat(findDeployments.Result).Concat(findReports.Result).Concat(findSnapshots.Result);
            // A null or empty author returns every task. Otherwise only tasks whose Author equals
            // it, ignoring case, are kept, so "Admin" keeps tasks by "ADMIN" but drops tasks with
            // a null author.
            return string.IsNullOrEmpty(currentAuthor)
                       ? result.ToArray()
                       : result.Where(s => string.Equals(s.Author, currentAuthor, StringComparison.OrdinalIgnoreCase)).ToArray();

        }
    }
}
