/*
 * Fetches deployment history rows for a set of machine IDs within a date range through one stored
 * procedure, and turns them into DeploymentHistoryItemAccessor objects. The async method checks
 * its input and asks the static builder for a parameterized SqlCommand. It then awaits the base
 * class's PopulateListAsync on that command. The builder disposes the command only if building
 * fails; once it is returned, the caller's using block owns it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeploymentHistoryItemPersistManager : PersistManagerBase
    {
        #region Constructors

        internal DeploymentHistoryItemPersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region Query definitions

        private const string SelectByMachineIdsAndDateRangeQuery = "[dbo].[DeploymentHistoryItem_SelectByMachineIdsAndDateRange]";

        #endregion

        #region Public parameterized constructors

        internal async Task<IList<DeploymentHistoryItemAccessor>> SelectByMachineIdsAndDateRangeAsync(IdCollection machineIds, DateTime from, DateTime to, CancellationToken cancellationToken)
        {
            if (machineIds is null)
            {
                throw new ArgumentNullException(nameof(machineIds));
            }

            // The command is disposed only after the awaited list is complete, so every row is
            // read before disposal.
            using (SqlCommand cmd = CreateSelectByMachineIdsAndDateRangeCommand(machineIds, from, to))
            {
                return await base.PopulateListAsync<DeploymentHistoryItemAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Command building

        private static SqlCommand CreateSelectByMachineIdsAndDateRangeCommand(IdCollection machineIds, DateTime from, DateTime to)
        {
            SqlCommand cmd = null;

            try
            {
                // 3 input
                cmd = DbCommandFactory.Create(SelectByMachineIdsAndDateRangeQuery);

                cmd.CommandType = CommandType.StoredProcedure;
                // Structured sends the whole ID collection as one table-valued parameter, and the
                // server must define the [dbo].[IdSelection] table type for the call to succeed.
                cmd.Parameters.Add(new SqlParameter("@pMachineIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = machineIds;
                // DateTime2 keeps the full precision of a .NET DateTime, and from and to are sent
                // as given without any time-zone conversion.
                cmd.Parameters.Add("@pFrom", SqlDbType.DateTime2).Value = from;
                cmd.Parameters.Add("@pTo", SqlDbType.DateTime2).Value = to;

                return cmd;
            }
            catch (Exception)
            {
                // If a step fails after the command exists, the half-built command is disposed
                // before the exception is rethrown, so no command is left undisposed on failure.
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }

        #endregion
    }
}
