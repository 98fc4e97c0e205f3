/*
 * Reads, soft-deletes and purges PowerShell run history and removes single PowerShell scans. Each
 * call draws its own connection from the shared dispenser, opens it and hands it to a freshly
 * created persist manager that does the database work. Rows come back as accessors and are bound
 * to PowerShellRunResult objects only after the connection's using block has ended. RemoveAsync
 * runs in its own committable transaction, while SoftDeleteRunsHistoricalAsync requires the
 * connection to have joined a transaction the caller already holds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.PowerShell.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services;

namespace MELRERO.Data.Protect.PowerShell
{
    public sealed class DbPowerShellRunRepository : IPowerShellRunRepository
    {
        /// <summary>
        /// Shared by every method; each method acquires a connection from it and disposes that
        /// connection in a using block before returning.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Falls back to the connection string from DatabaseConfiguration.
        /// </summary>
        public DbPowerShellRunRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbPowerShellRunRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbPowerShellRunRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        public async Task<(int runs, int machines)> DeleteMarkedRunsAsync(CancellationToken cancellationToken)
        {
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new PowerShellRunPersistManager(conn);
                // No transaction is created here; the returned pair is the manager's count of
                // deleted runs and machines, passed straight through.
                return await manager.DeletePowerShellRunHistoricalAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<IReadOnlyList<PowerShellRunResult>> FindAsync(DateTime? cutoff, CancellationToken cancellationToken)
        {
            (IList<ScansAccessor> scanAccessors, IList<PowerShellRunAccessor> powerShellRunAccessors, IList<PowerShellMachineResultAccessor> powerShellMachineAccessors) tuple;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new PowerShellRunPersistManager(conn);
                tuple = await manager.SelectSinceAsync(cutoff, cancellationToken).ConfigureAwait(false);
            }

            // Binding happens after the connection is disposed and combines the scan, run and
            // machine rows into run results.
            return PowerShellRunResult.Bind(tuple.scanAccessors, tuple.powerShellRunAccessors, tuple.powerShellMachineAccessors);
        }

        public async Task RemoveAsync(int scanId, CancellationToken cancellationToken)
        {
            Argument.Positive(scanId, nameof(scanId));
            // The single id is wrapped in an IdCollection because the scan delete takes a
            // collection.
            var collection = new IdCollection(new[] { scanId });
            var inconsistentType = false;

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = _conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    var manager = new ScansPersistManager(conn);
                    // Passing ScanType.PowerShell lets the manager report through the returned
                    // flag that the scan's type did not match; the commit that follows happens
                    // either way.
                    inconsistentType = await manager.DeleteScanAndRelationshipsAsync(collection, ScanType.PowerShell, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }

            // The NotFoundException is raised only after the transaction has been committed and
            // disposed, so the database work is already finished when the caller sees it.
            if (inconsistentType)
            {
                throw new NotFoundException(string.Format(CultureInfo.CurrentCulture, Resources.ScanTypeNotFoundForDeletion_1, ScanType.PowerShell));
            }
        }

        public async Task<IReadOnlyList<PowerShellRunResult>> SoftDeleteRunsHistoricalAsync(DateTime? cutoff, int? runsToKeep, Guid consoleId, CancellationToken cancellationToken)
        {
            // At least one limit is required: cutoff null with runsToKeep 5 passes, but both null
            // throws before any connection is opened.
            if (!cutoff.HasValue && !runsToKeep.HasValue)
            {
                throw new ArgumentException(Resources.CutoffAndScansToKeepCannotBeNull);
            }

            IList<PowerShellRunAccessor> powerShellRunAccessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                // No transaction is created here, so the update proceeds only when the opened
                // connection has joined a transaction the caller holds, and committing it is left
                // to that caller.
                if (conn.Enlisted == false)
                {
                    throw new InvalidOperationException(Resources.MustBeEnlisted);
                }
                // Can't do this in a GetAwaiter().GetResult() because it will cause a deadlock if this happens to run on the web request so we rely on the caller to await the result
                var manager = new PowerShellRunPersistManager(conn);
                powerShellRunAccessors = await manager.UpdateDeletedAndSelectAsync(cutoff, runsToKeep, consoleId, cancellationToken).ConfigureAwait(false);
            }

            // Only run rows are bound here, unlike FindAsync, which also attaches scan and machine
            // rows.
            return PowerShellRunResult.Bind(powerShellRunAccessors);
        }
    }
}
