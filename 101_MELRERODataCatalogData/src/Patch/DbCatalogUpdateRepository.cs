using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Patch.DbAccess;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.CatalogData.Patch
{
    /// <summary>
    /// Writes a Windows patch catalog into the catalog database through temp tables inside one
    /// serializable transaction, and reads the state (versions, ages, incomplete definitions) the
    /// next import starts from.
    /// </summary>
    public sealed class DbCatalogUpdateRepository : ICatalogUpdateRepository
    {
        public DbCatalogUpdateRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbCatalogUpdateRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbCatalogUpdateRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// Stores the changed definitions of the catalog and its version in one transaction; a
        /// null model fails before any connection is opened.
        /// </summary>
        public Task AddOrUpdateAsync(CatalogDefinitionModel definitionModel, CancellationToken cancellationToken)
        {
            Argument.NotNull(definitionModel, nameof(definitionModel));

            // The retry helper may run the work more than once, so each attempt builds a fresh
            // transaction and connection.
            return AttemptTransaction.TryAsync(InternalAddOrUpdateAsync, definitionModel, cancellationToken);
        }

        /// <summary>
        /// Gets the versions of the Windows, Red Hat and CentOS catalogs last imported; a version
        /// never imported is null.
        /// </summary>
        public async Task<CatalogVersion> FindCatalogVersionAsync(CancellationToken cancellationToken)
        {
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var manager = new DefinitionAgePersistManager(conn);
                var versions = await manager.SelectContentVersionsAsync(cancellationToken).ConfigureAwait(false);

                return new CatalogVersion(ParseVersion(versions.Item1), ParseVersion(versions.Item2), ParseVersion(versions.Item3));
            }
        }

        /// <summary>
        /// Gets the time stamps of the newest stored definitions of each kind.
        /// </summary>
        public async Task<DefinitionAge> FindDefinitionAgesAsync(CancellationToken cancellationToken)
        {
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var manager = new DefinitionAgePersistManager(conn);
                var accessor = await manager.SelectDefinitionAgesAsync(cancellationToken).ConfigureAwait(false);

                return DefinitionAge.Bind(accessor);
            }
        }

        /// <summary>
        /// Gets the stored definitions an earlier import left incomplete.
        /// </summary>
        public async Task<IncompleteDefinitionModel> FindIncompleteDefinitionsAsync(CancellationToken cancellationToken)
        {
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var manager = new DefinitionStatePersistManager(conn);
                var results = await manager.SelectIncompleteDefinitionsAsync(cancellationToken).ConfigureAwait(false);

                return IncompleteDefinitionModel.Bind(results.Item1, results.Item2, results.Item3);
            }
        }

        private static Version ParseVersion(string value)
        {
            return Version.TryParse(value, out Version version) ? version : null;
        }

        private async Task InternalAddOrUpdateAsync(CatalogDefinitionModel definitionModel, CancellationToken cancellationToken)
        {
            // Twice the bulk copy timeout, because seven bulk copies and the merge run inside
            // this one transaction.
            var timeout = TimeSpan.FromTicks(DatabaseConfiguration.BulkCopyTimeout.Ticks * 2);

            using (var tx = TransactionFactory.CreateCommittableTransaction(IsolationLevel.Serializable, timeout))
            using (var conn = _conn.AcquireConnection())
            {
                // The temp tables exist only for this connection, so every step uses it.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var patchManager = new PatchDefinitionSourcePersistManager(conn);
                await patchManager.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
                await patchManager.BulkInsertAsync(definitionModel.VulnerabilityDefinitions, cancellationToken).ConfigureAwait(false);

                var productManager = new ProductDefinitionSourcePersistManager(conn);
                await productManager.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
                await productManager.BulkInsertAsync(definitionModel.ProductCandidates, cancellationToken).ConfigureAwait(false);

                var productLevelManager = new ProductLevelDefinitionSourcePersistManager(conn);
                await productLevelManager.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
                await productLevelManager.BulkInsertAsync(definitionModel.UpdateProductLevelCandidates, cancellationToken).ConfigureAwait(false);

                var patchProductManager = new PatchProductDefinitionSourcePersistManager(conn);
                await patchProductManager.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
                await patchProductManager.BulkInsertAsync(definitionModel.PatchProductCandidates, cancellationToken).ConfigureAwait(false);

                var cveManager = new CveDefinitionSourcePersistManager(conn);
                await cveManager.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
                await cveManager.BulkInsertAsync(definitionModel.CveCandidates, cancellationToken).ConfigureAwait(false);

                var patchCveManager = new PatchCveDefinitionSourcePersistManager(conn);
                await patchCveManager.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
                await patchCveManager.BulkInsertAsync(definitionModel.PatchCveCandidates, cancellationToken).ConfigureAwait(false);

                var iavaManager = new IavaDefinitionSourcePersistManager(conn);
                await iavaManager.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
                await iavaManager.BulkInsertAsync(definitionModel.IavaCandidates, cancellationToken).ConfigureAwait(false);

                // The merge from the temp tables and the version are written last, so the version
                // never advances unless the data it describes is in the same commit.
                var stateManager = new DefinitionStatePersistManager(conn);
                await stateManager.AddOrUpdateAsync(definitionModel.Version.ToString(), cancellationToken).ConfigureAwait(false);

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        private readonly ConnectionDispenser _conn;
    }
}
