using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Transactions;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Scans.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class ScanMachinesPersistManager : PersistManagerBase
    {
        #region db access layer configuration data
        # region queries
        private const string SelectObjectQuery = "SELECT [smachID], [smachName], [smachScanID], [smachDomainName], "
                                                 + "[ipAddress], [smachServerType], [smachOSID], [smachNotFoundReason], "
                                                 + "[smachNotFoundReasonErrorNum], [smachmmKey], [isAgent], [smachScanDate], "
                                                 + "[smachMachineType], [groupName], [managedListId], [virtualMachineId], "
                                                 + "[powerState], [platformId], [nixOSId] "
                                                 + "FROM [dbo].[ScanMachines] WHERE [smachID] = @psmachID";
        private const string InsertObjectQuery = "INSERT INTO [dbo].[ScanMachines] ( [smachName], [smachScanID], "
                                                 + "[smachDomainName], [ipAddress], [smachServerType], [smachOSID], "
                                                 + "[smachNotFoundReason], [smachNotFoundReasonErrorNum], [smachmmKey], "
                                                 + "[isAgent], [smachScanDate], [smachMachineType], [groupName], [managedListId], "
                                                 + "[virtualMachineId], [powerState], [platformId], [nixOSId] ) "
                                                 + "VALUES ( @psmachName, @psmachScanID, @psmachDomainName, @pipAddress, "
                                                 + "@psmachServerType, @psmachOSID, @psmachNotFoundReason, "
                                                 + "@psmachNotFoundReasonErrorNum, @psmachmmKey, @pisAgent, @psmachScanDate, "
                                                 + "@psmachMachineType, @pgroupName, @pmanagedListId, @pvirtualMachineId, "
                                                 + "@ppowerState, @pplatformId, @pnixOSId ); "
                                                 + "SELECT @psmachID = SCOPE_IDENTITY();";
        private const string BulkMergeAndSelectQuery = "[dbo].[ScanMachines_Merge]";
        private const string SelectByIdsQuery = "SELECT sm.[smachID], sm.[smachName], sm.[smachScanID], sm.[smachDomainName], "
                                                + "sm.[ipAddress], sm.[smachServerType], sm.[smachOSID], sm.[smachNotFoundReason], "
                                                + "sm.[smachNotFoundReasonErrorNum], sm.[smachmmKey], sm.[isAgent], sm.[smachScanDate], "
                                                + "sm.[smachMachineType], sm.[groupName], sm.[managedListId], sm.[virtualMachineId], "
                                                + "sm.[powerState], sm.[platformId], sm.[nixOSId] "
                                                + "FROM [dbo].[ScanMachines] AS sm INNER JOIN @pmachineIds AS selection ON sm.[smachID] = selection.[Id]; "
                                                + "SELECT DISTINCT vm.[id], vm.[path], vm.[virtualServerId] "
                                                + "FROM [dbo].[ScanMachines] AS sm INNER JOIN @pmachineIds AS selection ON sm.[smachID] = selection.[Id] "
                                                + "INNER JOIN [dbo].[VirtualMachine] AS vm ON sm.[virtualMachineId] = vm.[id]; "
                                                + "SELECT DISTINCT vs.[id], vs.[name], vs.[port] "
                                                + "FROM [dbo].[ScanMachines] AS sm INNER JOIN @pmachineIds AS selection ON sm.[smachID] = selection.[Id] "
                                                + "INNER JOIN [dbo].[VirtualMachine] AS vm ON sm.[virtualMachineId] = vm.[id] "
                                                + "INNER JOIN [dbo].[VirtualServer] AS vs ON vs.[id] = vm.[virtualServerId];";
        private const string SelectByScanMachineTimeAfterQuery = "SELECT COUNT([smachID]) AS machineCount FROM [dbo].[ScanMachines] "
                                                                 + "WHERE [smachNotFoundReason] IS NULL "
                                                                 + "AND [smachScanDate] > @psmachScanDate";
        # endregion
        # region constructor
        internal ScanMachinesPersistManager(MELRERO.Data.DbAccessLayer.Connection connection)
            : base(connection)
        {
        }
        # endregion
        # region select
        internal async Task<ScanMachinesAccessor> SelectObjectAsync(ScanMachinesKey key, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            using (SqlCommand cmd = CreateSelectObjectCommand(key))
            {
                return await PopulateObjectAsync<ScanMachinesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectObjectCommand(ScanMachinesKey key)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@psmachID", System.Data.SqlDbType.Int).Value = key.SmachID;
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
        # endregion
        # region insert
        internal async Task<ScanMachinesAccessor> InsertObjectAsync(ScanMachinesAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }
            PrepareInsert(accessor);
            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.SmachID = (Int32)cmd.Parameters["@psmachID"].Value;
            }
            return accessor;
        }

        private static SqlCommand CreateInsertObjectCommand(ScanMachinesAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;
                {
                    var sqlParam = cmd.Parameters.Add("@psmachID", System.Data.SqlDbType.Int);
                    sqlParam.Direction = ParameterDirection.Output;
                }
                cmd.Parameters.Add("@psmachName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.SmachName;
                cmd.Parameters.Add("@psmachScanID", System.Data.SqlDbType.Int).Value = accessor._data.SmachScanID;
                cmd.Parameters.Add("@psmachDomainName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.SmachDomainName ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pipAddress", System.Data.SqlDbType.VarBinary, 16).Value = accessor._data.IpAddress ?? (object)DBNull.Value;
                cmd.Parameters.Add("@psmachServerType", System.Data.SqlDbType.Int).Value = (object)accessor._data.SmachServerType ?? (object)DBNull.Value;
                cmd.Parameters.Add("@psmachOSID", System.Data.SqlDbType.Int).Value = (object)accessor._data.SmachOSID ?? (object)DBNull.Value;
                cmd.Parameters.Add("@psmachNotFoundReason", System.Data.SqlDbType.NVarChar, -1).Value = accessor._data.SmachNotFoundReason ?? (object)DBNull.Value;
                cmd.Parameters.Add("@psmachNotFoundReasonErrorNum", System.Data.SqlDbType.SmallInt).Value = accessor._data.SmachNotFoundReasonErrorNum;
                cmd.Parameters.Add("@psmachmmKey", System.Data.SqlDbType.Int).Value = (object)accessor._data.SmachmmKey ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pisAgent", System.Data.SqlDbType.Bit).Value = accessor._data.IsAgent;
                cmd.Parameters.Add("@psmachScanDate", System.Data.SqlDbType.DateTime).Value = accessor._data.SmachScanDate;
                cmd.Parameters.Add("@psmachMachineType", System.Data.SqlDbType.Int).Value = accessor._data.SmachMachineType;
                cmd.Parameters.Add("@pgroupName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.GroupName ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pmanagedListId", System.Data.SqlDbType.Int).Value = (object)accessor._data.ManagedListId ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pvirtualMachineId", System.Data.SqlDbType.Int).Value = (object)accessor._data.VirtualMachineId ?? (object)DBNull.Value;
                cmd.Parameters.Add("@ppowerState", System.Data.SqlDbType.TinyInt).Value = accessor._data.PowerState;
                cmd.Parameters.Add("@pplatformId", System.Data.SqlDbType.Int).Value = accessor._data.PlatformId;
                cmd.Parameters.Add("@pnixOSId", System.Data.SqlDbType.UniqueIdentifier).Value = (object)accessor._data.NixOSId ?? (object)DBNull.Value;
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
        # endregion

        # region Bulk
        internal async Task<Tuple<IList<ScanMachinesAccessor>, IList<VirtualMachineAccessor>, IList<VirtualServerAccessor>>> SelectByIdsAsync(
            MELRERO.Data.DbAccessLayer.IdCollection machineIds, CancellationToken cancellationToken)
        {
            if (machineIds == null)
            {
                throw new ArgumentNullException("machineIds");
            }
            using (var cmd = CreateSelectByIdsCommand(machineIds))
            {
                return await PopulateMultipleResultListAsync<ScanMachinesAccessor, VirtualMachineAccessor, VirtualServerAccessor>(
                    cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateBulkMergeAndSelectCommand(IEnumerable<ScanMachinesAccessor> scanMachine)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                {
                    var sqlParam = cmd.Parameters.Add(new SqlParameter("@pScanMachine", SqlDbType.Structured)
                    {
                        TypeName = "[dbo].[ScanMachine]"
                    });
                    sqlParam.Value = !scanMachine.Any() ? null : scanMachine.Select(acc => acc.ToSqlDataRecord());
                }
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

        private static SqlCommand CreateSelectByIdsCommand(MELRERO.Data.DbAccessLayer.IdCollection machineIds)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByIdsQuery);
                cmd.CommandType = CommandType.Text;
                {
                    var sqlParam = cmd.Parameters.Add(new SqlParameter("@pmachineIds", System.Data.SqlDbType.Structured)
                    {
                        TypeName = "[dbo].[IdSelection]"
                    });
                    sqlParam.Value = (object)machineIds;
                }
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
        # endregion

        # region count
        internal async Task<int> SelectByScanMachineTimeAfterAsync(
            DateTime smachScanDate, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectByScanMachineTimeAfterCommand(smachScanDate))
            {
                return (int)await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByScanMachineTimeAfterCommand(DateTime smachScanDate)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByScanMachineTimeAfterQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@psmachScanDate", System.Data.SqlDbType.DateTime).Value = smachScanDate;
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
        # endregion
        # region MERGE and Select
        internal async Task<Tuple<IList<ScanMachinesAccessor>, IList<ScanMachinesAccessor>, IList<ScanMachinesAccessor>>> BulkMergeAndSelectAsync(
            IEnumerable<ScanMachinesAccessor> scanMachine, TimeSpan timeout, CancellationToken cancellationToken)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));
            using (var cmd = CreateBulkMergeAndSelectCommand(scanMachine))
            {
                cmd.CommandTimeout = (int)timeout.TotalSeconds;
                return await PopulateMultipleResultListAsync<ScanMachinesAccessor, ScanMachinesAccessor, ScanMachinesAccessor>(
                    cmd, cancellationToken).ConfigureAwait(false);
            }
        }
        # endregion
        #endregion
    }
}
