/*
 * Reads and changes machine groups. Summaries come from filtered queries, and details also take a
 * CredentialUser and a SecurityIdentifier for the virtual inventory owner. Groups can be removed
 * by id or by name, renamed, moved to a new path, or updated with a version byte array, and the
 * entities a delete would affect can be listed first. Links to virtual servers are looked up and
 * cleared by server name.
 */
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Machines
{
	public interface IMachineGroupRepository : IRepository
	{
		Task DeleteVirtualServerFilterAsync(string virtualServerName, CancellationToken cancellationToken);

		Task<IReadOnlyList<ManagedGroupSummary>> FindByVirtualServerReferenceAsync(string virtualServerName, VirtualManagementServerType type, CancellationToken cancellationToken);

		/// <summary>
		/// count and start are nullable. FindSummariesAsync takes the same count, start,
		/// currentUser, name and path filters, but without the credential and owner arguments.
		/// </summary>
		Task<IReadOnlyList<ManagedGroupDetails>> FindDetailsAsync(int? count, int? start, string currentUser, string name, string path, CredentialUser credentialUser, SecurityIdentifier virtualInventoryOwner, CancellationToken cancellationToken);

		Task<ManagedGroupDetails> FindDetailsByIdAsync(int machineGroupId, CredentialUser credentialUser, SecurityIdentifier virtualInventoryOwner, CancellationToken cancellationToken);

		Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(int machineGroupId, CancellationToken cancellationToken);

		Task<IReadOnlyList<ManagedGroupSummary>> FindSummariesAsync(int? count, int? start, string currentUser, string name, string path, CancellationToken cancellationToken);

		Task<ManagedGroupDetails> FindSystemGroupDetailsByOrderIdAsync(int systemGroupOrderId, CredentialUser credentialUser, SecurityIdentifier virtualInventoryOwner, CancellationToken cancellationToken);

		Task RemoveAsync(int id, CancellationToken cancellationToken);

		Task RemoveAsync(string name, CancellationToken cancellationToken);

		Task RenameAsync(ManagedGroupSummary group, string newName, CancellationToken cancellationToken);

		Task UpdateAsync(int id, ManagedGroupDetails details, byte[] version, CancellationToken cancellationToken);

		Task UpdatePathAsync(ManagedGroupSummary group, string path, CancellationToken cancellationToken);
	}
}
