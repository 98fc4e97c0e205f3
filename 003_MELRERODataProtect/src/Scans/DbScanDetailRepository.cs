/*
 * Loads one scan's details: the scan row, its resolution results and, in one variant, a summary
 * for each scanned machine. Each call uses its own connection. Both methods return null unless the
 * scan select yields exactly one row. Machine summaries are queried only after that check passes,
 * and only by FindAsync.
 */
namespace MELRERO.Data.Protect.Scans
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Resolution.DbAccess;
    using MELRERO.Data.Protect.Scans.DbAccess;

    public sealed class DbScanDetailRepository :
        IScanDetailRepository
    {
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Falls back to the connection string held by DatabaseConfiguration.
        /// </summary>
        public DbScanDetailRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbScanDetailRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbScanDetailRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// Both queries run on the same open connection, one after the other.
        /// </summary>
        public async Task<ScanDetail> FindAsync(
            int scanId,
            CancellationToken cancellationToken)
        {
            IList<ScansAccessor> scans;
            IList<ResolutionResultAccessor> resolutionResultAccessors;
            IList<ScanMachineSummaryAccessor> scanMachineSummaries;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                ScansPersistManager scansPersistManager = new ScansPersistManager(conn);

                (scans, resolutionResultAccessors) =
                    await scansPersistManager.SelectDetailsByScanIdAsync(scanId, cancellationToken)
                        .ConfigureAwait(false);

                // Zero rows and more than one row both give null, and the machine summaries are
                // then never queried.
                if (scans.Count != 1)
                {
                    return null;
                }

                ScanMachineSummaryPersistManager scanMachineSummaryPersistManager =
                    new ScanMachineSummaryPersistManager(conn);

                scanMachineSummaries =
                    await scanMachineSummaryPersistManager.SelectByScanIdAsync(scanId, cancellationToken)
                        .ConfigureAwait(false);
            }

            // Binding happens after the connection is disposed, and only the first scan row is
            // kept.
            return new ScanDetail(
                scans[0],
                ScanMachineSummary.Bind(scanMachineSummaries),
                MELRERO.Data.Protect.Resolution.ResolutionResult.Bind(resolutionResultAccessors));
        }

        /// <summary>
        /// Reads scans through SelectDetailsWithContainerResoltuionErrorsByScanIdAsync instead of
        /// the plain details select and skips the machine query. ScanMachineSummaries comes back as
        /// an empty array, not null.
        /// </summary>
        public async Task<ScanDetail> FindWithoutMachineInformationAsync(
            int scanId,
            CancellationToken cancellationToken)
        {
            IList<ScansAccessor> scans;
            IList<ResolutionResultAccessor> resolutionResultAccessors;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                ScansPersistManager scansPersistManager = new ScansPersistManager(conn);

                (scans, resolutionResultAccessors) =
                    await scansPersistManager
                        .SelectDetailsWithContainerResoltuionErrorsByScanIdAsync(scanId, cancellationToken)
                        .ConfigureAwait(false);

                if (scans.Count != 1)
                {
                    return null;
                }
            }

            return new ScanDetail(
                scans[0],
                new ScanMachineSummary[] { },
                MELRERO.Data.Protect.Resolution.ResolutionResult.Bind(resolutionResultAccessors));
        }
    }
}
