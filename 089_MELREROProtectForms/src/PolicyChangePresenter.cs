/*
 * Turns policy and credential changes into messages on StateEventAggregator, so callers never
 * build message objects themselves. Every method makes exactly one Publish call and returns
 * nothing. What happens next is up to the subscribers. The two CheckIfSyncRequired overloads wrap
 * credential items or usages in the same PossibleSynchronizedEntityChangedMessage type.
 * FullPolicySync and QueueFullPolicySync publish different message types, so listeners can tell an
 * immediate request from a queued one.
 */
using System.Collections.Generic;

using MELRERO.Core;
using MELRERO.Core.Messaging;

using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Credentials;

using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal static class PolicyChangePresenter
    {
        internal static void CheckIfSyncRequired(IReadOnlyCollection<EnvelopedCmsUserCredentialItem> userCredentials)
        {
            StateEventAggregator.Publish(new PossibleSynchronizedEntityChangedMessage(userCredentials));
        }

        internal static void CheckIfSyncRequired(IReadOnlyCollection<UserCredentialUsage> usages)
        {
            StateEventAggregator.Publish(new PossibleSynchronizedEntityChangedMessage(usages));
        }

        internal static void FullPolicySync()
        {
            StateEventAggregator.Publish(new FullPolicySyncMessage());
        }

        /// <summary>
        /// The save option is passed along with the policies, so subscribers get both in one
        /// message.
        /// </summary>
        internal static void Notify(IReadOnlyCollection<Policy> policies, PolicyComponentSaveOption option)
        {
            StateEventAggregator.Publish(new PolicyComponentChangedMessage(policies, option));
        }

        internal static void QueueFullPolicySync()
        {
            StateEventAggregator.Publish(new QueueFullPolicySyncMessage());
        }
    }
}
