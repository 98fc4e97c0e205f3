/*
 * Reads machine details for all machines, for one id, for a set of ids, or for a name and domain
 * pair, and writes property changes through an update spec.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Machines
{
	public interface IMachineDetailsRepository : IRepository
	{
		Task<IReadOnlyList<ManagedMachineDetails>> FindAsync(CancellationToken cancellationToken);

		Task<ManagedMachineDetails> FindAsync(int machineId, CancellationToken cancellationToken);

		/// <summary>
		/// Unlike the id lookups, this one returns MachineDetails rather than
		/// ManagedMachineDetails.
		/// </summary>
		Task<MachineDetails> FindAsync(string machineName, string machineDomain, CancellationToken cancellationToken);

		Task<IReadOnlyList<ManagedMachineDetails>> FindAsync(IReadOnlyCollection<int> machineIds, CancellationToken cancellationToken);

		Task UpdateAsync(UpdateMachinePropertySpec updateMachineDetails, CancellationToken cancellationToken);
	}
}
