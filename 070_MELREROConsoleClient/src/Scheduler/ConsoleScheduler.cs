/*
 * Thin facade over the scheduler service: each call opens a new SchedulerClient for
 * SchedulerServiceUri, sends one request and disposes the client. Add, find and remove turn
 * communication failures and timeouts into a published ConsoleServiceMessage and an empty array.
 * RunNowAsync lets every exception propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Console.Messaging;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.Console.Client.Scheduler
{
    public static class ConsoleScheduler
    {
        /// <summary>
        /// The event aggregator may be null here, unlike the other methods. A failure is then
        /// swallowed silently, and only the empty result shows it.
        /// </summary>
        public static async Task<UpdateResultDto[]> AddOrUpdateAsync(IReadOnlyCollection<ScheduledTaskDto> tasks, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(tasks, nameof(tasks));

            try
            {
                using (var client = new SchedulerClient("SchedulerService", new System.ServiceModel.EndpointAddress(MELRERO.BusinessObjects.Configuration.STEnvironment.SchedulerServiceUri)))
                {
                    var response = await client.AddOrUpdateAsync(new UpdateRequest { Tasks = tasks.ToArray() }, cancellationToken).ConfigureAwait(false);
                    return response.Results;
                }
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // A failed write is reported as FailedWrite, and control falls through to return
                // an empty result array. Callers cannot tell this apart from a service that
                // returned no results except through the published message.
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.FailedWrite));
            }
            catch (TimeoutException)
            {
                eventAggregator?.Publish(new ConsoleServiceMessage(ServiceOperation.FailedWrite));
            }

            return new UpdateResultDto[0];
        }

        /// <summary>
        /// The aggregator is required because failures are always published. Communication errors
        /// and timeouts both produce FailedRead and an empty task array.
        /// </summary>
        public static async Task<ScheduledTaskDto[]> FindScheduledTasksAsync(ScheduledOperationDto type, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(eventAggregator, nameof(eventAggregator));
            ScheduledTaskDto[] tasks;
            try
            {
                using (var client = new SchedulerClient("SchedulerService", new System.ServiceModel.EndpointAddress(MELRERO.BusinessObjects.Configuration.STEnvironment.SchedulerServiceUri)))
                {
                    var response = await client.FindAsync(new FindRequest
                    {
                        ScheduledOperation = type
                    }, cancellationToken).ConfigureAwait(false);
                    tasks = response.Tasks;
                }
            }
            catch (System.ServiceModel.CommunicationException)
            {
                eventAggregator.Publish(new ConsoleServiceMessage(ServiceOperation.FailedRead));
                tasks = new ScheduledTaskDto[0];
            }
            catch (TimeoutException)
            {
                eventAggregator.Publish(new ConsoleServiceMessage(ServiceOperation.FailedRead));
                tasks = new ScheduledTaskDto[0];
            }

            return tasks;
        }

        /// <summary>
        /// Only the task Ids are sent, so the other fields of each task do not affect removal.
        /// </summary>
        public static async Task<UpdateResultDto[]> RemoveAsync(IEnumerable<ScheduledTaskDto> tasks, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(tasks, nameof(tasks));
            Argument.NotNull(eventAggregator, nameof(eventAggregator));

            try
            {
                using (var client = new SchedulerClient("SchedulerService", new System.ServiceModel.EndpointAddress(MELRERO.BusinessObjects.Configuration.STEnvironment.SchedulerServiceUri)))
                {
                    var response = await client.RemoveAsync(new RemoveRequest
                    {
                        TaskIds = tasks.Select(task => task.Id).ToArray()
                    }, cancellationToken).ConfigureAwait(false);

                    return response.Results;
                }
            }
            catch (System.ServiceModel.CommunicationException)
            {
                eventAggregator.Publish(new ConsoleServiceMessage(ServiceOperation.FailedWrite));
            }
            catch (TimeoutException)
            {
                eventAggregator.Publish(new ConsoleServiceMessage(ServiceOperation.FailedWrite));
            }

            return new UpdateResultDto[0];
        }

        /// <summary>
        /// Has no catch blocks and takes no event aggregator, so communication errors and timeouts
        /// reach the caller.
        /// </summary>
        public static async Task<UpdateResultDto[]> RunNowAsync(IReadOnlyCollection<ScheduledTaskDto> tasks, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(tasks, nameof(tasks));

            using (var client = new SchedulerClient("SchedulerService", new System.ServiceModel.EndpointAddress(MELRERO.BusinessObjects.Configuration.STEnvironment.SchedulerServiceUri)))
            {
                var response = await client.RunNowAsync(new RunNowRequest
                {
                    TaskIds = tasks.Select(t => t.Id).ToArray()
                }, cancellationToken).ConfigureAwait(false);

                return response.Results;
            }
        }
    }
}
