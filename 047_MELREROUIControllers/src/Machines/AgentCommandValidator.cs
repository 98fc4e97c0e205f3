/*
 * Narrows a set of listening agents to those whose assigned policy qualifies for a command. A
 * policy qualifies either by having patch tasks, or by having an app-control configuration whose
 * event-collection setting matches a requested flag. The constructor gathers the distinct assigned
 * policy ids once, and both selection methods reuse that set. For each id they look up the
 * matching policy, keep the ids that qualify, and then filter the agents by membership in that
 * set. Any stage that comes up empty logs a warning and returns an empty list without going
 * further.
 */
using System;using MELRERO.UI.Controllers;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers.Configuration;

namespace MELRERO.UI.Controllers.Machines
{
	internal sealed class AgentCommandValidator
	{
		private readonly IReadOnlyCollection<IListeningAgent> _agents;
		/// <summary>
		/// Holds the distinct policy ids assigned to the agents. Agents with no policy add nothing,
		/// and two agents sharing a policy add one entry.
		/// </summary>
		private readonly HashSet<Guid> _distinctPolicyIds;
		private readonly IReadOnlyCollection<Policy> _policies;

		internal AgentCommandValidator(IReadOnlyCollection<IListeningAgent> agents, IReadOnlyCollection<Policy> policies)
		{
			Argument.NotNull(agents, "agents");
			Argument.NotNull(policies, "policies");
			_agents = agents;
			_policies = policies;
			// This must run after _agents is assigned, because the id set is built from that
			// field.
			_distinctPolicyIds = SelectDistinctPolicyIds(_agents);
		}

		/// <summary>
		/// Keeps the agents whose policy's app-control configuration has EventCollection equal to
		/// isEventCollectionEnabled. Passing false therefore selects agents whose collection is
		/// switched off, not an empty result.
		/// </summary>
		internal async Task<IReadOnlyList<IListeningAgent>> SelectAgentsCollectEventTasks(bool isEventCollectionEnabled)
		{
			if (ControllerExtensions.IsEmpty(_agents))
			{
				Trace.Out().Warning("Invalid input, not sending");
				return Array.Empty<IListeningAgent>();
			}
			if (_distinctPolicyIds.Count == 0)
			{
				Trace.Out().Warning("Zero machines have assigned policies, not sending.");
				return Array.Empty<IListeningAgent>();
			}
			HashSet<Guid> acPolicies = await SelectAgentsWithAcEventsEnabled(_policies, _distinctPolicyIds, isEventCollectionEnabled).ConfigureAwait(false);
			if (acPolicies.Count == 0)
			{
				Trace.Out().Warning("Zero machines have assigned policies with appcontrol collect events enabled, not sending.");
				return Array.Empty<IListeningAgent>();
			}
			// The HasValue check drops agents without a policy. For example, with agents A(P1),
			// B(P2) and C(no policy), where only P1's configuration matches, the result is [A].
			return _agents.Where((IListeningAgent agent) => agent.AssignedPolicyId.HasValue && acPolicies.Contains(agent.AssignedPolicyId.Value)).AsReadOnlyList();
		}

		internal IReadOnlyList<IListeningAgent> SelectAgentsWithPatchTasks()
		{
			if (ControllerExtensions.IsEmpty(_agents))
			{
				Trace.Out().Warning("Invalid input, not sending");
				return Array.Empty<IListeningAgent>();
			}
			if (_distinctPolicyIds.Count == 0)
			{
				Trace.Out().Warning("Zero machines have assigned policies, not sending.");
				return Array.Empty<IListeningAgent>();
			}
			HashSet<Guid> patchPolicies = SelectPoliciesWithPatchTasks(_policies, _distinctPolicyIds);
			if (patchPolicies.Count == 0)
			{
				Trace.Out().Warning("Zero machines have assigned policies with patch tasks, not sending.");
				return Array.Empty<IListeningAgent>();
			}
			// For example, with agents A(P1), B(P2) and C(P1), where only P1 has patch tasks, the
			// result is [A, C].
			return _agents.Where((IListeningAgent agent) => agent.AssignedPolicyId.HasValue && patchPolicies.Contains(agent.AssignedPolicyId.Value)).AsReadOnlyList();
		}

		private static async Task<HashSet<Guid>> SelectAgentsWithAcEventsEnabled(IEnumerable<Policy> policies, IEnumerable<Guid> policyIds, bool isEventCollectionEnabled)
		{
			HashSet<Guid> appcontrolPolicies = new HashSet<Guid>();
			foreach (Guid policyId in policyIds)
			{
				Guid id = policyId;
				// This is a linear search for each id. Ids with no matching policy, or whose
				// policy has no app-control configuration id, are skipped.
				Policy policy = policies.FirstOrDefault((Policy p) => p.Uid == id);
				if (policy != null && policy.AppControlConfigurationId.HasValue)
				{
					ACConfiguration configuration = await AppControlConfigurationController.FindConfigurationByIdAsync(policy.AppControlConfigurationId.Value, policy.AppControlConfigurationVersionId, CancellationToken.None).ConfigureAwait(true);
					// A configuration without a specific version never qualifies, whatever the
					// flag.
					if (configuration.SpecificVersion != null && configuration.SpecificVersion.EventCollection == isEventCollectionEnabled)
					{
						appcontrolPolicies.Add(policyId);
					}
				}
			}
			return appcontrolPolicies;
		}

		private static HashSet<Guid> SelectDistinctPolicyIds(IReadOnlyCollection<IListeningAgent> listeningAgents)
		{
			HashSet<Guid> policyIds = new HashSet<Guid>();
			foreach (IListeningAgent agent in listeningAgents)
			{
				if (agent.AssignedPolicyId.HasValue)
				{
					policyIds.Add(agent.AssignedPolicyId.Value);
				}
			}
			return policyIds;
		}

		private static HashSet<Guid> SelectPoliciesWithPatchTasks(IReadOnlyCollection<Policy> policies, HashSet<Guid> policyIds)
		{
			HashSet<Guid> patchPolicies = new HashSet<Guid>();
			foreach (Guid policyId in policyIds)
			{
				Guid id = policyId;
				Policy policy = policies.FirstOrDefault((Policy p) => p.Uid == id);
				// A policy qualifies if it has either Windows or Linux patch tasks.
				if (policy != null && (policy.HasWindowsPatchTasks || policy.HasLinuxPatchTasks))
				{
					patchPolicies.Add(policyId);
				}
			}
			return patchPolicies;
		}
	}
}
