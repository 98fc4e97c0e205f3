/*
 * Reads, replaces, updates, removes and immediately runs scheduled download and synchronization
 * tasks held by a remote synchronization service over WCF. Every operation builds its own
 * SynchronizationClient from the endpoint configuration named SynchronizationService and the
 * address in STEnvironment.SynchronizationServiceUri, and disposes it when the call ends, so calls
 * share no client state. Adding tasks is a read-merge-write: the current schedule is fetched,
 * turned into items, extended and sent back as a whole. Failures take three paths: reads publish a
 * Get message and fall back to null or an empty model, saves and updates publish a Save message
 * and return normally, and run-now and removal throw UserViewableException.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Console.Deployment.Synchronization;
using MELRERO.Services.Interfaces.Console.Messaging;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Scheduling;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Configuration
{
    public static class SynchronizationServiceController
    {
        /// <summary>
        /// Names the client endpoint in the application configuration; the binding comes from
        /// there, while the address is supplied separately from STEnvironment.
        /// </summary>
        private const string EndpointConfigurationName = "SynchronizationService";

        public static async Task AddScheduledDownloadsAsync(
            IReadOnlyCollection<ScheduledTaskItem> newScheduledTasks,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(newScheduledTasks, nameof(newScheduledTasks));
            // If the read fails, a Get message is published and nothing is saved, so the tasks the
            // service holds stay as they are.
            var current = await TryFindScheduledTasksAsync(client => client.FindDownloadConfigurationAsync(), eventAggregator).ConfigureAwait(false);
            if (current == null)
            {
                return;
            }
            // Existing tasks come first and the new ones are appended, with no check for
            // duplicates. For example, two stored downloads plus one new task give a three-item
            // list, which replaces the stored download configuration in one call.
            var currentDownloads = await current.SelectDownloadsAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            var all = new List<ScheduledTaskItem>(currentDownloads);
            all.AddRange(newScheduledTasks);
            // A failed save publishes a Save message and does not throw, so this method returns
            // normally either way; an empty newScheduledTasks still writes the current list back.
            await SetDownloadConfigurationAsync(all, eventAggregator).ConfigureAwait(false);
        }

        public static async Task AddScheduledSyncsAsync(
            IReadOnlyCollection<ScheduledTaskItem> newScheduledTasks,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(newScheduledTasks, nameof(newScheduledTasks));
            // As with downloads, a failed read publishes a Get message and nothing is saved, so the
            // stored syncs stay as they are.
            var current = await TryFindScheduledTasksAsync(client => client.FindSynchronizationConfigurationAsync(), eventAggregator).ConfigureAwait(false);
            if (current == null)
            {
                return;
            }
            // Same merge as for downloads, but the stored items come from SelectSyncsAsync and the
            // result goes to SetSyncConfigurationAsync; the read and the write use two separate
            // clients.
            var currentSyncs = await current.SelectSyncsAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            var all = new List<ScheduledTaskItem>(currentSyncs);
            all.AddRange(newScheduledTasks);
            await SetSyncConfigurationAsync(all, eventAggregator).ConfigureAwait(false);
        }


        public static async Task<ScheduleTaskItemModel> FindScheduledDownloadsAsync(IEventAggregator eventAggregator)
        {
            // The null from a failed read becomes an empty model, so callers never get null and
            // can tell a failure from an empty schedule only by the Get message published to the
            // aggregator.
            return await TryFindScheduledTasksAsync(client => client.FindDownloadConfigurationAsync(), eventAggregator).ConfigureAwait(false)
                ?? new ScheduleTaskItemModel(Enumerable.Empty<ScheduledTaskDto>());
        }

        public static async Task<ScheduleTaskItemModel> FindScheduledSyncsAsync(IEventAggregator eventAggregator)
        {
            return await TryFindScheduledTasksAsync(client => client.FindSynchronizationConfigurationAsync(), eventAggregator).ConfigureAwait(false)
                ?? new ScheduleTaskItemModel(Enumerable.Empty<ScheduledTaskDto>());
        }

        /// <summary>
        /// Reading through FindScheduledSyncsAsync means a failed read reaches SelectSyncsAsync as
        /// an empty model and not as null.
        /// </summary>
        public static async Task<IReadOnlyList<ScheduledTaskItem>> FindSyncScheduledSyncsAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            var current = await FindScheduledSyncsAsync(eventAggregator).ConfigureAwait(false);
            return await current.SelectSyncsAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Downloads and syncs are removed the same way, because the service call takes only task
        /// ids and no task kind.
        /// </summary>
        public static Task RemoveScheduledDownloadsAsync(IReadOnlyCollection<ScheduledTaskItem> deletedTasks)
            => RemoveScheduledTasksAsync(deletedTasks);

        public static Task RemoveScheduledSyncsAsync(IReadOnlyCollection<ScheduledTaskItem> deletedTasks)
            => RemoveScheduledTasksAsync(deletedTasks);

        internal static async Task RunNowAsync(ScheduledTaskDto[] synchronizeNowOptions)
        {
            try
            {
                // The using sits inside the try, so a CommunicationException raised when the
                // client is closed on dispose, such as CommunicationObjectFaultedException for a
                // faulted channel, is converted as well.
                using (var client = new SynchronizationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.SynchronizationServiceUri)))
                {
                    await client.DownloadSynchronizeNowAsync(synchronizeNowOptions).ConfigureAwait(false);
                }
            }
            catch (CommunicationException exception)
            {
                // Both failure kinds give the same message, formatted with the current culture and
                // the application name, and keep the original exception as the inner exception.
                throw new UserViewableException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Properties.Resources.ProductCannotCommunicateWithConsoleServiceWarning_1,
                        PropertiesController.GetApplicationName()),
                    exception);
            }
            catch (System.TimeoutException exception2)
            {
                throw new UserViewableException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Properties.Resources.ProductCannotCommunicateWithConsoleServiceWarning_1,
                        PropertiesController.GetApplicationName()),
                    exception2);
            }
        }

        public static Task RunNowAsync(
            IReadOnlyCollection<ScheduledTaskItem> scheduledTaskItems)
        {
            // Null or empty input is rejected here, before any client is created.
            Argument.NotNullOrEmpty(scheduledTaskItems, nameof(scheduledTaskItems));
            // Only the DTOs go to the service; ToArray builds the array before the call.
            return RunNowAsync(scheduledTaskItems.Select(item => item.ScheduledTaskDto).ToArray());
        }

        public static async Task SetDownloadConfigurationAsync(
            IReadOnlyCollection<ScheduledTaskItem> scheduledTasks,
            IEventAggregator eventAggregator)
        {
            Argument.NotNull(scheduledTasks, nameof(scheduledTasks));
            try
            {
                using (var client = new SynchronizationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.SynchronizationServiceUri)))
                {
                    // The whole download configuration is sent as one array built from the items'
                    // DTOs, in the order of the collection.
                    await client.SetDownloadConfigurationAsync(
                        scheduledTasks.Select(t => t.ScheduledTaskDto).ToArray()).ConfigureAwait(false);
                }
            }
            catch (CommunicationException)
            {
                // Failure is reported only through the Save message; nothing is thrown, so an
                // awaiting caller can tell a failed save from a successful one only through the
                // aggregator.
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.Save));
            }
            catch (System.TimeoutException)
            {
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.Save));
            }
        }

        public static async Task SetSyncConfigurationAsync(
            IReadOnlyCollection<ScheduledTaskItem> scheduledTasks,
            IEventAggregator eventAggregator)
        {
            Argument.NotNull(scheduledTasks, nameof(scheduledTasks));
            try
            {
                using (var client = new SynchronizationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.SynchronizationServiceUri)))
                {
                    // Same shape as SetDownloadConfigurationAsync, but the array replaces the
                    // synchronization configuration.
                    await client.SetSynchronizationConfigurationAsync(
                        scheduledTasks.Select(t => t.ScheduledTaskDto).ToArray()).ConfigureAwait(false);
                }
            }
            catch (CommunicationException)
            {
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.Save));
            }
            catch (System.TimeoutException)
            {
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.Save));
            }
        }

        public static async Task UpdateScheduledOperationsAsync(
            IReadOnlyCollection<ScheduledTaskItem> updatedTasks,
            IEventAggregator eventAggregator)
        {
            Argument.NotNull(updatedTasks, nameof(updatedTasks));
            try
            {
                using (var client = new SynchronizationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.SynchronizationServiceUri)))
                {
                    // Sends only the changed tasks' DTOs; failures are reported as for saves, with
                    // a Save message and no exception.
                    await client.UpdateTasksAsync(
                        updatedTasks.Select(t => t.ScheduledTaskDto).ToArray()).ConfigureAwait(false);
                }
            }
            catch (CommunicationException)
            {
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.Save));
            }
            catch (System.TimeoutException)
            {
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.Save));
            }
        }

        private static async Task RemoveScheduledTasksAsync(IEnumerable<ScheduledTaskItem> deletedTasks)
        {
            Argument.NotNull(deletedTasks, nameof(deletedTasks));
            try
            {
                using (var client = new SynchronizationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.SynchronizationServiceUri)))
                {
                    // Only each item's ScheduledTaskDto.Id is sent, as a lazy sequence that the
                    // channel call enumerates while the client is still open.
                    await client.RemoveTasksAsync(deletedTasks.Select(t => t.ScheduledTaskDto.Id)).ConfigureAwait(false);
                }
            }
            catch (CommunicationException exception)
            {
                // Unlike saves, removal throws UserViewableException with the shared
                // cannot-communicate message, so callers must catch it.
                throw new UserViewableException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Properties.Resources.ProductCannotCommunicateWithConsoleServiceWarning_1,
                        PropertiesController.GetApplicationName()),
                    exception);
            }
            catch (System.TimeoutException exception2)
            {
                throw new UserViewableException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Properties.Resources.ProductCannotCommunicateWithConsoleServiceWarning_1,
                        PropertiesController.GetApplicationName()),
                    exception2);
            }
        }

        /// <summary>
        /// Reads one schedule through a fresh client. A CommunicationException or TimeoutException
        /// publishes a Get message and gives null.
        /// </summary>
        private static async Task<ScheduleTaskItemModel> TryFindScheduledTasksAsync(
            System.Func<SynchronizationClient, Task<ScheduledTaskDto[]>> find,
            IEventAggregator eventAggregator)
        {
            try
            {
                using (var client = new SynchronizationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.SynchronizationServiceUri)))
                {
                    // The await completes inside the using block, so the client is disposed only
                    // after the reply has arrived and been wrapped in a model.
                    return new ScheduleTaskItemModel(await find(client).ConfigureAwait(false));
                }
            }
            catch (CommunicationException)
            {
                // The aggregator may be null. The failure is then silent.
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.Get));
            }
            catch (System.TimeoutException)
            {
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.Get));
            }

            // Reached only after one of the two catches above.
            return null;
        }

        /// <summary>
        /// Each ISynchronization method just forwards to the ClientBase Channel, so communication
        /// faults and timeouts come from that channel and are handled by the methods above.
        /// </summary>
        private sealed class SynchronizationClient : ClientBase<ISynchronization>, ISynchronization
        {
            /// <summary>
            /// The binding and behaviors come from the named endpoint configuration; the address
            /// comes from the argument.
            /// </summary>
            public SynchronizationClient(string endpointConfigurationName, EndpointAddress remoteAddress)
                : base(endpointConfigurationName, remoteAddress)
            {
            }

            public Task DownloadSynchronizeNowAsync(IEnumerable<ScheduledTaskDto> synchronizeNowOptions)
            {
                return Channel.DownloadSynchronizeNowAsync(synchronizeNowOptions);
            }

            public Task<ScheduledTaskDto[]> FindDownloadConfigurationAsync()
            {
                return Channel.FindDownloadConfigurationAsync();
            }

            public Task<ScheduledTaskDto[]> FindSynchronizationConfigurationAsync()
            {
                return Channel.FindSynchronizationConfigurationAsync();
            }

            public Task RemoveTasksAsync(IEnumerable<string> taskIds)
            {
                return Channel.RemoveTasksAsync(taskIds);
            }

            public Task SetDownloadConfigurationAsync(IEnumerable<ScheduledTaskDto> configuration)
            {
                return Channel.SetDownloadConfigurationAsync(configuration);
            }

            public Task SetSynchronizationConfigurationAsync(IEnumerable<ScheduledTaskDto> configuration)
            {
                return Channel.SetSynchronizationConfigurationAsync(configuration);
            }

            public Task UpdateTasksAsync(IEnumerable<ScheduledTaskDto> scheduledTasks)
            {
                return Channel.UpdateTasksAsync(scheduledTasks);
            }
        }
    }
}
