namespace MELRERO.Data.Protect.PowerStatus
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Machines.VirtualMachines;
    using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
    using MELRERO.Data.Protect.PowerStatus.DbAccess;
    using MELRERO.Data.Protect.Resolution;

    /// <summary>
    /// Exposes methods to the db DetectedPowerStatus
    /// </summary>
    public sealed class DbDetectedPowerStatusRepository : IDetectedPowerStatusRepository
    {
        /// <summary>
        /// Either owns a connection built from a connection string or reuses a connection the
        /// caller supplied.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Creates a <see cref="DbDetectedPowerStatusRepository"/> using the default configured connection.
        /// </summary>
        public DbDetectedPowerStatusRepository() : this(DatabaseConfiguration.ConnectionString) { }

        /// <summary>
        /// Creates a <see cref="DbDetectedPowerStatusRepository"/> using the given connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public DbDetectedPowerStatusRepository(String connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Creates a <see cref="DbDetectedPowerStatusRepository"/> using the given connection.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public DbDetectedPowerStatusRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// Finds the DetectedPowerStatus related to the given scanUid.
        /// </summary>
        /// <param name="scanUid">The scan uid.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        public async Task<DetectedPowerStatus> FindAsync(Guid scanUid, CancellationToken cancellationToken)
        {
            // The four lists come from one query pass: machine rows, virtual machines, their
            // virtual servers and resolution results.
            Tuple<IList<DetectedMachinePowerStatusAccessor>, IList<VirtualMachineAccessor>, IList<VirtualServerAccessor>, IList<MELRERO.Data.Protect.Resolution.DbAccess.ResolutionResultAccessor>> results;
            // The connection is released before binding, so it is not held while model objects are
            // built.
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persistMgr = new DetectedMachinePowerStatusPersistManager(connection);
                results = await persistMgr.SelectByScanUidAsync(scanUid, cancellationToken).ConfigureAwait(false);
            }
            // Machines are bound together with their virtual machine data so each row can find its
            // linked virtual machine by id.
            var machineStates = DetectedMachinePowerStatus.Bind(results.Item1, results.Item2, results.Item3);
            var resolutionResults = Resolution.ResolutionResult.Bind(results.Item4);
            // An unknown scan uid gives lists with no items, not null.
            return new DetectedPowerStatus(machineStates, resolutionResults);
        }
    }
}
