/*
 * Stores and loads PowerShell scripts, pairing each PowerShellScript with its accessor row through
 * a persist manager created per call. Reads open a plain connection and bind the returned accessor
 * or accessors to scripts after the connection is disposed. Every write, including the usage-count
 * changes, opens its connection inside a new committable transaction and commits only after the
 * manager call has returned, so an exception from the manager skips the commit. The connection is
 * disposed inside the transaction's using block, after the commit.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.PowerShell.DbAccess;

namespace MELRERO.Data.Protect.PowerShell
{
    public sealed class DbPowerShellScriptRepository : IPowerShellScriptRepository
    {
        /// <summary>
        /// Shared by all methods; each acquires its own connection and disposes it before
        /// returning.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        public DbPowerShellScriptRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbPowerShellScriptRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbPowerShellScriptRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        public async Task AddAsync(PowerShellScript script, CancellationToken cancellationToken)
        {
            // Checked before the transaction is created, so a null script opens nothing.
            Argument.NotNull(script,nameof(script));
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = _conn.AcquireConnection())
                {
                    // Opening with tx ties the insert to this transaction; the manager call must
                    // come before the commit.
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    var manager = new PowerShellScriptPersistManager(conn);
                    // The script's own accessor is inserted, so the values held by the script
                    // object are what get written.
                    await manager.InsertObjectAsync(script.Accessor, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        public async Task<PowerShellScript> FindAsync(int id, CancellationToken cancellationToken)
        {
            PowerShellScriptAccessor accessor;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new PowerShellScriptPersistManager(conn);
                // Looks up by numeric key; the uid overload below uses a separate manager query.
                accessor = await manager.SelectObjectAsync(new PowerShellScriptKey(id), cancellationToken).ConfigureAwait(false);
            }
            return PowerShellScript.Bind(accessor);
        }

        public async Task<PowerShellScript> FindAsync(Guid uid, CancellationToken cancellationToken)
        {
            PowerShellScriptAccessor accessor;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new PowerShellScriptPersistManager(conn);
                accessor = await manager.SelectByUidAsync(uid, cancellationToken).ConfigureAwait(false);
            }
            // Whatever SelectByUidAsync returns, including no row, is passed to
            // PowerShellScript.Bind unchanged.
            return PowerShellScript.Bind(accessor);
        }

        public async Task<IReadOnlyList<PowerShellScript>> FindAsync(CancellationToken cancellationToken)
        {
            IList<PowerShellScriptAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new PowerShellScriptPersistManager(conn);
                accessors = await manager.SelectAllAsync(cancellationToken).ConfigureAwait(false);
            }
            // All scripts are loaded in one query and bound as a list.
            return PowerShellScript.Bind(accessors);
        }

        public async Task IncrementUsageCountAsync(Guid uid, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = _conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    var manager = new PowerShellScriptPersistManager(conn);
                    // The count changes in the database by uid, without loading the script first.
                    await manager.IncrementUsageCountAsync(uid, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        public async Task DecrementUsageCountAsync(Guid uid, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = _conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    var manager = new PowerShellScriptPersistManager(conn);
                    await manager.DecrementUsageCountAsync(uid, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        public async Task RemoveAsync(PowerShellScript script, CancellationToken cancellationToken)
        {
            Argument.NotNull(script, nameof(script));
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = _conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    var manager = new PowerShellScriptPersistManager(conn);
                    // Only the id from the script's accessor is used for the delete; the rest of
                    // the object is ignored.
                    await manager.DeleteByIdAsync(script.Accessor.Id, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }


        public async Task UpdateAsync(PowerShellScript entity, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, nameof(entity));
            // A script with no pending changes returns at once, without creating a transaction or
            // opening a connection.
            if (!entity.IsDirty())
            {
                return;
            }

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = _conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    var manager = new PowerShellScriptPersistManager(conn);
                    // The key is built from entity.Id, and the whole accessor is written as the
                    // row's new values.
                    await manager.UpdateObjectAsync(new PowerShellScriptKey(entity.Id), entity.Accessor, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
