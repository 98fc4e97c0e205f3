/*
 * Loads machine records, their operating systems and platform rows from the database, and turns
 * them into Machine and Platform objects. Each query method validates its input and wraps it in an
 * id or name collection. It then acquires a connection from the shared dispenser, opens it, runs
 * one persist-manager query and disposes the connection before shaping the results in memory. Only
 * the id-based lookup loads operating system data; the name lookup returns machines without it.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Machines.DbAccess;
using MELRERO.Data.Configuration;

#endregion

namespace MELRERO.Data.Services.Machines
{
    public sealed class DbMachineRepository : IMachineRepository
    {
        /// <summary>
        /// Uses the connection string from the database configuration.
        /// </summary>
        public DbMachineRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbMachineRepository(string connectionString)
        {
            _conn = new(connectionString);
        }

        /// <summary>
        /// Builds the dispenser around a connection the caller already has, rather than a
        /// connection string.
        /// </summary>
        public DbMachineRepository(Connection existingConnection)
        {
            _conn = new(existingConnection);
        }

        public async Task<IReadOnlyList<Machine>> FindAsync(IEnumerable<int> ids, CancellationToken cancellationToken)
        {
            Argument.NotNull(ids, nameof(ids));

            var idSelection = new IdCollection(ids);
            // An empty id set returns an empty array without opening a connection.
            if(idSelection.Count == 0)
            {
                return Array.Empty<Machine>();
            }

            IList<ManagedMachinesAccessor> machines;
            IList<OperatingSystemAccessor> osList;
            IList<OperatingSystemAccessor> agentOSes;
            using(var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                // One query returns three lists: the machines, the operating systems they
                // reference, and a second operating system list keyed by machine key.
                var machineMgr = new ManagedMachinesPersistManager(connection);
                (machines, osList, agentOSes) = await machineMgr.SelectWithOperatingSystemByIdsAsync(idSelection, cancellationToken).ConfigureAwait(false);
            }

            // ToDictionary throws on a repeated Id, so each list must hold at most one row per
            // key.
            var osIdMapping = osList.ToDictionary(osAccessor => osAccessor.Id);
            var agentOSByMachineId = agentOSes.ToDictionary(agentOSAccessor => agentOSAccessor.Id);
            // A machine with MmOSID takes that OS from the map, and the indexer throws if that id
            // is absent from osList; the agent list is optional. Machine prefers the first OS over
            // the agent one, e.g. machine 12 with MmOSID 3 and an agent row 12 reports OS 3.
            return machines.Select(
                    machineAccessor => new Machine(
                        machineAccessor,
                        machineAccessor.MmOSID.HasValue ? osIdMapping[machineAccessor.MmOSID.Value] : null,
                        agentOSByMachineId.TryGetValue(machineAccessor.MmKey, out var agentOsAccessor) ? agentOsAccessor : null))
                .ToArray();
        }

        public async Task<IReadOnlyList<Machine>> FindAsync(IEnumerable<string> names, CancellationToken cancellationToken)
        {
            Argument.NotNull(names, nameof(names));

            var nameSelection = new NCharCollection(names);
            // An empty name set returns early, as in the id lookup.
            if(nameSelection.Count == 0)
            {
                return Array.Empty<Machine>();
            }

            IList<ManagedMachinesAccessor> manyMachines;
            using(var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var machineMgr = new ManagedMachinesPersistManager(connection);
                // Matches each name against either the DNS name or the host name, so the result
                // count need not equal the input count.
                manyMachines = await machineMgr.SelectByDnsNameOrHostNameAsync(nameSelection, cancellationToken).ConfigureAwait(false);
            }

            // No OS data is loaded here, so OperatingSystemName and OperatingSystemServicePack are
            // null on these machines.
            return manyMachines.Select(machineAccessor => new Machine(machineAccessor, null, null)).ToArray();
        }

        public async Task<IReadOnlyList<int>> FindIdsByMachineGroupIdAndCustomXAsync(
            IEnumerable<int> machineGroupIds,
            string customProperty1,
            string customProperty2,
            string customProperty3,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(machineGroupIds, nameof(machineGroupIds));

            // Unlike FindAsync, an empty group list does not return early and still goes to the
            // database.
            var idSelection = new IdCollection(machineGroupIds);

            IList<ManagedMachinesAccessor> manyMachines;
            using(var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var machineMgr = new ManagedMachinesPersistManager(connection);
                manyMachines = await machineMgr.SelectByGroupIdsAndCustomXAsync(idSelection, customProperty1, customProperty2, customProperty3, cancellationToken).ConfigureAwait(false);
            }

            // Keys can repeat across rows; Distinct keeps one of each, e.g. 5, 5, 7 becomes 5, 7.
            return manyMachines.Select(acc => acc.MmKey).Distinct().ToArray();
        }

        public async Task<IReadOnlyList<Platform>> FindPlatformsByScanMachineIdsAsync(IEnumerable<int> scanMachineIds, CancellationToken cancellationToken)
        {
            // Empty input is rejected here, instead of returning an empty result as FindAsync
            // does.
            Argument.NotNullOrEmpty(scanMachineIds, nameof(scanMachineIds));

            var idSelection = new IdCollection(scanMachineIds);

            IList<PlatformAccessor> accessors;
            using(var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var platformMgr = new PlatformPersistManager(connection);
                accessors = await platformMgr.SelectByIdsAsync(idSelection, cancellationToken).ConfigureAwait(false);
            }

            return Platform.Bind(accessors).ToArray();
        }

        /// <summary>
        /// Each method acquires its own connection from this dispenser inside a using block, so
        /// none stays open between calls.
        /// </summary>
        private readonly ConnectionDispenser _conn;
    }
}
