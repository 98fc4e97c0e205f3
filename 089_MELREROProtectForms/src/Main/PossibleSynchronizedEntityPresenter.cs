/*
 * Finds the policies affected by changed user credentials and flags them for saving. Usages come
 * from the message directly and, when it carries credentials, from a usage lookup over those
 * credentials. Agent-proxy usages are matched to policies by Guid id and distribution-server
 * usages by int id. Matches are collected into one set and passed to PolicyChangePresenter.Notify
 * with SaveAndUpdatePolicy, but only if at least one was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Credentials;

namespace MELRERO.Protect.Forms.Main
{
	internal static class PossibleSynchronizedEntityPresenter
	{
		internal static async Task CheckCredentialsAsync(PossibleSynchronizedEntityChangedMessage receivedEvent, CancellationToken cancellationToken)
		{
			Argument.NotNull(receivedEvent, nameof(receivedEvent));

			// Copying into a new list keeps AddRange from touching the message's own usage
			// collection.
			var usages = new List<UserCredentialUsage>(receivedEvent.Usages);

			if (receivedEvent.UserCredentials.AnyFast())
			{
				var usagesFromCredentials = await FindUsagesAsync(receivedEvent.UserCredentials, cancellationToken).ConfigureAwait(false);

				usages.AddRange(usagesFromCredentials);
			}

			// A set lets a policy matched by both lookups be collected once, as far as Policy
			// equality decides.
			var policies = new HashSet<Policy>();

			await AddPoliciesAffectedByAgentProxyToSetAsync(usages, policies, cancellationToken).ConfigureAwait(false);
			await AddPoliciesAffectedByDistributionServersToSetAsync(usages, policies, cancellationToken).ConfigureAwait(false);

			if (policies.Count > 0)
			{
				PolicyChangePresenter.Notify(policies, PolicyComponentSaveOption.SaveAndUpdatePolicy);
			}
		}

		private static async Task AddPoliciesAffectedByAgentProxyToSetAsync(IReadOnlyCollection<UserCredentialUsage> usages, ISet<Policy> policies, CancellationToken cancellationToken)
		{
			var agentProxyUsages = usages.Where(u => u.UsageType == UserCredentialUsageType.AgentProxy).ToArray();

			// Returning early avoids a policy lookup with an empty id array.
			if (agentProxyUsages.Length == 0)
			{
				return;
			}

			var matchedPolicies = await PolicyController.FindPoliciesAsync(agentProxyUsages.Select(usage => (Guid)usage.EntityId).ToArray(), cancellationToken).ConfigureAwait(false);

			foreach (var policy in matchedPolicies)
			{
				policies.Add(policy);
			}
		}

		private static async Task AddPoliciesAffectedByDistributionServersToSetAsync(IReadOnlyCollection<UserCredentialUsage> usages, ISet<Policy> policies, CancellationToken cancellationToken)
		{
			var distributionServerUsages = usages.Where(u => u.UsageType == UserCredentialUsageType.DistributionServer).ToArray();

			if (distributionServerUsages.Length == 0)
			{
				return;
			}

			// Here EntityId is read as an int, unlike the Guid read for agent-proxy usages.
			var matchedPolicies = await PolicyController.SelectPoliciesByDistributionServerAsync(distributionServerUsages.Select(usage => (int)usage.EntityId).ToArray(), cancellationToken).ConfigureAwait(false);

			foreach (var policy in matchedPolicies)
			{
				policies.Add(policy);
			}
		}

		/// <summary>
		/// Builds a credential-usages item for the given credentials and returns only its Usages.
		/// </summary>
		private static async Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials, CancellationToken cancellationToken)
		{
			var item = await PolicyCredentialUsagesItemController.CreateAsync(credentials, cancellationToken).ConfigureAwait(false);

			return item.Usages;
		}
	}
}
