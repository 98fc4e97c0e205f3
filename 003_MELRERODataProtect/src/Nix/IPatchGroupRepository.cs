/*
 * Stores and reads patch groups by int id, or lists them by creator name and path. Delete, update
 * with a version byte array, and insert-or-update are separate calls.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Nix
{
	public interface IPatchGroupRepository : IRepository
	{
		Task DeleteAsync(int id, CancellationToken cancellationToken);

		Task<PatchGroup> FindAsync(int id, CancellationToken cancellationToken);

		Task<IReadOnlyList<PatchGroup>> FindAsync(string createdByUserName, string path, CancellationToken cancellationToken);

		/// <summary>
		/// Returns the names of affected configurations and policies as two lists in a named tuple.
		/// </summary>
		Task<(IReadOnlyList<string> Configurations, IReadOnlyList<string> Policies)> FindEntitiesAffectedByDeleteAsync(int patchGroupId, CancellationToken cancellationToken);

		Task<IReadOnlyList<Policies.Policy>> FindRelatedPoliciesAsync(int id, CancellationToken cancellationToken);

		Task InsertOrUpdateAsync(PatchGroup patchGroup, CancellationToken cancellationToken);

		Task UpdateAsync(int id, PatchGroup patchGroup, byte[] version, CancellationToken cancellationToken);
	}
}
