/*
 * Finds the agents listening on a set of policies and sends them check-in requests, and publishes
 * run-now and uninstall messages for machines through StateEventAggregator. The agent lookup is
 * handed to ThreadingExtensions.RunOnDefaultAsync and runs one repository query per policy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    using Agent = MELRERO.Data.Services.Agents.Agent;

    internal static class AgentPresenter
    {
        internal static async Task BackgroundSendCheckInAsync(IReadOnlyCollection<Policy> checkinRequests, CancellationToken cancellationToken)
        {
            IReadOnlyList<Agent> agents = await FindAllListeningAgentsAsync(checkinRequests, cancellationToken)
                .ConfigureAwait(false);

            // With no agents (including when no policies are passed) it returns before a
            // controller is created, so no check-in is sent.
            if (agents.Count == 0)
            {
                Trace.Out().Verbose("No agents associated with policies subject to background updates. Not sending check-in requests.");
                return;
            }

            // One controller is built over all agents, and the request returned by
            // SendCheckInRequestAsync is dispatched with SendAll.
            AgentCommandController agentCommandController = await AgentCommandController.CreateAsync(agents, StateEventAggregator.Default).ConfigureAwait(false);
            (await agentCommandController.SendCheckInRequestAsync().ConfigureAwait(false)).SendAll();
        }

        internal static Task<IReadOnlyList<Agent>> FindAllListeningAgentsAsync(IReadOnlyCollection<Policy> policies, CancellationToken cancellationToken)
        {
            return BusinessObjects.ThreadingExtensions.RunOnDefaultAsync(() => FindAllListeningAgentsInternalAsync(policies, cancellationToken), cancellationToken);
        }

        internal static void PublishRunTaskNowRequest(IReadOnlyCollection<Machine> machines, PolicyTask task)
        {
            StateEventAggregator.Publish(new MachineActionMessage(machines, task));
        }

        internal static async Task UninstallAgentAsync(IReadOnlyCollection<Machine> machines)
        {
            // The notification is published only after the uninstall task completes; if that task
            // throws, nothing is published.
            await BackgroundUninstallAgentAsync(machines).ConfigureAwait(false);
            StateEventAggregator.Publish(Notifier.NotificationFactory.CreateAgentUninstallNotification());
        }

        private static Task BackgroundUninstallAgentAsync(IReadOnlyCollection<Machine> machines)
        {
            return PolicyAssignmentController.UninstallAgentsAsync(machines, StateEventAggregator.Default);
        }

        private static async Task<IReadOnlyList<Agent>> FindAllListeningAgentsInternalAsync(IReadOnlyCollection<Policy> policies, CancellationToken cancellationToken)
        {
            // Select is lazy, so the queries start only when ToArray runs below, and Task.WhenAll
            // then awaits them together.
            var getListeningAgents = policies.Select(policy => RepositoryFactory.Current.CreateInstance<IAgentRepository>().FindListeningAsync(policy.Uid, cancellationToken));
            IReadOnlyList<Agent>[] sets = await Task.WhenAll(getListeningAgents.ToArray()).ConfigureAwait(false);
            // Results are concatenated without removing duplicates: policies with 2 and 3
            // listening agents give 5 entries, and an agent listening on both appears twice.
            return sets.SelectMany(set => set).ToArray();
        }
    }
}
