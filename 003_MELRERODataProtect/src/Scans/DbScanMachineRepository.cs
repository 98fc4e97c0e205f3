using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// Database concrete implementation of <see cref="IScanMachineRepository"/>
    /// </summary>
    public sealed class DbScanMachineRepository : IScanMachineRepository, IRepository
    {
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Instantiates a new <see cref="DbScanMachineRepository" /> using the <see cref="DatabaseConfiguration" /> connection string.
        /// </summary>
        public DbScanMachineRepository() : this(DatabaseConfiguration.ConnectionString) { }

        /// <summary>
        /// Instantiates a new <see cref="DbScanMachineRepository" /> using the specified <paramref name="connectionString" />.
        /// </summary>
        /// <param name="connectionString">The connectionString to be used when creation new connections on each operation.</param>
        public DbScanMachineRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Instantiates a new <see cref="DbScanMachineRepository" /> using the specified <paramref name="connection"/>.
        /// </summary>
        public DbScanMachineRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// Finds all the unique domains of machines across all scans.
        /// </summary>
        public async Task<IReadOnlyList<string>> FindAllDomainsFromScansAsync(CancellationToken cancellationToken)
        {
            IList<ScanMachineDomainAccessor> accessors;

            // Each call takes its own connection from the dispenser and disposes it before the
            // results are mapped.
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persist = new ScanMachineDomainPersistManager(connection);
                accessors = await persist.SelectAllAsync(cancellationToken).ConfigureAwait(false);
            }

            // Domain names keep the order the persist manager returns them in.
            return accessors.Select(d => d.Name).ToArray();
        }

        /// <summary>
        /// Finds all scan machines in the database from scans based on specified scan machine Ids.
        /// </summary>
        public async Task<IReadOnlyList<ScanMachineModel>> FindByScanMachineIdsAsync(IReadOnlyCollection<int> scanMachineIds, CancellationToken cancellationToken)
        {
            // Rejects a null or empty id collection before any connection is opened.
            Argument.NotNullOrEmpty(scanMachineIds, nameof(scanMachineIds));
            var ids = new IdCollection(scanMachineIds);

            IList<ScanMachinesAccessor> scanMachinesAccessors;
            IList<VirtualMachineAccessor> virtualMachineAccessors;
            IList<VirtualServerAccessor> virtualServerAccessors;

            IReadOnlyList<Platform> platforms;
            // Platforms and scan machine rows are both read on one connection, so Bind receives
            // lists from the same open connection.
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var machineRepo = new DbMachineRepository(conn);
                // Platforms are looked up by the same scan machine ids; Bind needs one for every
                // returned row's PlatformId or it throws.
                platforms = await machineRepo.FindPlatformsByScanMachineIdsAsync(scanMachineIds, cancellationToken).ConfigureAwait(false);

                var scanMachinesAccessor = new ScanMachinesPersistManager(conn);
                (scanMachinesAccessors, virtualMachineAccessors, virtualServerAccessors) =
                    await scanMachinesAccessor.SelectByIdsAsync(ids, cancellationToken).ConfigureAwait(false);
            }

            // Binding happens after the connection is disposed, since it works only on the lists
            // already read.
            return ScanMachineModel.Bind(scanMachinesAccessors, virtualMachineAccessors, virtualServerAccessors, platforms);
        }

        /// <summary>
        /// Finds the number of scans found after a certain date.
        /// </summary>
        public async Task<int> FindCountSinceAsync(System.DateTime since, CancellationToken cancellationToken)
        {
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var scanMachinesPersistManager = new ScanMachinesPersistManager(conn);
                // The count is returned while the connection is still open, and the using block
                // disposes it afterwards.
                return await scanMachinesPersistManager.SelectByScanMachineTimeAfterAsync(since, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Find the Protect managed machine id if the scanned machine is installed with the Protect agent.
        /// </summary>
        /// <param name="scanMachineId">The ID of the scan machine from the scan.</param>
        /// <returns>The id of the corresponding managed machine in Protect if the machine is agent installed.</returns>
        public async Task<int?> FindManagedMachineIdAsync(int scanMachineId, CancellationToken cancellationToken)
        {
            ScanMachinesAccessor accessor;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new ScanMachinesPersistManager(conn);
                // A missing row gives a null accessor, which the null-conditional below turns into
                // a null result instead of an exception.
                accessor = await persistManager.SelectObjectAsync(new ScanMachinesKey(scanMachineId), cancellationToken).ConfigureAwait(false);
            }

            // Null both when no scan machine has this id and when the machine has no managed
            // machine key.
            return accessor?.SmachmmKey;
        }
    }
}
