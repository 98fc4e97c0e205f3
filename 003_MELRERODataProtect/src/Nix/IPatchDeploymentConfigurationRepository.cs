/*
 * Reads and changes patch deployment configurations. A single configuration is found by int id,
 * name or Guid part id, and several by a collection of part ids or by current user. Related
 * policies are looked up by int id, while removal and update are keyed by Guid.
 */
using MELRERO.Data.Protect.Policies;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Nix
{
	public interface IPatchDeploymentConfigurationRepository : IRepository
	{
		Task<IReadOnlyList<PatchDeploymentConfiguration>> FindAllAsync(string currentUser, CancellationToken cancellationToken);

		Task<PatchDeploymentConfiguration> FindAsync(int id, CancellationToken cancellationToken);

		Task<PatchDeploymentConfiguration> FindAsync(string name, CancellationToken cancellationToken);

		Task<PatchDeploymentConfiguration> FindAsync(Guid partId, CancellationToken cancellationToken);

		Task<IReadOnlyList<PatchDeploymentConfiguration>> FindAsync(IReadOnlyCollection<Guid> partIds, CancellationToken cancellationToken);

		Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int id, CancellationToken cancellationToken);

		Task RemoveAsync(Guid uid, CancellationToken cancellationToken);

		Task UpdateAsync(Guid id, PatchDeploymentConfiguration configuration, CancellationToken cancellationToken);
	}
}
