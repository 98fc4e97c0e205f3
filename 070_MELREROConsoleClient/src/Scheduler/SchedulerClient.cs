/*
 * WCF client for the scheduler service. Each method sends one request over the channel and passes
 * the resulting task, together with the cancellation token, to ExecuteWithCancellationAsync.
 */
using MELRERO.Services.Interfaces.Console;
using MELRERO.Services.Interfaces.Console.Scheduler;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Console.Client.Scheduler
{
    internal sealed class SchedulerClient : System.ServiceModel.ClientBase<IScheduler>
    {
        /// <summary>
        /// Holds the same endpoint configuration name that ConsoleScheduler passes as a literal
        /// when it creates a client.
        /// </summary>
        public const string SchedulerEndpointConfigurationName = "SchedulerService";

        internal SchedulerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        internal Task<UpdateResponse> AddOrUpdateAsync(UpdateRequest request, CancellationToken cancellationToken)
        {
            // The channel call has already started when it is passed in, so the token only affects
            // what ExecuteWithCancellationAsync does with the task that is already running.
            return this.ExecuteWithCancellationAsync(this.Channel.AddOrUpdateAsync(request), cancellationToken);
        }

        internal Task<FindResponse> FindAsync(FindRequest request, CancellationToken cancellationToken)
        {
            return this.ExecuteWithCancellationAsync(this.Channel.FindAsync(request), cancellationToken);
        }

        internal Task<UpdateResponse> RemoveAsync(RemoveRequest request, CancellationToken cancellationToken)
        {
            return this.ExecuteWithCancellationAsync(this.Channel.RemoveAsync(request), cancellationToken);
        }

        internal Task<UpdateResponse> RunNowAsync(RunNowRequest request, CancellationToken cancellationToken)
        {
            return this.ExecuteWithCancellationAsync(this.Channel.RunNowAsync(request), cancellationToken);
        }
    }
}
