/*
 * Reads detected patch details for a collection of machines, taking whole MachineSummary objects
 * rather than ids.
 */
using MELRERO.Data.Protect.Machines;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Nix
{
	public interface IDetectedPatchRepository : IRepository
	{
		Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(IReadOnlyCollection<MachineSummary> machineSummaries, CancellationToken cancellationToken);
	}
}
