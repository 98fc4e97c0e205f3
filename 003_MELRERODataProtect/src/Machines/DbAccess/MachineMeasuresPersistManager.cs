namespace MELRERO.Data.Protect.Machines.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;

    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class MachineMeasuresPersistManager : PersistManagerBase
    {
        #region Internals

        #region Internal Methods

        internal MachineMeasuresPersistManager(Connection connection)
            : base(connection)
        {
        }

        #region UpdateLastMachineGroupBySelection

        private const string UpdateLastMachineGroupBySelectionQuery = "[dbo].[MachineMeasures_UpdateLastMachineGroupBySelection]";

        internal async Task UpdateLastMachineGroupBySelectionAsync(IEnumerable<GroupMeasureSelectionAccessor> machineGroupMeasures, CancellationToken cancellationToken)
        {
            if (machineGroupMeasures == null)
            {
                throw new ArgumentNullException("machineGroupMeasures");
            }

            using (SqlCommand cmd = CreateUpdateLastMachineGroupBySelectionCommand(machineGroupMeasures))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }
        #endregion

        #region UpdatePatchStatisticsBySelection

        private const string UpdatePatchStatisticsBySelectionQuery = "[dbo].[MachineMeasures_UpdatePatchStatistics]";

        internal async Task UpdatePatchStatisticsBySelectionAsync(IdCollection machineIds, CancellationToken cancellationToken)
        {
            if ((object)machineIds == null) throw new ArgumentNullException(nameof(machineIds));

            using (var cmd = CreateUpdatePatchStatisticsBySelectionCommand(machineIds))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }
        #endregion

        #endregion

        #endregion

        #region Privates

        #region Private Methods

        #region UpdateLastMachineGroupBySelection

        private static SqlCommand CreateUpdateLastMachineGroupBySelectionCommand(IEnumerable<GroupMeasureSelectionAccessor> machineGroupMeasures)
        {
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(UpdateLastMachineGroupBySelectionQuery);
                command.CommandType = CommandType.StoredProcedure;
                var machineGroupMeasuresParameter = command.Parameters.Add(new SqlParameter("@pMachineGroupMeasures", SqlDbType.Structured));
                machineGroupMeasuresParameter.TypeName = "[dbo].[GroupMeasures]";
                machineGroupMeasuresParameter.Value = machineGroupMeasures.Any() ? machineGroupMeasures.Select(acc => acc.ToSqlDataRecord()) : null;
                return command;
            }
            catch (Exception)
            {
                if (command != null) command.Dispose();
                throw;
            }
        }

        #endregion

        #region UpdatePatchStatisticsBySelection

        private static SqlCommand CreateUpdatePatchStatisticsBySelectionCommand(IdCollection machineIds)
        {
            SqlCommand command = null;

            try
            {
                command = DbCommandFactory.Create(UpdatePatchStatisticsBySelectionQuery);
                command.CommandType = CommandType.StoredProcedure;
                var machineIdsParameter = command.Parameters.Add(new SqlParameter("@pMachineIds", SqlDbType.Structured));
                machineIdsParameter.TypeName = "[dbo].[IdSelection]";
                machineIdsParameter.Value = machineIds;

                return command;
            }
            catch (Exception)
            {
                if (command != null) command.Dispose();
                throw;
            }
        }

        #endregion
        #endregion

        #region Private Properties
        #endregion

        #region Private Fields
        #endregion

        #endregion
    }
}
