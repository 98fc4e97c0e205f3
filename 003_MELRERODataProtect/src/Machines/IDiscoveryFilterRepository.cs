/*
 * Writes a discovery filter by id, passing a version byte array with the new values.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Machines
{
	public interface IDiscoveryFilterRepository : IRepository
	{
		Task UpdateAsync(int id, DiscoveryFilter discoveryFilter, byte[] version, CancellationToken cancellationToken);
	}
}
