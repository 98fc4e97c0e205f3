/*
 * Reads and writes console configuration, download file locations and database maintenance
 * settings through a ConnectionDispenser built from the configured connection string, a given
 * string or an existing Connection. Each call acquires a connection, opens it, hands it to a
 * persist manager or DbPropertyCollectionRepository, and disposes it before returning, so no
 * connection is kept between calls. Writes skip accessors that are not dirty and run inside a
 * CommittableTransaction, except that the configuration update joins a transaction the dispensed
 * connection is already enlisted in. Maintenance settings are stored as a property collection
 * under one fixed collection id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Console.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Data.Protect.Console
{
    public sealed class DbConsoleConfigurationRepository : IConsoleConfigurationRepository
    {
        private readonly ConnectionDispenser _conn;
        /// <summary>
        /// Both the maintenance-settings read and the replace use this id, which keeps them paired;
        /// changing it would hide settings already saved under the old id.
        /// </summary>
        private static readonly Guid _dbMaintenanceSettingsCollectionId =
            new Guid("19B91A06-1494-4E48-8861-89A82A9A7F64");

        public DbConsoleConfigurationRepository()
            : this(Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        public DbConsoleConfigurationRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbConsoleConfigurationRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        public async Task<ConsoleConfiguration> FindAsync(Guid consoleId, CancellationToken cancellationToken)
        {
            ConsoleConfigurationAccessor accessor;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new ConsoleConfigurationPersistManager(conn);
                accessor = await mgr.SelectObjectAsync(new ConsoleConfigurationKey(consoleId), cancellationToken)
                    .ConfigureAwait(false);
            }

            // The connection is already disposed here; binding only wraps the returned accessor,
            // and a missing row becomes null.
            return ConsoleConfiguration.Bind(accessor);
        }

        public async Task<DbMaintenanceSettings> FindDatabaseMaintenanceSettingsAsync(
            CancellationToken cancellationToken)
        {
            IReadOnlyList<PropertyCollection> collections;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var repo = new DbPropertyCollectionRepository(conn);
                collections = await repo.FindAsync(_dbMaintenanceSettingsCollectionId, cancellationToken)
                    .ConfigureAwait(false);
            }

            // At most one collection may exist for this id: two or more raise
            // DataIntegrityException, and none means nothing was saved, so the method returns
            // null.
            if (collections.Count > 1)
            {
                throw new DataIntegrityException(Resources.MoreThanOneDbMaintenanceSettings);
            }

            return collections.Count == 0
                ? null
                : new DbMaintenanceSettings(collections[0].Properties, collections[0].GroupId);
        }

        public async Task<IReadOnlyList<DownloadFileLocation>> FindDownloadFileLocationAsync(
            CancellationToken cancellationToken)
        {
            IList<DownloadFileLocationAccessor> accessors;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new DownloadFileLocationPersistManager(conn);
                accessors = await mgr.SelectAllAsync(cancellationToken).ConfigureAwait(false);
            }

            return DownloadFileLocation.Bind(accessors);
        }

        public async Task<IReadOnlyList<ConsoleConfiguration>> FindForUpdateAsync(
            byte[] licenseThumbprint, Guid? additionalConsoleUid, CancellationToken cancellationToken)
        {
            // A null or empty thumbprint is refused before any connection is opened.
            Argument.NotNullOrEmpty(licenseThumbprint, nameof(licenseThumbprint));

            IList<ConsoleConfigurationAccessor> accessors;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new ConsoleConfigurationPersistManager(conn);
                // Both the thumbprint and the optional console uid go to the same locking select;
                // this method starts no transaction of its own.
                accessors = await mgr.SelectByLicenseThumbprintOrIdWithLockAsync(
                    licenseThumbprint, additionalConsoleUid, cancellationToken).ConfigureAwait(false);
            }

            return ConsoleConfiguration.Bind(accessors);
        }

        public Task UpdateAsync(IEnumerable<DownloadFileLocation> locations, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(locations, nameof(locations));

            // The transactional work lives in UpdateInternalAsync, which is passed with the
            // locations and token to AttemptTransaction.TryAsync instead of being awaited
            // directly.
            return AttemptTransaction.TryAsync(UpdateInternalAsync, locations, cancellationToken);
        }

        public async Task UpdateAsync(ConsoleConfiguration consoleConfiguration, CancellationToken cancellationToken)
        {
            Argument.NotNull(consoleConfiguration, nameof(consoleConfiguration));

            ConsoleConfigurationAccessor accessor = consoleConfiguration.Accessor;
            // A clean accessor has nothing to write, so the call returns without touching the
            // database.
            if (!accessor.IsDirty())
            {
                return;
            }

            using (Connection conn = _conn.AcquireConnection())
            using (CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var mgr = new ConsoleConfigurationPersistManager(conn);
                await mgr.UpdateObjectAsync(
                    new ConsoleConfigurationKey(accessor.Id), accessor, cancellationToken).ConfigureAwait(false);
                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        public async Task UpdateAsync(DbMaintenanceSettings settings, CancellationToken cancellationToken)
        {
            Argument.NotNull(settings, nameof(settings));

            // The settings are flattened to a property bag and keyed by their console id and the
            // fixed collection id before ReplaceAsync receives them.
            var collection = new PropertyCollection(settings.ConsoleId, _dbMaintenanceSettingsCollectionId,
                settings.ToPropertyBag());

            // Unlike the configuration update, this always creates its own transaction, whether or
            // not the dispensed connection is enlisted.
            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (Connection conn = _conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    var repo = new DbPropertyCollectionRepository(conn);
                    await repo.ReplaceAsync(collection, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        private async Task UpdateInternalAsync(
            IEnumerable<DownloadFileLocation> locations, CancellationToken cancellationToken)
        {
            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var mgr = new DownloadFileLocationPersistManager(conn);
                // Only dirty locations are written, each by insert-or-update, inside one
                // transaction that commits after the loop. A failure on any location therefore
                // leaves none committed, and if no location is dirty an empty transaction is
                // committed.
                foreach (DownloadFileLocation loc in locations.Where(entity => entity._accessor.IsDirty()))
                {
                    await mgr.InsertOrUpdateAsync(loc._accessor, cancellationToken).ConfigureAwait(false);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
