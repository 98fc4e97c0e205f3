using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.ApplicationControl;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
    /// <summary>
    /// Represents a concrete implementation of <see cref="IACEventRepository"/> that will persist and find <see cref="ACEvent"/> objects to and from a Microsoft® SQL Server™ database.
    /// </summary>
    public sealed class DbACEventRepository : IACEventRepository
    {
        /// <summary>
        /// All methods obtain their connection from this dispenser, whether it was built from a
        /// connection string or wraps an existing connection.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Instantiates a new instance of <see cref="DbACEventRepository"/> using the connection string found in the application's configuration file.
        /// </summary>
        public DbACEventRepository() : this(DatabaseConfiguration.ConnectionString) { }

        /// <summary>
        /// Instantiates a new instance of <see cref="DbACEventRepository"/> using the connection string specified.
        /// </summary>
        /// <param name="connectionString"></param>
        public DbACEventRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Instantiates a new instance of <see cref="DbACEventRepository"/> using an existing connection.
        /// </summary>
        /// <param name="connection"></param>
        public DbACEventRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// Removes all the events in the data store before the cutoff date 
        /// </summary>
        /// <param name="cutoff"></param>
        /// <param name="eventsToKeep"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>A tuple representing the number of event instances and the number of events rows that were removed, in that order.</returns>
        public async Task<(int, int)> DeleteACEventsHistoricalAsync(DateTime? cutoff, int? eventsToKeep, CancellationToken cancellationToken)
        {
            // At least one limit is needed; with both null nothing would say which events to
            // remove.
            if (cutoff == null && eventsToKeep == null)
            {
                throw new ArgumentException(Resources.CutoffAndScansToKeepCannotBeNull);
            }

            // When both limits are given, how they combine is decided in the persist manager; this
            // method only checks that one is set.
            using (var conn = _conn.AcquireConnection())
            {
                // Unlike the save path, no transaction is created here, so the purge runs in
                // whatever transaction the connection already has, if any.
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new ACEventPersistManager(conn);
                // The first value counts event instances and the second counts event rows, as the
                // summary states.
                return await persistManager.DeleteACEventInfoHistoricalAsync(cutoff, eventsToKeep, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Finds all instances of <see cref="ACEvent"/> objects representing the given events for a specified machine over a given time period.
        /// </summary>
        /// <param name="machineName">The name of the machine.</param>
        /// <param name="userName">The username who encountered the event.</param>
        /// <param name="raisedOnOrAfter">The inclusive lower bounds of a bracket for which to search.</param>
        /// <param name="raisedOnOrBefore">The inclusive upper bounds of a bracket for which to search.</param>
        /// <param name="eventIds">The events for which to search.</param>
        /// <param name="cancellationToken"></param>
        /// <returns>A read-only collection of <see cref="ACEvent"/> objects representing the query results.</returns>
        public async Task<IReadOnlyList<ACEvent>> FindAsync(string machineName, string userName, DateTime raisedOnOrAfter, DateTime raisedOnOrBefore, IReadOnlyCollection<int> eventIds, CancellationToken cancellationToken)
        {
            // Validate arguments
            Argument.NotNullOrEmpty(eventIds, "eventIds");
            // Equal bounds are allowed because both are inclusive, which selects events raised at
            // exactly that instant.
            if (raisedOnOrAfter > raisedOnOrBefore)
                throw new ArgumentException(Resources.InvalidDateRange, "raisedOnOrAfter");

            // An empty or null eventIds list is rejected above, so the query always has at least
            // one event type to match.
            var ids = new IdCollection(eventIds);
            // machineName and userName are not validated here and go to the query as given.
            IList<ACEventAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new ACEventPersistManager(conn);
                accessors = await persistManager.SelectByMachineNameUserNameRaisedOnEventIdsAsync(machineName, userName, raisedOnOrAfter, raisedOnOrBefore, ids, cancellationToken).ConfigureAwait(false);
            }

            // Binding after the connection is closed means the returned events hold data only,
            // with no open connection behind them.
            return ACEvent.Bind(accessors);
        }
    }
}
