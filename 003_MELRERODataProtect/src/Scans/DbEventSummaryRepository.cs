using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Scans.DbAccess;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Configuration;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// Database concrete implementation of <see cref="IEventSummaryRepository"/>
    /// </summary>
    public sealed class DbEventSummaryRepository : IEventSummaryRepository, IRepository
    {
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Instantiates a new <see cref="DbEventSummaryRepository" /> using the <see cref="DatabaseConfiguration" /> connection string.
        /// </summary>
        public DbEventSummaryRepository() : this(DatabaseConfiguration.ConnectionString) { }

        /// <summary>
        /// Instantiates a new <see cref="DbEventSummaryRepository" /> using the specified <paramref name="connectionString" />.
        /// </summary>
        /// <param name="connectionString">The connectionString to be used when creation new connections on each operation.</param>
        public DbEventSummaryRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Instantiates a new <see cref="DbEventSummaryRepository" /> using the specified <paramref name="connection"/>.
        /// </summary>
        public DbEventSummaryRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }
                
        /// <summary>
        /// Finds all agentless scans and deployments from the specified user created after <paramref name="earliestTime"/>.
        /// </summary>
        /// <param name="earliestTime">The earliest time to retrieve scans from.</param>
        /// <param name="userName">The user name of the user creating the <see cref="EventSummary"/></param>
        public async Task<IReadOnlyList<EventSummary>> FindAgentlessScansAndDeploymentsAsync(DateTime earliestTime, string userName, CancellationToken cancellationToken)
        {
            IList<EventSummaryAccessor> accessors;
            // The connection is disposed before binding, so EventSummary.Bind works only on rows
            // already read.
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persist = new EventSummaryPersistManager(conn);
                // The user name is passed before the earliest time, the reverse of this method's
                // own parameter order.
                accessors = await persist.SelectAllAgentlessScansAndDeploymentsByUserAsync(userName, earliestTime, cancellationToken).ConfigureAwait(false);
            }

            return EventSummary.Bind(accessors);
        }

        /// <summary>
        /// Finds a single deployment event based on the passed in <paramref name="eventSummaryId"/>.
        /// </summary>
        /// <param name="eventSummaryId">The id used to retrieve the deployment scan.</param>
        public async Task<EventSummary> FindDeploymentAsync(int eventSummaryId, CancellationToken cancellationToken)
        {
            EventSummaryAccessor accessor;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persist = new EventSummaryPersistManager(conn);
                // The deployment lookup and the scan lookup below use different queries for the
                // same kind of id, so an id of one kind is looked up only through its own query.
                accessor = await persist.SelectSingleDeploymentEventSummaryAsync(eventSummaryId, cancellationToken).ConfigureAwait(false);
            }

            // The result is whatever EventSummary.Bind makes of the accessor, including when no
            // row matched the id.
            return EventSummary.Bind(accessor);
        }

        /// <summary>
        /// Finds a single scan event based on the passed in <paramref name="eventSummaryId"/>.
        /// </summary>
        /// <param name="eventSummaryId">The id used to retrieve the scan.</param>
        public async Task<EventSummary> FindScanAsync(int eventSummaryId, CancellationToken cancellationToken)
        {
            EventSummaryAccessor accessor;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persist = new EventSummaryPersistManager(conn);
                accessor = await persist.SelectSingleScanEventSummaryAsync(eventSummaryId, cancellationToken).ConfigureAwait(false);
            }

            return EventSummary.Bind(accessor);
        }

        /// <summary>
        /// Finds all scans and deployments from the specified user.
        /// </summary>
        /// <param name="userName">The user name of the user creating the <see cref="EventSummary"/></param>
        /// <returns><see cref="IReadOnlyList{EventSummary}"/></returns>
        public async Task<IReadOnlyList<EventSummary>> FindScansAndDeploymentsAsync(string userName, CancellationToken cancellationToken)
        {
            IList<EventSummaryAccessor> eventSummaryAccessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persistManager = new EventSummaryPersistManager(conn);
                // Unlike the agentless query above, this one applies no time limit and returns
                // every scan and deployment for the user.
                eventSummaryAccessors = await persistManager.SelectAllScansAndDeploymentsByUserAsync(userName, cancellationToken).ConfigureAwait(false);
            }

            return EventSummary.Bind(eventSummaryAccessors);
        }
    }
}
