/*
 * Declares a single query for executable event summaries raised inside a date window and limited
 * to a collection of event ids. Both date bounds are non-nullable here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.ApplicationControl.DbAccess;

namespace MELRERO.Data.Protect.ApplicationControl
{
    public interface IExecutableEventSummaryRepository : IRepository
    {
        Task<IReadOnlyList<ExecutableEventSummary>> FindAsync(DateTime raisedOnOrAfter, DateTime raisedOnOrBefore, IReadOnlyCollection<int> eventIds, CancellationToken cancellationToken);
    }
}
