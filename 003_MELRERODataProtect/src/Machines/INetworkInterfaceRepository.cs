/*
 * Reads network interfaces for one managed machine or for a set of them. Both overloads return a
 * flat read-only list.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Machines
{
	public interface INetworkInterfaceRepository : IRepository
	{
		Task<IReadOnlyList<NetworkInterface>> FindAsync(int managedMachineId, CancellationToken cancellationToken);

		Task<IReadOnlyList<NetworkInterface>> FindAsync(IEnumerable<int> managedMachineIds, CancellationToken cancellationToken);
	}
}
