using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace MELRERO.Data.Protect.AssetInventory
{
    /// <summary>
    /// Reads scanned-machine summaries; every call takes its own connection from the dispenser and
    /// releases it before binding the results.
    /// </summary>
    public sealed class DbAssetScanMachineRepository : IAssetScanMachineRepository
    {
        #region Private Fields
        private readonly ConnectionDispenser _conn;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes an instance of <see cref="DbAssetScanMachineRepository"/>.
        /// </summary>
        public DbAssetScanMachineRepository() : this(DatabaseConfiguration.ConnectionString)
        {}

        /// <summary>
        /// Initializes an instance of <see cref="DbAssetScanMachineRepository"/> with the specified database connection string.
        /// </summary>
        /// <param name="connectionString">The database connection string.</param>
        public DbAssetScanMachineRepository(string connectionString)
        {
            // Builds the dispenser from a connection string, used by the parameterless constructor
            // with the configured database.
            _conn = new ConnectionDispenser(connectionString);
        }
        /// <summary>
        /// Initializes an instance of <see cref="DbAssetScanMachineRepository"/> with the specified database connection.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public DbAssetScanMachineRepository(Connection connection)
        {
            // Builds the dispenser around a caller-supplied connection, so these reads can run on
            // the caller's connection.
            _conn = new ConnectionDispenser(connection);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Asynchronously gets details from the database of the devices that were scanned in the specified asset scan.
        /// </summary>
        /// <param name="scanId">The identifier of the asset scan to examine.</param>
        /// <param name="cutoffAge">The optional cutoff age against which to compare the last modified timestamp of the scanned machines.</param>
        /// <param name="cancellationToken">The cancellation token for this operation.</param>
        public async Task<IReadOnlyList<AssetScanMachineSummary>> FindByScanIdAgeCutoffAsync(int scanId, DateTime? cutoffAge, CancellationToken cancellationToken )
        {
            IList<AssetScanMachineSummaryAccessor> accessors;
            // The connection is disposed before binding; this works because Bind only wraps
            // accessors already read into memory.
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AssetScanMachineSummaryPersistManager(connection);
                // A null cutoffAge is passed through as is to the persist manager.
                accessors = await manager.SelectByScanIdAgeCutoffAsync(scanId, cutoffAge, cancellationToken).ConfigureAwait(false);
            }
            return AssetScanMachineSummary.Bind(accessors);
        }
        #endregion
    }
}
