/*
 * Reads and changes patch scan configurations. Lookups go by int id, name, Guid part id, a part id
 * collection or current user, related policies are found by int id, and removal and update are
 * keyed by Guid.
 */
using MELRERO.Data.Protect.Policies;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Nix
{
	public interface IPatchScanConfigurationRepository : IRepository
	{
		Task<IReadOnlyList<PatchScanConfiguration>> FindAllAsync(string currentUser, CancellationToken cancellationToken);

		Task<PatchScanConfiguration> FindAsync(int id, CancellationToken cancellationToken);

		Task<PatchScanConfiguration> FindAsync(string name, CancellationToken cancellationToken);

		Task<PatchScanConfiguration> FindAsync(Guid partId, CancellationToken cancellationToken);

		Task<IReadOnlyList<PatchScanConfiguration>> FindAsync(IReadOnlyCollection<Guid> partIds, CancellationToken cancellationToken);

		Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int id, CancellationToken cancellationToken);

		Task RemoveAsync(Guid uid, CancellationToken cancellationToken);

		Task UpdateAsync(Guid id, PatchScanConfiguration configuration, CancellationToken cancellationToken);
	}
}
