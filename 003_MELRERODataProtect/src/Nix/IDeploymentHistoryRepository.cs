/*
 * Reads deployment history items for a set of managed machine ids between two nullable DateTime
 * bounds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Nix
{
	public interface IDeploymentHistoryRepository : IRepository
	{
		Task<IReadOnlyList<DeploymentHistoryItem>> FindAsync(IReadOnlyCollection<int> managedMachineIds, DateTime? deploymentFrom, DateTime? deploymentTo, CancellationToken cancellationToken);
	}
}
