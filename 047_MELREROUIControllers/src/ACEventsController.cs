/*
 * Turns loosely specified filters into concrete query arguments and runs them through the
 * repositories. Missing range ends become DateTime.MinValue and the current UTC time. When the
 * caller passes no ids, the instance method substitutes an event-id set chosen at construction.
 * The static summary query has no such fallback and requires ids.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.ApplicationControl;

namespace MELRERO.UI.Controllers
{
    public sealed class ACEventsController
    {
        /// <summary>
        /// Fallback id set for FindAsync, used unchanged whenever a caller passes an empty
        /// collection.
        /// </summary>
        private readonly IReadOnlyCollection<int> _validEventIds;

        public ACEventsController(IReadOnlyCollection<int> validEventIds)
        {
            _validEventIds = validEventIds;
        }

        public Task<IReadOnlyList<ACEvent>> FindAsync(string machine, string user, (DateTime? From, DateTime? To) dateRange, IReadOnlyCollection<int> eventIds, CancellationToken cancellationToken)
        {
            Argument.NotNull(eventIds, nameof(eventIds));
            var from = dateRange.From == null ? DateTime.MinValue : dateRange.From.Value;
            // The upper bound is read when FindAsync is called, not when the query runs; for
            // example (null, null) searches from DateTime.MinValue to the UTC instant of this
            // call.
            var to = dateRange.To == null ? DateTime.UtcNow : dateRange.To.Value;
            if (eventIds.Count == 0)
            {
                eventIds = _validEventIds;
            }
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IACEventRepository>().FindAsync(machine, user, from, to, eventIds, cancellationToken));
        }

        public static Task<IReadOnlyList<ExecutableEventSummary>> FindSummaryAsync((DateTime? From, DateTime? To) dateRange, IReadOnlyCollection<int> eventIds, CancellationToken cancellationToken)
        {
            // Here an empty id collection is rejected instead of widened, since this static method
            // has no access to an instance's fallback set.
            Argument.NotNullOrEmpty(eventIds, nameof(eventIds));
            var from = dateRange.From == null ? DateTime.MinValue : dateRange.From.Value;
            var to = dateRange.To == null ? DateTime.UtcNow : dateRange.To.Value;
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IExecutableEventSummaryRepository>().FindAsync(from, to, eventIds, cancellationToken));
        }
    }
}
