#pragma warning disable 1591

namespace MELRERO.Data.Protect.Machines.DbAccess {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.CodeDom.Compiler;
    using System.Security.Permissions;
    using System.Collections;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Services;

    /// <summary>
    /// Implements the PersistManager for the <see cref="DiscoveryFilterAccessor">DiscoveryFilter</see> table.
    /// </summary>    
    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class DiscoveryFilterPersistManager : PersistManagerBase {
        internal DiscoveryFilterPersistManager(Connection connection) : base(connection) {
        }

        internal async Task<(byte[] version, int affectedRows)> UpdateByIdAsync(DiscoveryFilterAccessor accessor, byte[] version, CancellationToken cancellationToken) {
            if (accessor == null)
                throw new ArgumentNullException("accessor");
            using (var cmd = CreateUpdateByIdCommand(accessor, version)) {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                var res_version = cmd.Parameters["@pversion"].Value == DBNull.Value ? default : (byte[])cmd.Parameters["@pversion"].Value;
                var res_affectedRows = (int)cmd.Parameters["@pAffectedRows"].Value;
                return (res_version, res_affectedRows);
            }
        }

        internal void DeleteById(int id) {
            using (var cmd = CreateDeleteByIdCommand(id)) {
                ExecuteNonQuery(cmd, true);
            }
        }

        internal void InsertOrUpdateByNameTypeDiscoveryGroupIdChildDiscoveryGroupId(DiscoveryFilterAccessor accessor) {
            if (accessor == null)
                throw new ArgumentNullException("accessor");
            PrepareInsert(accessor);
            using (var cmd = CreateInsertOrUpdateByNameTypeDiscoveryGroupIdChildDiscoveryGroupIdCommand(accessor)) {
                ExecuteNonQuery(cmd, true);
                accessor._data.Id = (int)cmd.Parameters["@pid"].Value;
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }
            PostInsertUpdate(accessor);
        }

        internal async Task DeleteVirtualServerFilterByNameAsync(string virtualServerName, CancellationToken cancellationToken) {
            MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(virtualServerName, "virtualServerName", 4000);
            using (var cmd = CreateDeleteVirtualServerFilterByNameCommand(virtualServerName)) {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<IList<DiscoveryFilterAccessor>> MergeByIdAsync(int machineGroupId, IEnumerable<DiscoveryFilterAccessor> discoveryFilters, CancellationToken cancellationToken) {
            if (discoveryFilters == null)
                throw new ArgumentNullException("discoveryFilters");
            using (var cmd = CreateMergeByIdCommand(machineGroupId, discoveryFilters)) {
                return await PopulateListAsync<DiscoveryFilterAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateUpdateByIdCommand(DiscoveryFilterAccessor accessor, byte[] version) {
            SqlCommand cmd = null;
            try {
                cmd = DbCommandFactory.Create(UpdateByIdQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pid", SqlDbType.Int).Value = accessor._data.Id;
                cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 4000).Value = accessor._data.Name ?? (object)DBNull.Value;
                cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = accessor._data.Type;
                cmd.Parameters.Add("@pdiscoveryGroupId", SqlDbType.Int).Value = accessor._data.DiscoveryGroupId;
                cmd.Parameters.Add("@pchildDiscoveryGroupId", SqlDbType.Int).Value = accessor._data.ChildDiscoveryGroupId ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pwebServicesPort", SqlDbType.Int).Value = accessor._data.WebServicesPort ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pincludeChildOU", SqlDbType.Bit).Value = accessor._data.IncludeChildOU;
                cmd.Parameters.Add("@pisExcluded", SqlDbType.Bit).Value = accessor._data.IsExcluded;
                cmd.Parameters.Add(new SqlParameter("@pversion", SqlDbType.Timestamp) { Direction = ParameterDirection.InputOutput }).Value = version ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pnote", SqlDbType.NVarChar, 100).Value = accessor._data.Note ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pAffectedRows", SqlDbType.Int).Direction = ParameterDirection.Output;
                return cmd;
            }
            catch (Exception) {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateDeleteByIdCommand(int id) {
            SqlCommand cmd = null;
            try {
                cmd = DbCommandFactory.Create(DeleteByIdQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pid", SqlDbType.Int).Value = id;
                return cmd;
            }
            catch (Exception) {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateInsertOrUpdateByNameTypeDiscoveryGroupIdChildDiscoveryGroupIdCommand(DiscoveryFilterAccessor accessor) {
            SqlCommand cmd = null;
            try {
                cmd = DbCommandFactory.Create(InsertOrUpdateByNameTypeDiscoveryGroupIdChildDiscoveryGroupIdQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 4000).Value = accessor._data.Name ?? (object)DBNull.Value;
                cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = accessor._data.Type;
                cmd.Parameters.Add("@pdiscoveryGroupId", SqlDbType.Int).Value = accessor._data.DiscoveryGroupId;
                cmd.Parameters.Add("@pchildDiscoveryGroupId", SqlDbType.Int).Value = accessor._data.ChildDiscoveryGroupId ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pwebServicesPort", SqlDbType.Int).Value = accessor._data.WebServicesPort ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pincludeChildOU", SqlDbType.Bit).Value = accessor._data.IncludeChildOU;
                cmd.Parameters.Add("@pisExcluded", SqlDbType.Bit).Value = accessor._data.IsExcluded;
                cmd.Parameters.Add(new SqlParameter("@pversion", SqlDbType.Timestamp) { Direction = ParameterDirection.InputOutput }).Value = accessor._data.Version ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pnote", SqlDbType.NVarChar, 100).Value = accessor._data.Note ?? (object)DBNull.Value;
                return cmd;
            }
            catch (Exception) {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateDeleteVirtualServerFilterByNameCommand(string virtualServerName) {
            SqlCommand cmd = null;
            try {
                cmd = DbCommandFactory.Create(DeleteVirtualServerFilterByNameQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pVirtualServerName", SqlDbType.NVarChar, 4000).Value = virtualServerName ?? (object)DBNull.Value;
                return cmd;
            }
            catch (Exception) {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateMergeByIdCommand(int machineGroupId, IEnumerable<DiscoveryFilterAccessor> discoveryFilters) {
            SqlCommand cmd = null;
            try {
                cmd = DbCommandFactory.Create(MergeByIdQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pMachineGroupId", SqlDbType.Int).Value = machineGroupId;
                cmd.Parameters.Add(new SqlParameter("@pDiscoveryFilters", SqlDbType.Structured) { TypeName = "[dbo].[DiscoveryFilter]" }).Value = discoveryFilters.Any() ? discoveryFilters.Select(acc => acc.ToSqlDataRecord()) : null;
                return cmd;
            } catch (Exception) {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        private const string UpdateByIdQuery = "[dbo].[DiscoveryFilter_UpdateById]";
        private const string DeleteByIdQuery = "DELETE FROM [dbo].[CredentialUsage] WHERE CAST([EntityId] AS INT) = @pid AND [UsageType] IN (11, 12); DELETE FROM [dbo].[EventSubscription] WHERE [entityId] = @pid AND [type] = 3; DELETE FROM [dbo].[Discoveryfilter] WHERE [id] = @pid;";
        private const string InsertOrUpdateByNameTypeDiscoveryGroupIdChildDiscoveryGroupIdQuery = "DECLARE @existingId [int]; DECLARE @t TABLE(ver [binary](8)); SET @existingId = ( SELECT [id] FROM [dbo].[DiscoveryFilter] WHERE ( [name] = @pname OR ( [name] IS NULL AND @pname IS NULL ) ) AND [type] = @ptype AND [discoveryGroupId] = @pdiscoveryGroupId AND ( [childDiscoveryGroupId] = @pchildDiscoveryGroupId OR ( [childDiscoveryGroupId] IS NULL AND @pchildDiscoveryGroupId IS NULL ) ) ); IF (@existingId IS NULL) BEGIN INSERT INTO [dbo].[DiscoveryFilter] ( [name], [type], [discoveryGroupId], [childDiscoveryGroupId], [webServicesPort], [includeChildOU], [isExcluded], [note] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @pname, @ptype, @pdiscoveryGroupId, @pchildDiscoveryGroupId, @pwebServicesPort, @pincludeChildOU, @pisExcluded, @pnote ); SELECT @pversion = ver FROM @t; SELECT @pid = SCOPE_IDENTITY(); END ELSE BEGIN UPDATE [dbo].[DiscoveryFilter] SET [webServicesPort] = @pwebServicesPort, [includeChildOU] = @pincludeChildOU, [isExcluded] = @pisExcluded, [note] = @pnote OUTPUT INSERTED.[version] INTO @t WHERE [id] = @existingId AND [version] = @pversion; SELECT @pversion = ver FROM @t; SELECT @pid = @existingId; END";
        private const string DeleteVirtualServerFilterByNameQuery = "[dbo].[DiscoveryFilter_DeleteVirtualServerFilterByName]";
        private const string MergeByIdQuery = "[dbo].[DiscoveryFilter_MergeById]";
   }
}
#pragma warning restore 1591
