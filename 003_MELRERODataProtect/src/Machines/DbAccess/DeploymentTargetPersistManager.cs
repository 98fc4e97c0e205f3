#pragma warning disable 1591

namespace MELRERO.Data.Protect.Machines.DbAccess {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Machines.VirtualMachines;
    using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
    using MELRERO.Data.Services;

    /// <summary>
    /// Implements the PersistManager for the <see cref="DeploymentTargetAccessor"></see> table.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class DeploymentTargetPersistManager : PersistManagerBase {
        internal DeploymentTargetPersistManager(Connection connection) : base(connection) {}

        internal async Task<(IList<DeploymentTargetAccessor>,
            IList<VirtualMachineAccessor>,
            IList<VirtualServerAccessor>)> SelectRescanModelByDeploymentIdMachineIdSetAsync(IdUidCollection machineDeployIdSelection, System.Threading.CancellationToken cancellationToken) {
            if (machineDeployIdSelection == null) { throw new ArgumentNullException("machineDeployIdSelection"); }
            using (var cmd = CreateSelectRescanModelByDeploymentIdMachineIdSetCommand(machineDeployIdSelection)) {
                return (await base.PopulateMultipleResultListAsync<DeploymentTargetAccessor, VirtualMachineAccessor, VirtualServerAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        private static SqlCommand CreateSelectRescanModelByDeploymentIdMachineIdSetCommand(IdUidCollection machineDeployIdSelection) {
            SqlCommand command = null;
            try {
                command = DbCommandFactory.Create(SelectRescanModelByDeploymentIdMachineIdSetQuery);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@pMachineDeployIdSelection", SqlDbType.Structured) {
                    TypeName = "[dbo].[IdUidSelection]"                }).Value = machineDeployIdSelection;
                return command;
            } catch (Exception) {
                if (command != null)
                    command.Dispose();
                throw;
            }
        }

        private const string SelectRescanModelByDeploymentIdMachineIdSetQuery = "[dbo].[DeploymentTarget_SelectRescanModelByDeploymentIdMachineIdSet]";
    }
}
#pragma warning restore 1591
