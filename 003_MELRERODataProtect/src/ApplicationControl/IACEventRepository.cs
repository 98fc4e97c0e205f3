using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.ApplicationControl.DbAccess;

namespace MELRERO.Data.Protect.ApplicationControl
{
    /// <summary>
    /// Event lookup and age-based cleanup for application control events.
    /// </summary>
    public interface IACEventRepository : IRepository
    {
        /// <summary>
        /// Both time bounds are inclusive, per the parameter names.
        /// </summary>
        Task<IReadOnlyList<ACEvent>> FindAsync(string machineName, string userName, DateTime raisedOnOrAfter, DateTime raisedOnOrBefore, IReadOnlyCollection<int> eventIds, CancellationToken cancellationToken);

        /// <summary>
        /// Removes aged-out events based on criteria.
        /// </summary>
        /// <param name="cutoff">Any event entries raised on date before this are removed</param>
        /// <param name="eventsToKeep">After processing events older than cutoff, count of entries to retain. Can be NULL or negative to retain all. Zero retains none.</param>
        /// <remarks>
        /// Unlike most existing DbMaintenance stored procedures, this persist method purposely does not use the
        /// ApplicationControl.ACEvent view, but rather does a direct UDT Bulk copy operation into a temp table
        /// followed by a join removal.
        /// </remarks>
        Task<(int oldRowsRemoved, int excessRowsRemoved)> DeleteACEventsHistoricalAsync(DateTime? cutoff, int? eventsToKeep, CancellationToken cancellationToken);
    }
}
