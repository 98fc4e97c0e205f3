using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.AssetInventory.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AssetScanMachineSummaryPersistManager
        :
        PersistManagerBase
    {
        private const string SelectByScanIdAgeCutoffQuery = @"SELECT sm.[smachID] AS scanMachineId, sm.[smachScanID] AS scanId, sm.[smachmmKey] AS machineId, sm.[smachName] AS name, sm.[smachDomainName] AS domain, sm.[ipAddress], sm.[smachNotFoundReasonErrorNum] AS errorNumber, sm.[smachNotFoundReason] AS errorDescription, sm.[smachScanDate] AS completedOn, sm.[smachMachineType] AS machineType, sm.[virtualMachineId], vm.[path] as virtualMachinePath, vs.[name] as virtualServerName FROM [dbo].[ScanMachines] AS sm LEFT OUTER JOIN [dbo].[VirtualMachine] AS vm ON sm.[virtualMachineId] = vm.[id] LEFT OUTER JOIN [dbo].[VirtualServer] AS vs ON vm.[virtualServerId] = vs.[id] WHERE sm.[smachScanID] = @pScanId AND sm.[smachScanDate] >= ISNULL(@pCutoffAge, CONVERT(DATETIME, 0))";

        internal AssetScanMachineSummaryPersistManager(
            Connection connection
            )
            :
            base(connection)
        {
        }

        internal async Task<IList<AssetScanMachineSummaryAccessor>> SelectByScanIdAgeCutoffAsync(
            int scanId,
            DateTime? cutoffAge,
            CancellationToken cancellationToken)
        {
            using(var cmd = CreateSelectByScanIdAgeCutoffCommand(
                scanId,
                cutoffAge
                ))
            {
                return await PopulateListAsync<AssetScanMachineSummaryAccessor>(
                    cmd,
                    cancellationToken
                    ).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByScanIdAgeCutoffCommand(
            int scanId,
            DateTime? cutoffAge)
        {
            SqlCommand command = null;

            try
            {
                command = DbCommandFactory.Create(
                    SelectByScanIdAgeCutoffQuery
                    );

                command.CommandType = CommandType.Text;

                command.Parameters.Add("@pScanId", SqlDbType.Int).Value = scanId;

                command.Parameters.Add("@pCutoffAge", SqlDbType.DateTime).Value = cutoffAge.HasValue ? (object)cutoffAge.Value : DBNull.Value;

                return command;
            }
            catch(Exception)
            {
                if(command != null)
                {
                    command.Dispose();
                }

                throw;
            }
        }
    }
}
