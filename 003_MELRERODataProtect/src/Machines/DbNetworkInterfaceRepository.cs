/*
 * Loads the network interfaces recorded for one or more managed machines from the database. The
 * constructors only decide where the ConnectionDispenser gets its connection: from the configured
 * connection string, from a given string, or from an existing Connection. FindAsync removes
 * duplicate ids, acquires and opens a connection, queries through NetworkInterfacePersistManager,
 * and releases the connection. It then wraps the returned rows as NetworkInterface objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
    /// <inheritdoc />
    public sealed class DbNetworkInterfaceRepository : INetworkInterfaceRepository, IRepository
    {
        /// <summary>
        /// Source of connections for each query; set once by whichever constructor ran.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        public DbNetworkInterfaceRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbNetworkInterfaceRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbNetworkInterfaceRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        public Task<IReadOnlyList<NetworkInterface>> FindAsync(int managedMachineId, CancellationToken cancellationToken)
        {
            // Wraps the single id in a one-element array so both overloads share one query path.
            return FindAsync(new[] { managedMachineId }, cancellationToken);
        }

        public async Task<IReadOnlyList<NetworkInterface>> FindAsync(IEnumerable<int> managedMachineIds, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(managedMachineIds, nameof(managedMachineIds));
            // Duplicates are dropped before querying, so ids {3, 3, 5} become {3, 5}.
            var ids = new IdCollection(managedMachineIds.Distinct());
            IList<NetworkInterfaceAccessor> accessors;
            // The using block disposes the acquired connection once the rows are read.
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken)
                    .ConfigureAwait(false);
                var manager = new NetworkInterfacePersistManager(conn);
                accessors = await manager.SelectByManagedMachineIdsAsync(ids, cancellationToken)
                    .ConfigureAwait(false);
            }
            // Binding happens after the connection is released, working only on the accessor list
            // already read.
            return NetworkInterface.Bind(accessors);
        }
    }
}
