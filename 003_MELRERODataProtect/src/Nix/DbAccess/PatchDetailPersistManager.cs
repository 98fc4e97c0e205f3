using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDetailPersistManager : PersistManagerBase
    {
        private const string SelectMultipleMachineScanPatchItemsQuery = "[Nix].[PatchDetail_SelectByScanIdMachineIds]";
        private const string SelectDeploymentDetailByDetectedPatchIdsQuery = "[Nix].[PatchDetail_SelectDeploymentDetailByDetectedPatchIds]";

        internal PatchDetailPersistManager(Connection connection) : base(connection) { }

        internal async Task<Tuple<IList<MachineScanMappingAccessor>, IList<DetectedPatchAccessor>, IList<PatchTraceAccessor>>> SelectMultipleMachineScanPatchItemsAsync(IdIdCollection scanIdMachineIds, CancellationToken cancellationToken)
        {
            if (scanIdMachineIds == null) throw new ArgumentNullException(nameof(scanIdMachineIds));
            using (SqlCommand cmd = CreateSelectMultipleMachineScanPatchItemsCommand(scanIdMachineIds))
            {
                return await PopulateMultipleResultListAsync<MachineScanMappingAccessor, DetectedPatchAccessor, PatchTraceAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<Tuple<IList<PatchDeploymentAccessor>, IList<PatchDeploymentDetectedPatchAccessor>, IList<PatchDeploymentDetectedPatchActionAccessor>>> SelectDeploymentDetailByDetectedPatchIdsAsync(LongIdCollection ids, CancellationToken cancellationToken)
        {
            if (ids == null) throw new ArgumentNullException(nameof(ids));
            using (SqlCommand cmd = CreateSelectDeploymentDetailByDetectedPatchIdsCommand(ids))
            {
                return await PopulateMultipleResultListAsync<PatchDeploymentAccessor, PatchDeploymentDetectedPatchAccessor, PatchDeploymentDetectedPatchActionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectMultipleMachineScanPatchItemsCommand(IdIdCollection scanIdMachineIds)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectMultipleMachineScanPatchItemsQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@pScanIdMachineIds", SqlDbType.Structured) { TypeName = "[dbo].[IdIdSelection]" }).Value = scanIdMachineIds;
                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateSelectDeploymentDetailByDetectedPatchIdsCommand(LongIdCollection ids)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectDeploymentDetailByDetectedPatchIdsQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter idsParameter = cmd.Parameters.Add(new SqlParameter("@pIds", SqlDbType.Structured) { TypeName = "[dbo].[LongIdSelection]" });
                idsParameter.Value = ((SqlDataRecordCollection)ids).Count == 0 ? null : ids;
                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }
        }
    }
}
