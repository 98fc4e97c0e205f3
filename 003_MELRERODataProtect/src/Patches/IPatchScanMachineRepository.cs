/*
 * Reads patch scan machine summaries by scan Guid with nullable count and start, by int scan id
 * with a nullable cutoff date, or by several scan ids.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Patches
{
	public interface IPatchScanMachineRepository : IRepository
	{
		Task<IReadOnlyList<PatchScanMachineSummary>> FindAsync(Guid scanUid, int? count, int? start, CancellationToken cancellationToken);

		Task<IReadOnlyList<PatchScanMachineSummary>> FindByScanIdAgeCutoffAsync(int scanId, DateTime? cutoffAge, CancellationToken cancellationToken);

		Task<IReadOnlyList<PatchScanMachineSummary>> FindByScanIdsAsync(IEnumerable<int> scanIds, CancellationToken cancellationToken);
	}
}
