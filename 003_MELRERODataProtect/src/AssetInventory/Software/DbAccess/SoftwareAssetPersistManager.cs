using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.AssetInventory.Software.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class SoftwareAssetPersistManager : PersistManagerBase
    {
        internal SoftwareAssetPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal async Task<IList<SoftwareAssetAccessor>> SelectSoftwareAssetsByMachineAsync(int machineId, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectSoftwareAssetsByMachineCommand(machineId))
            {
                return await base.PopulateListAsync<SoftwareAssetAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        #region SQL

        #region SelectSoftwareAssetsByMachineIds

        private const string SelectSoftwareAssetsByMachineIdsQuery =
@"SELECT detected.[id], title.[name], title.[displayVersion], detected.[languageId], title.[publisher], detected.[installDate], machine.[mmName] as machineName
FROM [dbo].[ManagedMachines] AS machine
    INNER JOIN @pids AS selectedMachines ON machine.[mmKey] = selectedMachines.[Id]
    INNER JOIN [dbo].[ScanMachines] AS sm ON machine.[mmKey] = sm.[smachmmKey] AND machine.[lastAssetInventoryScanId] = sm.[smachScanID]
    INNER JOIN [dbo].[DetectedSoftwareAsset] AS detected ON sm.[smachID] = detected.[scanMachineId]
    INNER JOIN [dbo].[SoftwareTitle] AS title ON title.[id] = detected.[softwareTitleId]";

        private static SqlCommand CreateSelectSoftwareAssetsByMachineIdsCommand(IdCollection ids)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectSoftwareAssetsByMachineIdsQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add(new SqlParameter("@pids", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = ids;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();

                throw;
            }
        }
        #endregion // SelectSoftwareAssetsByMachineIds

        #region SelectSoftwareAssetsByMachine

        private const string SelectSoftwareAssetsByMachineQuery =
@"SELECT detected.[id], title.[name], title.[displayVersion], detected.[languageId], title.[publisher], detected.[installDate], machine.[mmName] as machineName
FROM [dbo].[ManagedMachines] AS machine
    INNER JOIN [dbo].[ScanMachines] AS sm ON machine.[mmKey] = sm.[smachmmKey] AND machine.[lastAssetInventoryScanId] = sm.[smachScanID]
    INNER JOIN [dbo].[DetectedSoftwareAsset] AS detected ON sm.[smachID] = detected.[scanMachineId]
    INNER JOIN [dbo].[SoftwareTitle] AS title ON title.[id] = detected.[softwareTitleId]
WHERE machine.[mmKey] = @pmachineId;";

        private static SqlCommand CreateSelectSoftwareAssetsByMachineCommand(int machineId)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectSoftwareAssetsByMachineQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pmachineId", SqlDbType.Int).Value = machineId;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();

                throw;
            }
        }
        #endregion // SelectSoftwareAssetsByMachine
        #endregion // SQL

        private const Int32 MaxTimeout = 180;

        internal async Task<IList<SoftwareAssetAccessor>> SelectSoftwareAssetsByMachinesAsync(IdCollection ids, CancellationToken cancellationToken)
        {
            Argument.NotNull(ids, "ids");

            using (SqlCommand cmd = CreateSelectSoftwareAssetsByMachineIdsCommand(ids))
            {
                cmd.CommandTimeout = Math.Max(cmd.CommandTimeout, MaxTimeout);

                return await base.PopulateListAsync<SoftwareAssetAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
