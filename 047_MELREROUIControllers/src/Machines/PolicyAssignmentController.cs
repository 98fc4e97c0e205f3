using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers.Configuration;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Provides methods to assign policies to any length list of machines.
    /// </summary>
    /// <remarks>
    /// Note that this is basically a singleton and part of a bigger
    /// picture plan to have a machine workflow listing. Many of these methods are only
    /// needed by machine workflow, but they're currently located elsewhere because
    /// we're limiting impact while making the required changes.
    /// </remarks>
    public static class PolicyAssignmentController
    {
        /// <summary>
        /// Assigns <paramref name="policy"/> to <paramref name="machine"/>
        /// </summary>
        public static async Task<bool> AssignPolicyAsync(Machine machine, Policy policy, IEventAggregator eventAggregator)
        {
            Argument.NotNull(machine, nameof(machine));
            Argument.NotNull(policy, nameof(policy));

            var agent = await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current
                .CreateInstance<IAgentRepository>()
                .FindAsync(machine.MachineName, machine.Domain, System.Threading.CancellationToken.None)).ConfigureAwait(false);
            // A machine without an agent is logged and reported as false rather than thrown, so
            // callers can treat it as a skipped machine.
            if (agent is null)
            {
                Trace.Out().Information("Did not assign '{0}' to '{1}\\{2}'.", policy.Name, machine.Domain, machine.MachineName);
                return false;
            }

            // The previous policy has to be read before the new assignment is saved, because
            // afterwards the agent reports the new policy and a move away from a delegated policy
            // would go unnoticed.
            var originalPolicy = await FindAgentAssignedPolicyAsync(agent).ConfigureAwait(false);

            await RepositoryFactory.Current.CreateInstance<IAgentRepository>()
                .AssignPolicyAsync(agent, policy.Uid, System.Threading.CancellationToken.None)
                .ConfigureAwait(false);
            Trace.Out().Information("'{0}' assigned to '{1}\\{2}'.", policy.Name, machine.Domain, machine.MachineName);

            // A resync is needed when delegation is gained or lost, so both the new and the
            // previous policy are checked; a missing previous policy counts as not delegated.
            if (policy.UseDelegatePolicyUri || originalPolicy?.UseDelegatePolicyUri == true)
            {
                try
                {
                    await PolicySynchronizationController.QueueFullPolicySyncAsync().ConfigureAwait(false);
                }
                // Caught so that policy assignment still works.
                catch (UserViewableException e)
                {
                    // With no event aggregator the sync error is dropped silently, but the
                    // assignment has already been saved and true is still returned.
                    eventAggregator?.Publish(new DelegatedExceptionMessage(e));
                }
            }

            return true;
        }

        /// <summary>
        /// Determines if the current Console has any synchronized agents.
        /// </summary>
        public static async Task<bool> DoesCurrentConsoleHaveSynchronizedAgentsAsync()
        {
            var count = await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current
                .CreateInstance<IAgentRepository>()
                .FindSynchronizedAgentCountAsync(STEnvironment.ConsoleId, System.Threading.CancellationToken.None))
                .ConfigureAwait(false);
            return count > 0;
        }

        /// <summary>
        /// Uninstalls all agents associated to the provided machines.
        /// </summary>
        public static async Task UninstallAgentsAsync(IReadOnlyCollection<Machine> machines, IEventAggregator eventAggregator)
        {
            Argument.NotNull(machines, nameof(machines));

            var machineIds = machines.Select(m => m.ManagedMachineId).ToArray();
            var agentRepository = RepositoryFactory.Current.CreateInstance<IAgentRepository>();
            var agents = await agentRepository.FindAsync(machineIds, System.Threading.CancellationToken.None).ConfigureAwait(false);
            // An empty result returns early, so no check-in or sync is sent when none of the
            // machines has an agent.
            if (agents.IsEmpty())
            {
                Trace.Out().Warning("No agents found for {0} machine(s)", machineIds.Length);
                return;
            }

            var queueFullSync = false;
            foreach (var agent in agents)
            {
                // As with assignment, the policy is read before uninstalling, since uninstalling
                // may clear the agent's assignment.
                var originalPolicy = await FindAgentAssignedPolicyAsync(agent).ConfigureAwait(false);
                await agentRepository.UninstallAsync(agent, System.Threading.CancellationToken.None)
                    .ConfigureAwait(false);

                // The flag only ever turns on, so any number of delegated agents yields a single
                // full sync after the loop.
                if (!queueFullSync && originalPolicy?.UseDelegatePolicyUri == true)
                {
                    // Only want to make one PolicySyncPack top level, so if any one agent has a delegate, do full sync.
                    queueFullSync = true;
                }
            }

            // Check-in is requested once for the whole batch after all uninstalls are recorded, so
            // every agent picks up its change together.
            var agentCommandController = await AgentCommandController.CreateAsync(agents, null).ConfigureAwait(false);
            await agentCommandController.SendCheckInRequestAsync().ConfigureAwait(false);

            if (queueFullSync)
            {
                /* If we assign a policy or uninstall an agent from a machine with a delegatePolicyUri on the currently assigned policy,
                 * we want to restore delegation at the earliest opportunity. Thus we queue a full policy sync with the expectation that
                 * DelegatePolicyUri policies will be restored at that time when the policy assignments are restored.
                 * Why not wait for configure? We don't know what policies belong to now orphaned VMs. The Console needs to handle the
                 * work of Machine Resolution during configure anyway, and so the intelligence about what policies are defined for what
                 * exists in one place.
                 */
                try
                {
                    await PolicySynchronizationController.QueueFullPolicySyncAsync().ConfigureAwait(false);
                }
                // Caught so that policy assignment still works.
                catch (UserViewableException e)
                {
                    eventAggregator?.Publish(new DelegatedExceptionMessage(e));
                }
            }
        }

        /// <summary>
        /// Returns null both when the agent has no assigned policy id and when the repository finds
        /// nothing for it.
        /// </summary>
        private static async Task<Policy> FindAgentAssignedPolicyAsync(IListeningAgent agent)
        {
            Policy originalPolicy = null;
            if (agent.AssignedPolicyId.HasValue)
            {
                originalPolicy = await RepositoryFactory.Current
                    .CreateInstance<IPolicyRepository>()
                    .FindAsync(agent.AssignedPolicyId.Value, System.Threading.CancellationToken.None)
                    .ConfigureAwait(false);
            }
            return originalPolicy;
        }
    }
}
