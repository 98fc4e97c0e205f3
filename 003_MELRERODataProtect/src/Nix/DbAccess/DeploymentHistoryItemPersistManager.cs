#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    /// <summary>
    /// Defines the data access object for <see cref="DeploymentHistoryItemAccessor" /> data.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeploymentHistoryItemPersistManager : PersistManagerBase
    {
        private const string SelectByMachineIdsAndDateRangeQuery = "[Nix].[DeploymentHistoryItem_SelectByMachineIdsAndDateRange]";
	
        internal DeploymentHistoryItemPersistManager( Connection connection )
			: base(connection)
        {
        }
 

        /// <summary>
        /// Selects data by symbolic key: "SelectByMachineIdsAndDateRange".
        /// </summary>
        /// <param name="machineIds">Identifiers collection of stored procedure parameter.</param>
        /// <param name="from">A date value.</param>
        /// <param name="to">A date value.</param>
        /// <param name="cancellationToken">A token to cancel the asynchronous operation.</param>
        /// <returns>Accessor collection of entity returned.</returns>
        internal async Task<IList<DeploymentHistoryItemAccessor>> SelectByMachineIdsAndDateRangeAsync(IdCollection machineIds, DateTime from, DateTime to, CancellationToken cancellationToken)
        {
            if (machineIds == null) throw new ArgumentNullException("machineIds");


            using (SqlCommand cmd = CreateSelectByMachineIdsAndDateRangeCommand(machineIds, from, to))
                     return await PopulateListAsync<DeploymentHistoryItemAccessor>(cmd, cancellationToken)
                         .ConfigureAwait(continueOnCapturedContext: false);
        }

        private static SqlCommand CreateSelectByMachineIdsAndDateRangeCommand(IdCollection machineIds, DateTime from, DateTime to)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByMachineIdsAndDateRangeQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter("@pMachineIds", SqlDbType.Structured) {TypeName= "[dbo].[IdSelection]" }).Value = machineIds;
                cmd.Parameters.Add("@pFrom", SqlDbType.DateTime2).Value = from;
                cmd.Parameters.Add("@pTo", SqlDbType.DateTime2).Value = to;
                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }
    }
}
