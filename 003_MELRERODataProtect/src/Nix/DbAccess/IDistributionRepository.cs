/*
 * Reads distributions as one read-only list; it takes no filter, only a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
	public interface IDistributionRepository : IRepository
	{
		Task<IReadOnlyList<Distribution>> FindAsync(CancellationToken cancellationToken);
	}
}
