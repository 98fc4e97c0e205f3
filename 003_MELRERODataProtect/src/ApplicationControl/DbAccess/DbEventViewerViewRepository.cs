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
using MELRERO.Data.Services;

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
    /// <summary>
    /// Represents a concrete implementation of <see cref="IEventViewerViewRepository"/> that will persist and find <see cref="EventViewerView"/> objects to and from a Microsoft® SQL Server™ database.
    /// </summary>
    public sealed class DbEventViewerViewRepository : IEventViewerViewRepository
    {
        /// <summary>
        /// All methods obtain their connection from this dispenser, whether it was built from a
        /// connection string or wraps an existing connection.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Instantiates a new instance of <see cref="DbEventViewerViewRepository"/> using the connection string found in the application's configuration file.
        /// </summary>
        public DbEventViewerViewRepository() : this(DatabaseConfiguration.ConnectionString) { }

        /// <summary>
        /// Instantiates a new instance of <see cref="DbEventViewerViewRepository"/> using the connection string specified.
        /// </summary>
        public DbEventViewerViewRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Instantiates a new instance of <see cref="DbEventViewerViewRepository"/> using an existing connection.
        /// </summary>
        /// <param name="existingConnection"></param>
        public DbEventViewerViewRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        /// <summary>
        /// Inserts or updates an event viewer view in the database.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="cancellationToken"></param>
        public async Task AddOrUpdateAsync(EventViewerView view, CancellationToken cancellationToken)
        {
            Argument.NotNull(view, "view");

            // When the connection is already enlisted in an ambient transaction, no local
            // transaction is created and committing is left to that outer scope.
            using (var connection = _conn.AcquireConnection())
            {
                // A null tx is passed on to OpenAsync so that the connection joins the existing
                // enlistment and does not start its own.
                using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
                {
                    // Opening inside the using block ensures the local transaction rolls back on
                    // any exception below.
                    await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    //Insert or update the view
                    var persistManager = new EventViewerViewPersistManager(connection);
                    // The second tuple item signals a concurrency conflict and the third a missing
                    // row; either one throws before commit, so nothing is saved.
                    var result = await persistManager.InsertOrUpdateAsync(view.Accessor, cancellationToken).ConfigureAwait(false);

                    // Check for errors
                    if (result.Item2)
                        throw new StaleDataException();

                    // A missing row is treated as an error and not as a new insert, so a view
                    // deleted by someone else is not recreated.
                    if (result.Item3)
                        throw new NotFoundException();

                    // Only the transaction created here is committed; an outer transaction stays
                    // under the caller's control.
                    if (tx != null)
                        await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Returns all instances of <see cref="EventViewerView"/> objects in the datastore.
        /// </summary>
        /// <param name="cancellationToken"></param>
        public async Task<IReadOnlyList<EventViewerView>> FindAsync(CancellationToken cancellationToken)
        {
            // Returns an empty list and not null when no views exist, because Bind over a sequence
            // always produces an array.
            IList<EventViewerViewAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var manager = new EventViewerViewPersistManager(conn);
                accessors = await manager.SelectAllAsync(cancellationToken).ConfigureAwait(false);
            }

            return EventViewerView.Bind(accessors);
        }

        /// <summary>
        /// Finds the instance of <see cref="EventViewerView"/> with the specified identifier.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        public async Task<EventViewerView> FindAsync(int id, CancellationToken cancellationToken)
        {
            // The single-item Bind turns a missing row into null, so callers must check for null
            // instead of catching an exception.
            EventViewerViewAccessor accessor;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new EventViewerViewPersistManager(conn);
                accessor = await persistManager.SelectObjectAsync(new EventViewerViewKey(id), cancellationToken).ConfigureAwait(false);
            }

            return EventViewerView.Bind(accessor);
        }

        /// <summary>
        /// Finds the instance of <see cref="EventViewerView"/> with the specified case-insensitive name.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="cancellationToken"></param>
        public async Task<EventViewerView> FindAsync(string name, CancellationToken cancellationToken)
        {
            // Null or empty names are rejected; the summary says matching is case-insensitive, and
            // that is decided by the persist manager's query.
            Argument.NotNullOrEmpty(name, "name");

            EventViewerViewAccessor accessor;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new EventViewerViewPersistManager(conn);
                accessor = await persistManager.SelectByNameAsync(name, cancellationToken).ConfigureAwait(false);
            }

            // Returns null when no view has that name.
            return EventViewerView.Bind(accessor);
        }

        /// <summary>
        /// Deletes an instance of <see cref="EventViewerView"/> from the datastore.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        public async Task RemoveAsync(int id, CancellationToken cancellationToken)
        {
            // Follows the same enlistment rule as AddOrUpdateAsync: it commits itself only when it
            // created the transaction.
            using (var connection = _conn.AcquireConnection())
            {
                using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
                {
                    await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    var persistManager = new EventViewerViewPersistManager(connection);
                    // No result is checked, so removing an id that does not exist does not raise
                    // an error here.
                    await persistManager.DeleteObjectAsync(new EventViewerViewKey(id), cancellationToken).ConfigureAwait(false);

                    if (tx != null)
                        await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
