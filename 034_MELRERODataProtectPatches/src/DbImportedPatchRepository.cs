using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches.DbAccess;
using CatModel = MELRERO.Data.CatalogData.Patch.ICatalogPatchModel;


namespace MELRERO.Data.Protect.Patches {

    /// <summary>
    /// The DB implementation of the <see cref="IImportedPatchRepository"/> contract, accessing a SQL database via ADO.NET.
    /// </summary>
    public sealed class DbImportedPatchRepository : IImportedPatchRepository, IRepository {

        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Initializes a new instance of this class with the default connection.
        /// </summary>
        public DbImportedPatchRepository() : this(DatabaseConfiguration.ConnectionString) { }

        /// <summary>
        /// Initializes a new instance of this class with the specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public DbImportedPatchRepository(string connectionString) {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of this class with the specified connection.
        /// </summary>
        /// <param name="connection">The uninitialized connection.</param>
        public DbImportedPatchRepository(Connection connection) {
            _conn = new ConnectionDispenser(connection);
        }

        
        /// <summary>
        /// Loads every imported patch identity and binds it to the supplied catalog data. Throws if
        /// the catalog data is null; there is no filtering by id.
        /// </summary>
        public async Task<IReadOnlyList<Patch>> FindAsync(CatModel windowsPatchData, CancellationToken cancellationToken) {
            Argument.NotNull(windowsPatchData, nameof(windowsPatchData));
            
            IList<ImportedPatchIdentityAccessor> allPatches;
            // The connection is disposed before binding, so the database is only held while the
            // rows are read and not during catalog binding.
            using (var conn = _conn.AcquireConnection()) {
                // ConfigureAwait(false) keeps the continuation off the caller's context, which
                // avoids deadlocks when callers block on the task.
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var per = new ImportedPatchIdentityPersistManager(conn);
                allPatches = await per.SelectAllPatchesAsync(cancellationToken).ConfigureAwait(false);
            }

            return Patch.Bind(allPatches, windowsPatchData);
        }
    }
    
}
