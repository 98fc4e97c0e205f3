/*
 * Passes requests for a full policy synchronization to PolicySynchronization, either queued now or
 * scheduled after a delay. Communication and timeout failures are turned into a
 * UserViewableException with the PolicySyncIsNotAvailable message.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Console.Client.Policy;

using Resources = MELRERO.UI.Controllers.Properties.Resources;

namespace MELRERO.UI.Controllers.Configuration
{
    public static class PolicySynchronizationController
    {
        /// <exception cref="UserViewableException"><see cref="Resources.PolicySyncIsNotAvailable"/></exception>
        public static async Task QueueFullPolicySyncAsync()
        {
            try
            {
                // CancellationToken.None is passed, so a started request cannot be cancelled from
                // here.
                await PolicySynchronization.QueueFullPolicySynchronizeAsync(CancellationToken.None).ConfigureAwait(false);
            }
            catch (CommunicationException e)
            {
                // The original exception is kept as the inner exception; exceptions of any other
                // type propagate unchanged.
                throw new UserViewableException(Resources.PolicySyncIsNotAvailable, e);
            }
            catch (TimeoutException e)
            {
                throw new UserViewableException(Resources.PolicySyncIsNotAvailable, e);
            }
        }

        /// <exception cref="UserViewableException"><see cref="Resources.PolicySyncIsNotAvailable"/></exception>
        public static async Task ScheduleFullPolicySyncAsync(TimeSpan delay)
        {
            try
            {
                // The delay is passed on as given, with no range check here.
                await PolicySynchronization.ScheduleFullPolicySyncAsync(delay, CancellationToken.None).ConfigureAwait(false);
            }
            catch (CommunicationException e)
            {
                throw new UserViewableException(Resources.PolicySyncIsNotAvailable, e);
            }
            catch (TimeoutException e)
            {
                throw new UserViewableException(Resources.PolicySyncIsNotAvailable, e);
            }
        }
    }
}
