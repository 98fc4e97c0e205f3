/*
 * Persists PowerShellTemplate entities in a relational database. Each public method gets a
 * connection from the shared ConnectionDispenser, wraps it in a PowerShellTemplatePersistManager
 * and works on the template's accessor. Add, Remove, Update and Rename run inside a
 * TransactionScope that is completed only after the manager call returns, so an exception rolls
 * the work back when the scope is disposed. The reads open the connection asynchronously, use no
 * transaction, and bind the returned accessors to template objects. Rename hands off to
 * InternalRename, which updates a copy of the accessor and gives its data back to the caller's
 * accessor only after the update succeeds.
 */
namespace MELRERO.Data.Protect.PowerShell
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Security.Principal;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Transactions;

    using MELRERO.Core;
    using MELRERO.Core.Win32;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.PowerShell.DbAccess;
    using MELRERO.Data.Protect.Scans;

    using Properties;

    /// <summary>
    /// Provides concrete implementation of a PowerShell template repository using a relational database for the persistence store.
    /// </summary>
    public sealed class DbPowerShellTemplateRepository : IPowerShellTemplateRepository
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public DbPowerShellTemplateRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of this class using the specified connection string to configure itself.
        /// </summary>
        /// <param name="connectionString">A connection string.</param>
        public DbPowerShellTemplateRepository(String connectionString)
        {
            // The parameterless constructor also ends here, passing
            // DatabaseConfiguration.ConnectionString.
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of this class using the specified external connection from which to acquire connections itself.
        /// </summary>
        /// <param name="connection">A connection.</param>
        public DbPowerShellTemplateRepository(Connection connection)
        {
            // Here the dispenser wraps an external Connection instead of a connection string. How
            // it hands that connection out is left to ConnectionDispenser.
            _conn = new ConnectionDispenser(connection);
        }

        #endregion

        #region IPowerShellTemplateRepository Members

        public void Add(PowerShellTemplate entity)
        {
            Argument.NotNull(entity, "entity");

            // The scope is created before the connection is acquired and opened, so the whole
            // insert runs while the scope is ambient.
            using (TransactionScope scope = TransactionFactory.CreateTransactionScope())
            {
                using (Connection conn = _conn.AcquireConnection())
                {
                    conn.Open();
                    PowerShellTemplatePersistManager mgr = new PowerShellTemplatePersistManager(conn);
                    mgr.InsertObject(entity.Accessor);
                    // This line is reached only if InsertObject did not throw. Otherwise the scope
                    // is disposed without Complete and the insert rolls back.
                    scope.Complete();
                }
            }
        }

        public async Task<PowerShellTemplate> FindAsync(Int32 id, CancellationToken cancellationToken)
        {
            PowerShellTemplateAccessor accessor;
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new PowerShellTemplatePersistManager(conn);
                accessor = await mgr.SelectObjectAsync(new PowerShellTemplateKey(id), cancellationToken).ConfigureAwait(false);
            }

            // Bind turns a null accessor into null, so an id with no row gives a null result
            // instead of an exception.
            return PowerShellTemplate.Bind(accessor);
        }

        public async Task<IReadOnlyList<PowerShellTemplate>> FindAsync(SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            IList<PowerShellTemplateAccessor> accessors = null;
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new PowerShellTemplatePersistManager(conn);
                // A null owner is passed on as a null SID byte array rather than calling
                // ToBinaryForm on it. What the manager matches for null is up to the manager.
                accessors = await mgr.SelectByOwnerSidAsync((owner == null) ? null : owner.ToBinaryForm(), cancellationToken).ConfigureAwait(false);
            }

            return PowerShellTemplate.Bind(accessors);
        }

        public async Task<IReadOnlyList<PowerShellTemplate>> FindByScriptIdAsync(Int32 scriptId, CancellationToken cancellationToken)
        {
            IList<PowerShellTemplateAccessor> accessors = null;
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new PowerShellTemplatePersistManager(conn);
                // Same pattern as the owner query, but the selection is by the script id the
                // templates run.
                accessors = await mgr.SelectByscriptIdAsync(scriptId, cancellationToken).ConfigureAwait(false);
            }

            return PowerShellTemplate.Bind(accessors);
        }

        public void Remove(Int32 templateId)
        {
            using (TransactionScope scope = TransactionFactory.CreateTransactionScope())
            {
                using (Connection conn = _conn.AcquireConnection())
                {
                    conn.Open();
                    PowerShellTemplatePersistManager mgr = new PowerShellTemplatePersistManager(conn);
                    // Remove needs only the id to build the key, not a loaded entity. The same
                    // complete-or-roll-back rule as Add applies.
                    mgr.DeleteObject(new PowerShellTemplateKey(templateId));
                    scope.Complete();
                }
            }
        }

        public void Rename(PowerShellTemplate entity, String newName)
        {
            Argument.NotNull(entity, "entity");
            // The rename writes the whole accessor, so any pending edits would be saved along with
            // the new name. A dirty entity is therefore refused.
            if (entity.Accessor.IsDirty())
            {
                throw new InvalidOperationException();
            }

            // An Id of zero or less is refused because the rename update is keyed on this Id.
            if (entity.Accessor.Id <= 0)
            {
                throw new InvalidOperationException();
            }

            // InternalRename runs through AttemptTransaction.Try, which receives the accessor and
            // the new name as its two arguments.
            AttemptTransaction.Try(InternalRename, entity.Accessor, newName);
        }

        public void Update(PowerShellTemplate entity)
        {
            Argument.NotNull(entity, "entity");
            // An unchanged entity returns before any connection is acquired, so no database call
            // is made.
            if (!entity.Accessor.IsDirty())
            {
                return;
            }

            using (TransactionScope scope = TransactionFactory.CreateTransactionScope())
            {
                using (Connection conn = _conn.AcquireConnection())
                {
                    conn.Open();
                    PowerShellTemplatePersistManager mgr = new PowerShellTemplatePersistManager(conn);
                    mgr.UpdateObject(new PowerShellTemplateKey(entity.Id), entity.Accessor);
                    scope.Complete();
                }
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Reached from Rename after its checks. The caller's accessor is assigned the clone's data
        /// only after scope.Complete runs, so an exception skips that write-back.
        /// </summary>
        private void InternalRename(PowerShellTemplateAccessor accessor, String newName)
        {
            // Clone the accessor we were given into a new one that we'll play with
            PowerShellTemplateAccessor clone = new PowerShellTemplateAccessor();
            // The clone starts from the original's _data, and the new name is then set on the
            // clone rather than on the caller's accessor.
            clone._data = accessor._data;

            using (TransactionScope scope = TransactionFactory.CreateTransactionScope())
            {
                using (Connection conn = _conn.AcquireConnection())
                {
                    conn.Open();

                    try
                    {
                        // Modify friendly name
                        clone.Name = newName;

                        // Save it
                        PowerShellTemplatePersistManager mgr = new PowerShellTemplatePersistManager(conn);
                        // The clone's Id equals the original's, which Rename has already checked
                        // is greater than zero.
                        mgr.UpdateObject(new PowerShellTemplateKey(clone.Id), clone);
                    }
                    catch (DuplicateKeyException ex)
                    {
                        // A duplicate key becomes a DuplicateNameException carrying the new name,
                        // with the original exception kept as its inner exception. The scope is
                        // then disposed without Complete.
                        throw new DuplicateNameException(String.Format(CultureInfo.CurrentCulture, Resources.NameAlreadyExists_1, newName), ex);
                    }

                    // Complete trasaction
                    scope.Complete();

                    // If we complete successfully, then update the original accessors data with new data
                    accessor._data = clone._data;
                }
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// This is the only state the methods share; one of the constructors sets it once.
        /// </summary>
        private readonly ConnectionDispenser _conn;
        #endregion
    }
}
