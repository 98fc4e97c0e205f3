using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Nix.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;

namespace MELRERO.Data.Protect.Nix
{
    /// <summary>
    ///     The <strong>DbDeploymentHistoryRepository</strong> delivers deployment history domain objects by
    ///     managed machine ids.
    /// </summary>
    public sealed class DbDeploymentHistoryRepository : IDeploymentHistoryRepository
    {
        /// <summary>
        /// One dispenser per repository; each query acquires its own connection from it and
        /// disposes that connection when the query ends.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        ///     Create with default <see cref="DatabaseConfiguration.ConnectionString"/>.
        /// </summary>
        public DbDeploymentHistoryRepository() : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        ///     Create a new instance given <paramref name="connectionString"/>.
        /// </summary>
        /// <param name="connectionString">
        ///     Connection string to use.  Must not be <c>null</c>.
        /// </param>
        public DbDeploymentHistoryRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        ///     Create a new instance given <paramref name="existingConnection"/>.
        /// </summary>
        /// <param name="existingConnection">
        ///     Persisted connection to use.  Must not be <c>null</c>.
        /// </param>
        public DbDeploymentHistoryRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<DeploymentHistoryItem>> FindAsync(IReadOnlyCollection<int> managedMachineIds, DateTime? deploymentFrom, DateTime? deploymentTo, CancellationToken cancellationToken)
        {
            Argument.NotNull(managedMachineIds);
            // Duplicate machine ids are removed before they become the table-valued parameter, so
            // each machine is queried once.
            var ids = new IdCollection((managedMachineIds).ToHashSet());
            // Checked after de-duplication; an empty id set returns an empty list without opening
            // a connection.
            if (ids.Count == 0)
            {
                return Array.Empty<DeploymentHistoryItem>();
            }
            IList<DeploymentHistoryItemAccessor> results;
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persistManager = new DeploymentHistoryItemPersistManager(conn);
                // A null bound is widened to DateTime.MinValue or MaxValue, so omitting both
                // returns the whole history for the given machines.
                results = await persistManager.SelectByMachineIdsAndDateRangeAsync(ids, deploymentFrom ?? DateTime.MinValue, deploymentTo ?? DateTime.MaxValue, cancellationToken).ConfigureAwait(false);
            }
            // Binding happens after the connection is disposed; the accessors are already fully
            // read into the list.
            return DeploymentHistoryItem.Bind(results);
        }
    }
}
