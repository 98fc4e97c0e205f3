/*
 * Looks up machine records by id or by name, finds machine ids within given machine groups that
 * match three custom property strings, and finds the platforms for scan machine ids.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace MELRERO.Data.Services.Machines
{
	public interface IMachineRepository : IRepository
	{
		Task<IReadOnlyList<Machine>> FindAsync(IEnumerable<int> ids, CancellationToken cancellationToken);

		/// <summary>
		/// Find machines by given names.
		/// Case insensitive
		/// </summary>
		Task<IReadOnlyList<Machine>> FindAsync(IEnumerable<string> names, CancellationToken cancellationToken);

		/// <summary>
		/// The three custom property strings are declared non-nullable under the nullable context.
		/// </summary>
		Task<IReadOnlyList<int>> FindIdsByMachineGroupIdAndCustomXAsync(IEnumerable<int> machineGroupIds, string customProperty1, string customProperty2, string customProperty3, CancellationToken cancellationToken);

		Task<IReadOnlyList<Platform>> FindPlatformsByScanMachineIdsAsync(IEnumerable<int> scanMachineIds, CancellationToken cancellationToken);
	}
}
