/*
 * A WCF service with one shared instance and single-threaded dispatch that passes policy
 * synchronization requests to CloudSynchronization. One operation schedules a forced update with
 * the request's Delay, and the other marks a full update as required. Both finish synchronously
 * and return an already-completed task. Both log and then rethrow any exception.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Policy;

namespace MELRERO.Services.Agent.Protect
{
    [ServiceBehavior(
        Namespace = "http://schemas.calvavex.com/Services/Agent/Protect",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Single)]
    internal sealed class PolicySynchronizationService : IPolicySynchronization
    {
        public Task ScheduleFullPolicySynchronizeAsync(ScheduleFullPolicySynchronizeRequest request)
        {
            try
            {
                // Checked inside the try, so a null request is logged before the argument
                // exception reaches the caller.
                Argument.NotNull(request, "request");

                CloudSynchronization.ScheduleForcedPolicyUpdate(request.Delay);

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);

                throw;
            }
        }

        public Task QueueFullPolicySynchronizeAsync()
        {
            try
            {
                CloudSynchronization.MarkPolicyUpdateRequired();

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);

                throw;
            }
        }
    }
}
