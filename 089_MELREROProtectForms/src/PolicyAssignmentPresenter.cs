/*
 * Assigns one policy to each given machine in turn, counts how many assignments report success,
 * and then publishes a single summary notification.
 */
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Policies;
using MELRERO.Protect.Forms.Notifier;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NotificationType = MELRERO.Data.Protect.DataEntryTypes.NotificationSettings.NotificationType;

namespace MELRERO.Protect.Forms
{
    internal static class PolicyAssignmentPresenter
    {
        [SuppressMessage("Style", "VSTHRD200:Use “Async” suffix for async methods", Justification = "Event handler so leaving like it is")]
        internal static async Task AssignPolicyAsync(
            IReadOnlyCollection<Machine> machines,
            Policy policy,
            IEventAggregator eventAggregator)
        {
            int successCount = 0;

            foreach (var machine in machines)
            {
                // Assignments run one at a time, not in parallel. Because ConfigureAwait(false) is
                // used, the remaining code, including Publish, may continue off the caller's
                // thread.
                bool assignmentSuccess = await PolicyAssignmentController
                    .AssignPolicyAsync(machine, policy, eventAggregator)
                    .ConfigureAwait(continueOnCapturedContext: false);

                if (assignmentSuccess)
                {
                    successCount++;
                }
            }

            // The notification is published even when there are no successes; for example, 3
            // machines with 2 successes give successCount 2, and an empty collection gives 0.
            StateEventAggregator.Publish(NotificationFactory.CreatePolicyAssignmentNotification(machines, policy, successCount));
        }
    }
}
