/*
 * Stores, lists, finds and deletes vCenter server records, each tied to an owner SID that is sent
 * to the database in binary form. Connections come from a ConnectionDispenser, one per call. The
 * add and remove paths create and commit a committable transaction only when the acquired
 * connection is not already enlisted. The read paths open the connection without a transaction.
 * The internal static helpers work on a connection the caller has already opened, so they can run
 * inside the caller's transaction.
 */
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Virtual.DbAccess;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Virtual
{
    public sealed class DbVCenterServerRepository : IVCenterServerRepository
    {
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Uses the connection string from DatabaseConfiguration.
        /// </summary>
        public DbVCenterServerRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbVCenterServerRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Wraps an existing Connection, whose Enlisted state decides whether the write methods
        /// create their own transaction.
        /// </summary>
        public DbVCenterServerRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        public async Task AddOrUpdateAsync(VCenterServer entity, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, nameof(entity));
            Argument.NotNull(owner, nameof(owner));

            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                // When tx is null, the connection is already enlisted, and this method neither
                // creates nor commits a transaction.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                await AddOrUpdateInternalAsync(conn, entity, owner, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                // Commit is reached only if the upsert did not throw.
                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Returns every server stored for the owner. Rows are bound into VCenterServer objects
        /// after the connection is disposed.
        /// </summary>
        public async Task<IReadOnlyList<VCenterServer>> FindAsync(SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNull(owner, nameof(owner));

            IList<VCenterServerAccessor> serverList;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var persist = new VCenterServerPersistManager(conn);
                serverList = await persist.SelectAllByOwnerSidAsync(owner.ToBinaryForm(), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            return VCenterServer.Bind(serverList);
        }

        /// <summary>
        /// Returns null when no server with this name exists for the owner.
        /// </summary>
        public async Task<VCenterServer> FindAsync(string name, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNull(owner, nameof(owner));

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return await FindInternalAsync(conn, name, owner, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        public async Task RemoveAsync(VCenterServer entity, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, nameof(entity));
            Argument.NotNull(owner, nameof(owner));

            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var persist = new VCenterServerPersistManager(conn);
                // The delete is limited to rows that match both the vCenter Id and the owner SID.
                await persist.DeleteDetailsByVCenterIdOwnerSidAsync(entity.Id, owner.ToBinaryForm(), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Expects an open connection and adds no transaction of its own.
        /// </summary>
        internal static Task AddOrUpdateInternalAsync(Connection connection, VCenterServer entity, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            var persist = new VCenterServerPersistManager(connection);
            return persist.InsertOrUpdateAsync(entity.Accessor, owner.ToBinaryForm(), cancellationToken);
        }

        internal static async Task<VCenterServer> FindInternalAsync(Connection connection, string name, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            var persist = new VCenterServerPersistManager(connection);
            var server = await persist.SelectByNameOwnerSidAsync(name, owner.ToBinaryForm(), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            // Returns null when the lookup finds no row.
            return server == null ? null : new VCenterServer(server);
        }
    }
}
