/*
 * Reads PowerShell run results, removes them by scan id, and clears old runs by soft-deleting them
 * and then deleting the marked ones.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.PowerShell
{
    public interface IPowerShellRunRepository : IRepository
    {
        #region Methods

        /// <summary>
        /// Returns a pair of counts, named runs and machines.
        /// </summary>
        Task<(int runs, int machines)> DeleteMarkedRunsAsync(CancellationToken cancellationToken);

        Task<IReadOnlyList<PowerShellRunResult>> FindAsync(DateTime? cutoff, CancellationToken cancellationToken);

        Task RemoveAsync(int scanId, CancellationToken cancellationToken);

        /// <summary>
        /// Both cutoff and runsToKeep are nullable, and the call is scoped to one console id.
        /// </summary>
        Task<IReadOnlyList<PowerShellRunResult>> SoftDeleteRunsHistoricalAsync(DateTime? cutoff, int? runsToKeep, Guid consoleId, CancellationToken cancellationToken);

        #endregion
    }
}
