using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services;
using MELRERO.Engines;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// The database implementation of the scan repository.
    /// </summary>
    /// <threadsafety static="true" instance="false" />
    public sealed class DbScanRepository : IScanRepository, IRepository
    {
        #region Fields

        /// <summary>
        /// The connection dispenser.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DbScanRepository"/> class using the default connection string, <see
        /// cref="DatabaseConfiguration.ConnectionString"/>.
        /// </summary>
        public DbScanRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbScanRepository"/> class using the provided connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public DbScanRepository(string connectionString)
        {
            // The repository opens and releases its own connections from this connection string
            // for each call.
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbScanRepository"/> class using the provided connection.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public DbScanRepository(Connection connection)
        {
            // Calls go through the provided connection, so an ambient transaction it is enlisted
            // in decides whether deletes and renames commit here or with the caller.
            _conn = new ConnectionDispenser(connection);
        }

        #endregion Constructors

        #region Methods

        #region IScanRepository

        /// <summary>
        /// Deletes the scan with the provided unique identifier.
        /// </summary>
        /// <param name="scanId">The scan unique identifier.</param>
        /// <param name="scanType">The type of the scan.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// A task that represents the asynchronous operation.
        /// </returns>
        /// <exception cref="MELRERO.Engines.ProcessingAbortedException">
        /// If the operation is cancelled before it can finish.
        /// </exception>
        public Task DeleteScanAsync(int scanId, ScanType scanType, CancellationToken cancellationToken)
        {
            // Delegates to the batch delete, so the single-id path has the same timeout and
            // transaction handling.
            return DeleteScansAsync(new[] { scanId }, scanType, cancellationToken);
        }

        /// <summary>
        /// Deletes the scans with the provided unique identifiers.
        /// </summary>
        /// <param name="scanIds">The scan unique identifiers.</param>
        /// <param name="scanType">The type of the scan.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <exception cref="ProcessingAbortedException">
        /// If the operation is cancelled before it can finish.
        /// </exception>
        /// <returns>
        /// A task that represents the asynchronous operation.
        /// </returns>
        public async Task DeleteScansAsync(
            IEnumerable<int> scanIds,
            ScanType scanType,
            CancellationToken cancellationToken)
        {
            // A null sequence is rejected, but an empty one is accepted and does nothing.
            Argument.NotNull(scanIds, nameof(scanIds));

            var ids = new IdCollection(scanIds);

            // With no ids, the call returns before a connection is acquired or a transaction is
            // created.
            if (ids.Count == 0)
            {
                return;
            }

            // The has to take more time than the timeout of SQL commands so as to not abort the transaction prematurely.

            // It has to take at least as much as the scan import persist manager executing its work in the case of a

            // scan import conflict when the conflicting scan is deleted.

            var timeout = DatabaseConfiguration.CommandTimeout > ScansPersistManager.MaxDeleteTimeout

                ? DatabaseConfiguration.CommandTimeout
                : ScansPersistManager.MaxDeleteTimeout;

            // When the connection is already enlisted, no local transaction is created and the
            // enclosing transaction owns the commit. Otherwise the local transaction gets the
            // larger of the two timeouts. For example, a command timeout of 30 s and a maximum
            // delete timeout of 120 s give 120 s.
            using (var connection = _conn.AcquireConnection())
            using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction(IsolationLevel.ReadCommitted, timeout))
            {
                // Passing the transaction here enlists every command of the persist manager in it,
                // so the scan and its relationships are deleted as one unit.
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var m = new ScansPersistManager(connection);

                var atLeastOneFound = await m.DeleteScanAndRelationshipsAsync(ids, scanType, cancellationToken)
                    .ConfigureAwait(false);

                if (atLeastOneFound)
                {
                    throw new NotFoundException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.ScanTypeNotFoundForDeletion_1,
                            scanType));
                }

                // Only a transaction created here is committed. If an exception is thrown first,
                // disposing the uncommitted transaction rolls the deletes back.
                if (tx != null)
                {
                    // Committing must come after the persist manager finishes, and it must stay
                    // inside the using block so the connection is still open.
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Deletes the scans that are older than the provided cutoff.
        /// </summary>
        /// <param name="scanType">
        /// Type of the scan.
        /// </param>
        /// <param name="cutoff">
        /// The cutoff.
        /// </param>
        /// <param name="scansToKeep">
        /// The number of scans to preserve. This takes precedence over <paramref name="cutoff"/>.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// An awaitable (Task) object that represents the asynchronous operation emitting the number of scans and the
        /// number of scan relationships that were deleted.
        /// </returns>
        public async Task<(int ScansDeleted, int ScanRelationshipsDeleted)> DeleteScansHistoricalAsync(
            ScanType scanType,
            DateTime? cutoff,
            int? scansToKeep,
            CancellationToken cancellationToken)
        {
            // At least one of the limits must be given. When both are given, the number of scans
            // to keep takes precedence over the cutoff.
            if (!cutoff.HasValue && !scansToKeep.HasValue)
            {
                throw new ArgumentException(Properties.Resources.CutoffAndScansToKeepCannotBeNull);
            }

            (int scansDeleted, int scanRelationshipsDeleted, bool isSiblingUnexpectedType) deleted;

            // No explicit transaction is created here, so the pruning depends on whatever
            // atomicity the persist manager and the database give it.
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var m = new ScansPersistManager(conn);

                // The scan type goes to the database as its byte value, so the enum values must
                // match the stored codes.
                deleted = await m.DeleteScanInfoHistoricalAsync(
                      (byte)scanType,
                      cutoff,
                      scansToKeep,
                      cancellationToken).ConfigureAwait(false);
            }

            // A type mismatch among related scans is only logged after the connection is released.
            // The deletion counts are still returned, and nothing is rolled back.
            if (deleted.isSiblingUnexpectedType)
            {
                Trace.Out()
                    .Warning(
                        "An inconsistency of scans types was detected when deleting historical scan data of a the type {0}",
                        scanType);
            }

            return (deleted.scansDeleted, deleted.scanRelationshipsDeleted);
        }

        /// <summary>
        /// Finds the scan with the provided unique identifier.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// The task representing the asynchronous operation emitting the scan with the provided unique identifier or
        /// <see langword="null"/> if no such scan could be found.
        /// </returns>
        public async Task<Scan> FindAsync(int id, CancellationToken cancellationToken)
        {
            // Zero and negative ids are rejected before any connection is opened.
            Argument.Positive(id, nameof(id));

            ScansAccessor a;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var m = new ScansPersistManager(conn);

                a = await m.SelectObjectAsync(new ScansKey(id), cancellationToken)
                           .ConfigureAwait(false);
            }

            return Scan.Bind(a);
        }

        /// <summary>
        /// Finds the scan with the provided unique identifier.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// The task representing the asynchronous operation emitting the scan with the provided unique identifier or
        /// <see langword="null"/> if no such scan could be found.
        /// </returns>
        public async Task<Scan> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            // An empty Guid is rejected rather than looked up.
            Argument.NotEmpty(id, nameof(id));

            ScansAccessor a;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var m = new ScansPersistManager(conn);

                a = await m.SelectByGuidAsync(id, cancellationToken)
                           .ConfigureAwait(false);
            }

            return Scan.Bind(a);
        }

        /// <summary>
        /// Finds the scans with the provided identifiers.
        /// </summary>
        /// <param name="ids">The identifiers.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// The task representing the asynchronous operation emitting the matching scans.
        /// </returns>
        public async Task<IReadOnlyList<Scan>> FindAsync(IEnumerable<int> ids, CancellationToken cancellationToken)
        {
            Argument.NotNull(ids, nameof(ids));

            var scanIds = new IdCollection(ids);

            // An empty id set returns an empty list without touching the database.
            if (scanIds.Count == 0)
            {
                return Array.Empty<Scan>();
            }

            IList<ScansAccessor> a;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var m = new ScansPersistManager(conn);

                a = await m.SelectByScanIDsAsync(scanIds, cancellationToken)
                           .ConfigureAwait(false);
            }

            return Scan.Bind(a);
        }

        /// <summary>
        /// Finds scans that match the provided criteria.
        /// </summary>
        /// <param name="name">The name of the scan.</param>
        /// <param name="onOrAfter">
        /// The date on or after which returned scans should have been created. If <see langword="null"/>, there is no
        /// lower limit.
        /// </param>
        /// <param name="onOrBefore">
        /// The date on or before which returned scans should have been created. If <see langword="null"/>, there is no
        /// upper limit.
        /// </param>
        /// <param name="latestId">
        /// The starting unique identifier to use for retrieving results, so that subsequent result pages can be
        /// retrieved even if new scans were created in the interim. When <see langword="null"/>, it is assumed to
        /// refer to the most recently created scan.
        /// </param>
        /// <param name="maxResults">The maximum number of results to return.</param>
        /// <param name="scanType">
        /// A value indicating the type of scan results are being requested.
        /// </param>
        /// <param name="sourceType">
        /// The source of the operation containing a scan of the requested type. If the value is
        /// <see cref="SourceType.Unknown"/>, it means all sources.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// A task that represents the asynchronous operation and emits scan results.
        /// </returns>
        public async Task<IReadOnlyList<Scan>> FindAsync(
            string name,
            DateTime? onOrAfter,
            DateTime? onOrBefore,
            int? latestId,
            int maxResults,
            ScanType scanType,
            SourceType sourceType,
            CancellationToken cancellationToken)
        {
            // A page must hold at least one result. A given starting id must not be negative, and
            // null starts from the most recent scan.
            Argument.Positive(maxResults, nameof(maxResults));
            Argument.NonnegativeIfNotNull(latestId, nameof(latestId));

            // SQL Server datetime cannot hold dates before 1753-01-01, so earlier lower bounds are
            // rejected here instead of failing in the database.
            if (onOrAfter.HasValue && onOrAfter.Value < SqlDateTime.MinValue.Value)
            {
                throw new ArgumentOutOfRangeException(
                  nameof(onOrAfter),
                  onOrAfter.Value,
                  string.Format(
                    CultureInfo.CurrentCulture,
                    Properties.Resources.InvalidMinimumSqlDate_1,
                    SqlDateTime.MinValue));
            }

            // The upper bound is limited to the largest SQL datetime value for the same reason.
            if (onOrBefore.HasValue && onOrBefore.Value > SqlDateTime.MaxValue.Value)
            {
                throw new ArgumentOutOfRangeException(
                  nameof(onOrBefore),
                  onOrBefore.Value,
                  string.Format(
                    CultureInfo.CurrentCulture,
                    Properties.Resources.InvalidMaxSqlDate_1,
                    SqlDateTime.MaxValue));
            }

            // Unknown maps to null, which means no source filter. Any other value is passed as its
            // byte code.
            byte? st = (sourceType == SourceType.Unknown) ? null : new byte?((byte)sourceType);

            IList<ScansAccessor> a;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var m = new ScansPersistManager(conn);

                a = await m.SelectByNameAgeRangeSourceTypeAsync(
                        name,
                        onOrAfter,
                        onOrBefore,
                        latestId,
                        maxResults,
                        (byte)scanType,
                        st,
                        cancellationToken).ConfigureAwait(false);
            }

            return Scan.Bind(a);
        }

        /// <summary>
        /// Determines whether the scan with the provided unique identifier is complete or not.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// A task that emits value indicating whether the scan with the provided unique identifier is complete or not.
        /// The task emits <see langword="false"/> if no such scan could be found.
        /// </returns>
        public async Task<bool> IsCompleteAsync(Guid id, CancellationToken cancellationToken)
        {
            // A scan that cannot be found is reported as not complete rather than raising an
            // error.
            var scan = await FindAsync(id, cancellationToken).ConfigureAwait(false);

            return (scan != null) && scan.IsComplete;
        }

        /// <summary>
        /// Renames the scan with the provided unique identifier.
        /// </summary>
        /// <param name="scanId">The scan unique identifier.</param>
        /// <param name="newName">The scan's new name.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// An awaitable (Task) object that represents the asynchronous operation upon completion.
        /// </returns>
        public async Task RenameAsync(int scanId, string newName, CancellationToken cancellationToken)
        {
            // The rename uses the default transaction settings and joins an enclosing transaction
            // when one is present.
            using (var connection = _conn.AcquireConnection())
            using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                // Only the name is set on the accessor. The update is keyed by the scan id.
                var a = new ScansAccessor { ScanName = newName };

                var m = new ScansPersistManager(connection);

                m.UpdateObject(new ScansKey(scanId), a);

                // The commit happens only when the transaction was created here.
                if (tx != null)
                {
                    await tx.CommitAsync()
                            .ConfigureAwait(false);
                }
            }
        }

        #endregion IScanRepository

        #endregion Methods
    }
}
