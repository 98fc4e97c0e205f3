using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.ApplicationControl;

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
    /// <summary>
    /// Represents a concrete implementation of <see cref="IExecutableEventSummaryRepository"/> that will persist and find <see cref="ExecutableEventSummary"/> objects to and from a Microsoft® SQL Server™ database.
    /// </summary>
    public sealed class DbExecutableEventSummaryRepository : IExecutableEventSummaryRepository
    {
        /// <summary>
        /// All methods obtain their connection from this dispenser, whether it was built from a
        /// connection string or wraps an existing connection.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Instantiates a new instance of <see cref="DbExecutableEventSummaryRepository"/> using the connection string found in the application's configuration file.
        /// </summary>
        public DbExecutableEventSummaryRepository() : this(DatabaseConfiguration.ConnectionString) { }

        /// <summary>
        /// Instantiates a new instance of <see cref="DbExecutableEventSummaryRepository"/> using the connection string specified.
        /// </summary>
        /// <param name="connectionString"></param>
        public DbExecutableEventSummaryRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Instantiates a new instance of <see cref="DbExecutableEventSummaryRepository"/> using an existing connection.
        /// </summary>
        /// <param name="existingConnection"></param>
        public DbExecutableEventSummaryRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        /// <summary>
        /// Finds all instances of <see cref="ExecutableEventSummary"/> objects representing the given events over a given time period.
        /// </summary>
        /// <param name="raisedOnOrAfter">The inclusive lower bounds of a bracket for which to search.</param>
        /// <param name="raisedOnOrBefore">The inclusive upper bounds of a bracket for which to search.</param>
        /// <param name="eventIds">The events for which to search.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>A read-only collection of <see cref="ExecutableEventSummary"/> objects representing the query results.</returns>
        public async Task<IReadOnlyList<ExecutableEventSummary>> FindAsync(DateTime raisedOnOrAfter, DateTime raisedOnOrBefore, IReadOnlyCollection<int> eventIds, CancellationToken cancellationToken)
        {
            // Validate arguments
            Argument.NotNullOrEmpty(eventIds, "eventIds");

            // Unlike the event search, the date bounds are not checked, so an inverted range
            // reaches the query unchanged.
            IList<ExecutableEventSummaryAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // An empty or null eventIds list is rejected above, so the query always has at
                // least one event type.
                var ids = new IdCollection(eventIds);
                var persistManager = new ExecutableEventSummaryPersistManager(conn);
                // Both date bounds are documented as inclusive, so events at either end of the
                // range are counted.
                accessors = await persistManager.SelectByDateRangeEventIdsAsync(raisedOnOrAfter, raisedOnOrBefore, ids, cancellationToken).ConfigureAwait(false);
            }

            // Accessors are bound after the connection is disposed, so the summaries hold data
            // only.
            return ExecutableEventSummary.Bind(accessors);
        }
    }
}
