/*
 * Reads policies and the policy version. Most lookups are asynchronous and go by Guid, a Guid set,
 * name, distribution server ids or patch group; Find and FindByDistributionServer are synchronous.
 * FindAssignedIdAsync returns a nullable Guid for an agent identity or a DNS name, and
 * FindModelAsync returns a PolicyDataModel.
 */
using MELRERO.Agent.Common;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Policies
{
	public interface IPolicyRepository : IRepository
	{
		IReadOnlyList<Policy> Find(DataEngineDownloadOption downloadOption);

		Task<System.Guid?> FindAssignedIdAsync(AgentIdentity agentIdentity, CancellationToken cancellationToken);

		Task<System.Guid?> FindAssignedIdAsync(string agentDnsName, CancellationToken cancellationToken);

		Task<IReadOnlyList<Policy>> FindAsync(CancellationToken cancellationToken);

		Task<Policy> FindAsync(System.Guid id, CancellationToken cancellationToken);

		Task<IReadOnlyList<Policy>> FindAsync(IReadOnlyCollection<System.Guid> ids, CancellationToken cancellationToken);

		Task<Policy> FindAsync(string name, CancellationToken cancellationToken);

		/// <summary>
		/// Synchronous, single-server counterpart of FindByDistributionServerAsync.
		/// </summary>
		IReadOnlyList<Policy> FindByDistributionServer(int serverId);

		Task<IReadOnlyList<Policy>> FindByDistributionServerAsync(IReadOnlyCollection<int> serverIds, CancellationToken cancellationToken);

		Task<IReadOnlyList<Policy>> FindByPatchGroupAsync(int patchGroupId, CancellationToken cancellationToken);

		Task<PolicyDataModel> FindModelAsync(CancellationToken cancellationToken);

		Task<int> UpdateVersionAsync(CancellationToken cancellationToken);
	}
}
