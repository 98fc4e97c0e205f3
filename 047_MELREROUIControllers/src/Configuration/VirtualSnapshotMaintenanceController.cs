/*
 * Calls the virtual snapshot maintenance WCF service to list, add or update, remove and run
 * snapshot maintenance tasks. Each method opens a fresh VirtualSnapshotMaintenanceClient from the
 * named endpoint configuration and the service address from STEnvironment. It awaits one call
 * inside a using block, and the client is disposed afterwards. Communication and timeout failures
 * become a UserViewableException with the not-available message. FindSnapshotMaintenanceTasksAsync
 * is the exception: it publishes a ConsoleServiceMessage and returns an empty list instead.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Console.Administration.Maintenance;
using MELRERO.Services.Interfaces.Console.Messaging;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Scheduling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Configuration
{
    public static class VirtualSnapshotMaintenanceController
    {
        /// <summary>
        /// Must match an endpoint entry in the application's WCF client configuration, which
        /// supplies the binding; the address passed alongside replaces the configured one.
        /// </summary>
        private const string VirtualSnapshotMaintenanceEndpointConfigurationName = @"VirtualSnapshotMaintenanceService";

        public static async Task<UpdateResultItem[]> AddOrUpdateAsync(IReadOnlyCollection<SnapshotMaintenanceAndScheduleDto> tasks)
        {
            // A null or empty collection is rejected before any connection is made.
            Argument.NotNullOrEmpty(tasks, nameof(tasks));

            try
            {
                UpdateResponse response;

                using (var client = new VirtualSnapshotMaintenanceClient(VirtualSnapshotMaintenanceEndpointConfigurationName, new EndpointAddress(STEnvironment.VirtualSnapshotMaintenanceServiceUri)))
                {
                    var request = new SnapshotMaintenanceUpdateRequest { Tasks = tasks.ToArray() };
                    // Awaited inside the using block so the client stays open until the reply
                    // arrives; returning the task unawaited would dispose the channel mid-call.
                    response = await client.AddOrUpdateAsync(request).ConfigureAwait(false);
                }

                // The reply's results are bound into UpdateResultItem instances after the client
                // has been disposed.
                return UpdateResultItem.Bind(response.Results);
            }
            catch (CommunicationException ex)
            {
                // FaultException derives from CommunicationException, so faults reported by the
                // service also end up here with the same generic message.
                throw new UserViewableException(Resources.SnapshotMaintenanceIsNotAvailable, ex);
            }
            catch (TimeoutException ex)
            {
                throw new UserViewableException(Resources.SnapshotMaintenanceIsNotAvailable, ex);
            }
        }

        /// <summary>
        /// Parses the snapshot maintenance tasks into presentable types.
        /// </summary>
        /// <returns>A list of wrapped instances representing the snapshot maintenance tasks.</returns>
        public static async Task<IReadOnlyList<SnapshotMaintenanceTaskItem>> FindSnapshotMaintenanceTasksAsync(IEventAggregator eventAggregator)
        {
            // Unlike the other methods, this one reports failures through the event aggregator, so
            // the aggregator is required even when the call succeeds.
            Argument.NotNull(eventAggregator, nameof(eventAggregator));

            try
            {
                SnapshotMaintenanceFindResponse response;

                using (var client = new VirtualSnapshotMaintenanceClient(VirtualSnapshotMaintenanceEndpointConfigurationName, new EndpointAddress(STEnvironment.VirtualSnapshotMaintenanceServiceUri)))
                {
                    response = await client.FindAsync().ConfigureAwait(false);
                }

                // Each DTO becomes a SnapshotMaintenanceTaskItem. An exception from that
                // constructor, such as for a task without settings, is not caught here and reaches
                // the caller.
                return response.Tasks.Select(t => new SnapshotMaintenanceTaskItem(t)).ToArray();
            }
            catch (CommunicationException)
            {
                // The message names the SnapshotMaintenanceGet operation. The exception itself is
                // discarded, and execution falls through to return an empty array.
                eventAggregator.Publish(new ConsoleServiceMessage(ServiceOperation.SnapshotMaintenanceGet));
            }
            catch (TimeoutException)
            {
                eventAggregator.Publish(new ConsoleServiceMessage(ServiceOperation.SnapshotMaintenanceGet));
            }

            // Reached only after a caught failure, so callers cannot tell an empty service list
            // from an unreachable service by the result alone.
            return Array.Empty<SnapshotMaintenanceTaskItem>();
        }

        public static async Task<UpdateResponse> RemoveSnapshotTasksAsync(IReadOnlyCollection<string> taskIds)
        {
            Argument.NotNullOrEmpty(taskIds, nameof(taskIds));

            try
            {
                using (var client = new VirtualSnapshotMaintenanceClient(VirtualSnapshotMaintenanceEndpointConfigurationName, new EndpointAddress(STEnvironment.VirtualSnapshotMaintenanceServiceUri)))
                {
                    var request = new RemoveRequest { TaskIds = taskIds.ToArray() };
                    // Returns the raw UpdateResponse, unlike AddOrUpdateAsync, which binds its
                    // results; the await inside using keeps the client open until completion.
                    return await client.RemoveAsync(request).ConfigureAwait(false);
                }
            }
            catch (CommunicationException ex)
            {
                throw new UserViewableException(Resources.SnapshotMaintenanceIsNotAvailable, ex);
            }
            catch (TimeoutException ex)
            {
                throw new UserViewableException(Resources.SnapshotMaintenanceIsNotAvailable, ex);
            }
        }

        public static async Task<UpdateResponse> RunNowAsync(IReadOnlyCollection<string> taskIds)
        {
            Argument.NotNullOrEmpty(taskIds, nameof(taskIds));

            try
            {
                using (var client = new VirtualSnapshotMaintenanceClient(VirtualSnapshotMaintenanceEndpointConfigurationName, new EndpointAddress(STEnvironment.VirtualSnapshotMaintenanceServiceUri)))
                {
                    var request = new RunNowRequest { TaskIds = taskIds.ToArray() };
                    return await client.RunNowAsync(request).ConfigureAwait(false);
                }
            }
            catch (CommunicationException ex)
            {
                throw new UserViewableException(Resources.SnapshotMaintenanceIsNotAvailable, ex);
            }
            catch (TimeoutException ex)
            {
                throw new UserViewableException(Resources.SnapshotMaintenanceIsNotAvailable, ex);
            }
        }

        /// <summary>
        /// Thin ClientBase proxy whose members each forward to the channel built from the endpoint
        /// configuration and return the service task unchanged.
        /// </summary>
        private sealed class VirtualSnapshotMaintenanceClient : ClientBase<IVirtualSnapshotMaintenance>, IVirtualSnapshotMaintenance
        {
            internal VirtualSnapshotMaintenanceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
                : base(endpointConfigurationName, remoteAddress)
            {
            }

            #region IVirtualSnapshotMaintenance Members

            public Task<UpdateResponse> AddOrUpdateAsync(SnapshotMaintenanceUpdateRequest request)
            {
                return Channel.AddOrUpdateAsync(request);
            }

            public Task<SnapshotMaintenanceFindResponse> FindAsync()
            {
                return Channel.FindAsync();
            }

            public Task<UpdateResponse> RemoveAsync(RemoveRequest request)
            {
                return Channel.RemoveAsync(request);
            }

            public Task<UpdateResponse> RunNowAsync(RunNowRequest request)
            {
                return Channel.RunNowAsync(request);
            }

            #endregion IVirtualSnapshotMaintenance Members
        }
    }
}
