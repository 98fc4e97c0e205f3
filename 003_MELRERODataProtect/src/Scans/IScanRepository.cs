/*
 * Looks up scans by int id, by id list, by Guid or by a filtered query, and also renames them,
 * checks completion, and deletes them singly, in bulk, or by age and count.
 */
using MELRERO.Engines;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Scans
{
    public interface IScanRepository : IRepository
    {
        #region Methods

        Task DeleteScanAsync(int scanId, ScanType scanType, CancellationToken cancellationToken);

        Task DeleteScansAsync(IEnumerable<int> scanIds, ScanType scanType, CancellationToken cancellationToken);

        /// <summary>
        /// Both cutoff and scansToKeep are nullable, and the result reports scans deleted and scan
        /// relationships deleted separately.
        /// </summary>
        Task<(int ScansDeleted, int ScanRelationshipsDeleted)> DeleteScansHistoricalAsync(ScanType scanType, DateTime? cutoff, int? scansToKeep, CancellationToken cancellationToken);

        Task<Scan> FindAsync(int id, CancellationToken cancellationToken);

        Task<IReadOnlyList<Scan>> FindAsync(IEnumerable<int> ids, CancellationToken cancellationToken);

        /// <summary>
        /// Filters by name, an optional date range and latestId, capped at maxResults, for one scan
        /// type and one source type.
        /// </summary>
        Task<IReadOnlyList<Scan>> FindAsync(string name, DateTime? onOrAfter, DateTime? onOrBefore, int? latestId, int maxResults, ScanType scanType, SourceType sourceType, CancellationToken cancellationToken);

        /// <returns>Return the last scan of the given ScanId.</returns>
        Task<Scan> FindAsync(Guid id, CancellationToken cancellationToken);

        /// <returns>Return true if the last scan of the given ScanId is finished, false otherwise.</returns>
        Task<bool> IsCompleteAsync(Guid id, CancellationToken cancellationToken);

        Task RenameAsync(int scanId, string newName, CancellationToken cancellationToken);

        #endregion
    }
}
