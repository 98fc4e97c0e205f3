using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.AssetInventory.Software.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;


namespace MELRERO.Data.Protect.AssetInventory.Software
{
    /// <summary>
    /// This class implements <see cref="IDetectedSoftwareRepository"/> by querying the MELRERO database on a DB instance.
    /// </summary>
    public sealed class DbDetectedSoftwareRepository : IDetectedSoftwareRepository
    {
        #region Private Fields...
        /// <summary>
        /// Either a fresh connection from a connection string or one supplied by the caller, such
        /// as the batch's save connection.
        /// </summary>
        private readonly ConnectionDispenser _connection;
        #endregion

        #region Constructor...
        /// <summary>
        /// Initializes an instance of <see cref="DbDetectedSoftwareRepository"/>.
        /// </summary>
        public DbDetectedSoftwareRepository() : this(DatabaseConfiguration.ConnectionString)
        {}


        /// <summary>
        /// Initializes an instance of <see cref="DbDetectedSoftwareRepository"/> with the specified database connection
        /// string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public DbDetectedSoftwareRepository(string connectionString) 
        {
            _connection = new ConnectionDispenser(connectionString);
        }
        /// <summary>
        /// Initializes an instance of <see cref="DbDetectedSoftwareRepository"/> with the specified database connection.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public DbDetectedSoftwareRepository(Connection connection)
        {
            _connection = new ConnectionDispenser(connection);
        }
        #endregion

        #region Public Methods...
        /// <summary>
        /// Asynchronously associates the collection of detected software to the scanned machine it was detected on.
        /// </summary>
        /// <param name="detectedSoftware">The collection of <see cref="DetectedSoftware"/> to persist.</param>
        /// <param name="cancellationToken">The cancellation token for this operation.</param>
        public async Task AddAsync(IEnumerable<DetectedSoftware> detectedSoftware, CancellationToken cancellationToken)
        {
            Argument.NotNull(detectedSoftware, nameof(detectedSoftware));
            // An empty collection returns before any connection is acquired. The sequence may be
            // enumerated more than once, so a lazy source is evaluated again.
            if (!detectedSoftware.Any()) return;

            // When the connection is already part of a transaction, no local one is made and the
            // insert joins the caller's unit of work; otherwise a local transaction wraps the bulk
            // insert.
            using (var conn = _connection.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var accessors = detectedSoftware.Select(detected => detected.Accessor);
                var manager = new DetectedSoftwareAssetPersistManager(conn);
                await manager.BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
      
                // Only a locally created transaction is committed here; an enlisted caller commits
                // or rolls back itself.
                if (tx != null) await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Asynchronously gets all software detected on the scanned collection of machines identified by the specified
        /// collection of scan machine identifiers.
        /// </summary>
        /// <param name="scanMachineIds">The collection of scan machine identifiers to retrieve detected software for.</param>
        /// <param name="cancellationToken">The cancellation token for this operation.</param>
        /// <returns>A collection of <see cref="DetectedSoftware"/> detected on the specified scan machine identifiers.</returns>
        public async Task<IReadOnlyList<DetectedSoftware>> FindByScanMachineIdsAsync(IEnumerable<int> scanMachineIds, CancellationToken cancellationToken)
        {
            Argument.NotNull(scanMachineIds, nameof(scanMachineIds));

            // An empty id set returns an empty array without touching the database.
            var ids = new IdCollection(scanMachineIds);
            if (ids.Count == 0) return Array.Empty<DetectedSoftware>();

            Tuple<IList<SoftwareTitleAccessor>, IList<DetectedSoftwareAssetAccessor>> results;
            using (var conn = _connection.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new DetectedSoftwareAssetPersistManager(conn);
                results = await manager.SelectSoftwareAssetsByScanMachineIdsAsync(ids, cancellationToken).ConfigureAwait(false);
            }
            // Item1 holds the titles and Item2 the detected rows that are joined to them by title
            // id in Bind.
            return DetectedSoftware.Bind(results.Item1, results.Item2);
        }
        #endregion
    }
}
