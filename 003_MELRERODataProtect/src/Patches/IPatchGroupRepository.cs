/*
 * Manages patch groups and their members. Patches are added to a group by id, with a flag about
 * invalid vulnerability ids, and members are removed by item id. Groups are deleted, updated with
 * a version byte array, and found by name, id, scan template part id or filtered query. Groups can
 * also be listed as summaries for a user. The named entities a delete would affect can be listed
 * first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Patches
{
	public interface IPatchGroupRepository : IRepository
	{
		Task AddItemsAsync(int id, IReadOnlyCollection<int> patchIds, bool ignoreInvalidVulnerabilityIds, CancellationToken cancellationToken);

		Task DeleteAsync(int id, CancellationToken cancellationToken);

		Task DeleteItemsAsync(int groupId, IReadOnlyCollection<int> ids, CancellationToken cancellationToken);

		Task<PatchGroupDetail> FindDetailAsync(string name, CancellationToken cancellationToken);

		Task<PatchGroupDetail> FindDetailAsync(int id, CancellationToken cancellationToken);

		Task<IReadOnlyList<PatchGroupDetail>> FindDetailsAsync(int? count, int? start, string currentUser, string name, string path, CancellationToken cancellationToken);

		Task<IReadOnlyList<PatchGroupDetail>> FindDetailsByScanTemplateAsync(Guid scanTemplatePartId, CancellationToken cancellationToken);

		Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(int patchGroupId, CancellationToken cancellationToken);

		Task<IReadOnlyList<PatchGroupSummary>> FindSummariesAsync(string userName, CancellationToken cancellationToken);

		Task UpdateAsync(int id, PatchGroupDetail patchGroup, byte[] version, CancellationToken cancellationToken);
	}
}
