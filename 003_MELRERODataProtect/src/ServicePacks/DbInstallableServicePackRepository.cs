/*
 * Loads the service packs that can be installed for one product and service pack name, optionally
 * limited by an ordinal. Each FindAsync call takes a connection from the dispenser, opens it and
 * runs the persist manager query. It disposes the connection before binding the returned rows into
 * InstallableServicePack objects.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.ServicePacks.DbAccess;

namespace MELRERO.Data.Protect.ServicePacks
{
    public sealed class DbInstallableServicePackRepository : IInstallableServicePackRepository, IRepository
    {
        /// <summary>
        /// Set by the constructors from a connection string, which comes from configuration when
        /// none is passed, or from an existing Connection; every query acquires its connection
        /// here.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        public DbInstallableServicePackRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbInstallableServicePackRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbInstallableServicePackRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        public async Task<IReadOnlyList<InstallableServicePack>> FindAsync(
            string productName,
            string servicePackName,
            int? latestOrdinal,
            CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(productName, "productName");
            Argument.NotNullOrEmpty(servicePackName, "servicePackName");

            IList<InstallableServicePackAccessor> accessors;

            // The rows are already fetched into a list when this block ends, so binding them
            // afterwards needs no open connection.
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var pm = new InstallableServicePackPersistManager(connection);

                accessors = await pm.SelectAllApplicableServicePacksForProductLevelAsync(
                    productName,
                    servicePackName,
                    latestOrdinal,
                    cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            return InstallableServicePack.Bind(accessors);
        }
    }
}
