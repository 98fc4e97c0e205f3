using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.PowerShell.DbAccess;

namespace MELRERO.Data.Protect.PowerShell
{
    /// <summary>
    /// A database backed <see cref="PowerShellModule"/> repository.
    /// </summary>
    public sealed class DbPowerShellModuleRepository : IPowerShellModuleRepository, IRepository
    {
        /// <summary>
        /// Provides connections to the repository.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbPowerShellModuleRepository"/> class.
        /// </summary>
        /// <remarks>This constructor uses the default database connection.</remarks>
        public DbPowerShellModuleRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbPowerShellModuleRepository"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public DbPowerShellModuleRepository(string connectionString)
        {
            // Each operation acquires its own connection from this dispenser and disposes it when
            // done.
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbPowerShellModuleRepository"/> class.
        /// </summary>
        /// <param name="connection">An existing connection.</param>
        public DbPowerShellModuleRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// Persists a PowerShell module.
        /// </summary>
        /// <param name="entity">The PowerShell module.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <exception cref="ArgumentNullException"><paramref name="entity"/> is <c>null</c>.</exception>
        public async Task AddAsync(PowerShellModule entity, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, "entity");

            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            using (Connection conn = _conn.AcquireConnection())
            {
                // Opening inside the committable transaction enlists the insert; if it throws,
                // disposal without commit rolls it back.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                PowerShellModulePersistManager manager = new PowerShellModulePersistManager(conn);
                await manager.InsertObjectAsync(entity.Accessor, cancellationToken).ConfigureAwait(false);

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
        
        /// <summary>
        /// Finds all processed PowerShell modules.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="PowerShellModule"/> collection.</returns>
        public async Task<IReadOnlyList<PowerShellModule>> FindAsync(CancellationToken cancellationToken)
        {
            IList<PowerShellModuleAccessor> accessors;
            using (Connection conn = _conn.AcquireConnection())
            {
                // Reads open without a transaction, so the list reflects whatever is committed at
                // query time.
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                PowerShellModulePersistManager manager = new PowerShellModulePersistManager(conn);
                accessors = await manager.SelectAllAsync(cancellationToken).ConfigureAwait(false);
            }

            // Binding happens after the connection is disposed, since only the already loaded
            // accessors are needed.
            return PowerShellModule.Bind(accessors);
        }
        
        /// <summary>
        /// Updates the PowerShell module.
        /// </summary>
        /// <param name="entity">The PowerShell module.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <exception cref="ArgumentNullException"><paramref name="entity" /> is <c>null</c>.</exception>
        public async Task UpdateAsync(PowerShellModule entity, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, "entity");

            // An unchanged module returns early without opening a connection or transaction.
            if (!entity.Accessor.IsDirty())
            {
                return;
            }

            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                PowerShellModulePersistManager manager = new PowerShellModulePersistManager(conn);
                // The row is located by the entity's Id, so the module must already have been
                // persisted.
                await manager.UpdateObjectAsync(new PowerShellModuleKey(entity.Id), entity.Accessor, cancellationToken).ConfigureAwait(false);

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
