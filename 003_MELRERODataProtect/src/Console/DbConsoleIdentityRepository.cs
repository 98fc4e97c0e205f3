/*
 * Stores and loads ConsoleIdentity records through a ConnectionDispenser, opening a fresh
 * connection per call and wrapping the accessors from ConsoleIdentityPersistManager into
 * identities. Add is synchronous and runs in a serializable TransactionScope, while UpdateAsync
 * writes only a dirty accessor inside its own CommittableTransaction. The listing methods return
 * every row, and the uid lookup returns null when no accessor comes back.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Console.DbAccess;

namespace MELRERO.Data.Protect.Console
{
    public sealed class DbConsoleIdentityRepository : IConsoleIdentityRepository
    {
        private readonly ConnectionDispenser _conn;

        public DbConsoleIdentityRepository()
            : this(Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        public DbConsoleIdentityRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbConsoleIdentityRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        public void Add(ConsoleIdentity entity)
        {
            Argument.NotNull(entity, nameof(entity));

            // The scope is created before the connection opens, so the connection enlists in it,
            // and serializable isolation keeps whatever InsertIfMissing reads stable until the
            // scope ends.
            using (TransactionScope tx = TransactionFactory.CreateTransactionScope(IsolationLevel.Serializable))
            using (Connection conn = _conn.AcquireConnection())
            {
                conn.Open();
                var mgr = new ConsoleIdentityPersistManager(conn);
                mgr.InsertIfMissing(entity.Accessor);
                // Complete only marks the scope; the commit happens when the scope is disposed,
                // and leaving without this call rolls the insert back.
                tx.Complete();
            }
        }

        public IReadOnlyList<ConsoleIdentity> Find()
        {
            using (Connection conn = _conn.AcquireConnection())
            {
                conn.Open();
                var mgr = new ConsoleIdentityPersistManager(conn);
                IList<ConsoleIdentityAccessor> accessors = mgr.SelectAll();
                return ConsoleIdentity.Bind(accessors);
            }
        }

        public async Task<ConsoleIdentity> FindAsync(Guid consoleUid, CancellationToken cancellationToken)
        {
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new ConsoleIdentityPersistManager(conn);
                // If the select returns null, Bind turns it into a null identity.
                ConsoleIdentityAccessor accessors =
                    await mgr.SelectByConsoleUIDAsync(consoleUid, cancellationToken).ConfigureAwait(false);
                return ConsoleIdentity.Bind(accessors);
            }
        }

        public async Task<IReadOnlyList<ConsoleIdentity>> FindAsync(CancellationToken cancellationToken)
        {
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new ConsoleIdentityPersistManager(conn);
                IList<ConsoleIdentityAccessor> accessors =
                    await mgr.SelectAllAsync(cancellationToken).ConfigureAwait(false);
                return ConsoleIdentity.Bind(accessors);
            }
        }

        public async Task UpdateAsync(ConsoleIdentity console, CancellationToken cancellationToken)
        {
            Argument.NotNull(console, nameof(console));

            ConsoleIdentityAccessor accessor = console.Accessor;
            // An accessor that is not dirty has nothing to write, so no connection or transaction
            // is opened.
            if (!accessor.IsDirty())
            {
                return;
            }

            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var mgr = new ConsoleIdentityPersistManager(conn);
                // The row is keyed by the numeric Id rather than the Uid, and the commit runs only
                // after the update returns; an exception leaves the transaction uncommitted and
                // disposal rolls it back.
                await mgr.UpdateObjectAsync(new ConsoleIdentityKey(console.Id), accessor, cancellationToken)
                    .ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
