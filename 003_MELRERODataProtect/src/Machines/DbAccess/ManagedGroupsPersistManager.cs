using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Emails.DbAccess;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Protect.Machines.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class ManagedGroupsPersistManager : PersistManagerBase
    {
        #region Constants

        private static readonly string[] _keyNames = { "grpID" };

        private static readonly string[] _columnNames = { "grpName", "grpDescription", "grpSystem", "grpCreatorName", "grpCreateDate", "grpUpdateDate", "grpTemp", "grpSystemGrpOrder", "grpServerFilter", "version", "path", "connectionMethod" };

        private const string TableName = "[dbo].[ManagedGroups]";

        private const string SelectObjectQuery = "SELECT [grpID], [grpName], [grpDescription], [grpSystem], [grpCreatorName], [grpCreateDate], [grpUpdateDate], [grpTemp], [grpSystemGrpOrder], [grpServerFilter], [version], [path], [connectionMethod] FROM [dbo].[ManagedGroups] WHERE [grpID] = @pgrpID";

        private const string InsertObjectQuery = "DECLARE @t TABLE(ver [binary](8)); INSERT INTO [dbo].[ManagedGroups] ( [grpName], [grpDescription], [grpSystem], [grpCreatorName], [grpCreateDate], [grpUpdateDate], [grpTemp], [grpSystemGrpOrder], [grpServerFilter], [path], [connectionMethod] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @pgrpName, @pgrpDescription, @pgrpSystem, @pgrpCreatorName, @pgrpCreateDate, @pgrpUpdateDate, @pgrpTemp, @pgrpSystemGrpOrder, @pgrpServerFilter, @ppath, @pconnectionMethod ); SELECT @pversion = ver FROM @t; SELECT @pgrpID = SCOPE_IDENTITY();";

        private const string UpdateByIdQuery = "[dbo].[ManagedGroups_UpdateById]";

        private const string DeleteManagedGroupDetailsQuery = "[dbo].[ManagedGroups_DeleteById]";

        private const string DeleteManagedGroupDetailsByNameQuery = "[dbo].[ManagedGroups_DeleteByName]";

        private const string SelectByIdsQuery = "SELECT grp.[grpID], grp.[grpName], grp.[grpDescription], grp.[grpSystem], grp.[grpCreatorName], grp.[grpCreateDate], grp.[grpUpdateDate], grp.[grpTemp], grp.[grpSystemGrpOrder], grp.[grpServerFilter], grp.[version], grp.[path], grp.[connectionMethod] FROM [dbo].[ManagedGroups] AS grp INNER JOIN @pmachineIds AS selection ON selection.[Id] = grp.[grpID]";

        private const string SelectSummaryByUserPathIndexAndCountQuery = "[dbo].[ManagedGroups_SelectByUserNamePathIndexAndCount]";

        private const string SelectReferencedGroupsByVirtualServerQuery = "WITH ReferencedGroup(Id) AS ( SELECT usage.[discoveryGroupId] FROM [dbo].[DiscoveryFilter] AS usage INNER JOIN [Virtual].[Hypervisor] AS hypervisor ON hypervisor.[name] = usage.[name] WHERE usage.[type] IN (16, 19) AND hypervisor.[name] = @pVirtualServerName AND hypervisor.[vCenterServerId] IS NULL AND @pIsStandaloneHypervisor = 1 UNION SELECT usage.[discoveryGroupId] FROM [dbo].[DiscoveryFilter] AS usage INNER JOIN [Virtual].[VCenterServer] AS vCenter ON vCenter.[name] = usage.[name] WHERE usage.[type] IN (17, 19) AND vCenter.[name] = @pVirtualServerName AND @pIsStandaloneHypervisor = 0 ) SELECT grp.[grpID], grp.[grpName], grp.[grpDescription], grp.[grpSystem], grp.[grpCreatorName], grp.[grpCreateDate], grp.[grpUpdateDate], grp.[grpTemp], grp.[grpSystemGrpOrder], grp.[grpServerFilter], grp.[version], grp.[path], grp.[connectionMethod] FROM [dbo].[ManagedGroups] AS grp INNER JOIN ReferencedGroup AS reference ON grp.[grpID] = reference.[Id] WHERE [grpTemp] = 0";

        private const string SelectMachineGroupInformationByIdSelectionQuery = "[dbo].[DiscoveryFilter_SelectByManagedGroupIds]";

        private const string SelectGroupBySystemOrderQuery = "SELECT [grpID], [grpName], [grpDescription], [grpSystem], [grpCreatorName], [grpCreateDate], [grpUpdateDate], [grpTemp], [grpSystemGrpOrder], [grpServerFilter], [version], [path], [connectionMethod] FROM [dbo].[ManagedGroups] WHERE [grpSystemGrpOrder] = @pgrpSystemGrpOrder";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of the class for a shared <see cref="Connection"/>.
        /// </summary>
        internal ManagedGroupsPersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region Methods

        internal async Task<ManagedGroupsAccessor> SelectObjectAsync(ManagedGroupsKey key, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
        
            using (SqlCommand cmd = CreateSelectObjectCommand(key))
            {
                return await PopulateObjectAsync<ManagedGroupsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectObjectCommand(ManagedGroupsKey key)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(SelectObjectQuery);
                command.CommandType = System.Data.CommandType.Text;
        
                command.Parameters.Add("@pgrpID", System.Data.SqlDbType.Int).Value = key.GrpID;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        internal async Task<ManagedGroupsAccessor> InsertObjectAsync(ManagedGroupsAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);
        
            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.GrpID = (int) cmd.Parameters["@pgrpID"].Value;
                accessor._data.Version = (byte[]) cmd.Parameters["@pversion"].Value;
            }
        
             PostInsertUpdate(accessor);
        
            return accessor;
        }

        private static SqlCommand CreateInsertObjectCommand(ManagedGroupsAccessor accessor)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(InsertObjectQuery);
                command.CommandType = System.Data.CommandType.Text;
        
                command.Parameters.Add("@pgrpID", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@pgrpName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.GrpName;
                command.Parameters.Add("@pgrpDescription", System.Data.SqlDbType.NVarChar, 255).Value = (object) accessor._data.GrpDescription ?? DBNull.Value;
                command.Parameters.Add("@pgrpSystem", System.Data.SqlDbType.Bit).Value = accessor._data.GrpSystem;
                command.Parameters.Add("@pgrpCreatorName", System.Data.SqlDbType.NVarChar, 256).Value = (object) accessor._data.GrpCreatorName ?? DBNull.Value;
                command.Parameters.Add("@pgrpCreateDate", System.Data.SqlDbType.DateTime).Value = accessor._data.GrpCreateDate == null ? DBNull.Value : (object) accessor._data.GrpCreateDate.Value;
                command.Parameters.Add("@pgrpUpdateDate", System.Data.SqlDbType.DateTime).Value = accessor._data.GrpUpdateDate == null ? DBNull.Value : (object) accessor._data.GrpUpdateDate.Value;
                command.Parameters.Add("@pgrpTemp", System.Data.SqlDbType.Bit).Value = accessor._data.GrpTemp;
                command.Parameters.Add("@pgrpSystemGrpOrder", System.Data.SqlDbType.SmallInt).Value = accessor._data.GrpSystemGrpOrder == null ? DBNull.Value : (object) accessor._data.GrpSystemGrpOrder.Value;
                command.Parameters.Add("@pgrpServerFilter", System.Data.SqlDbType.Int).Value = accessor._data.GrpServerFilter;
                command.Parameters.Add("@ppath", System.Data.SqlDbType.NVarChar, 500).Value = (object) accessor._data.Path ?? DBNull.Value;
                command.Parameters.Add("@pconnectionMethod", System.Data.SqlDbType.TinyInt).Value = accessor._data.ConnectionMethod;
                command.Parameters.Add("@pversion", System.Data.SqlDbType.Timestamp).Direction = ParameterDirection.Output;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        internal async Task<ManagedGroupsAccessor> UpdateObjectAsync(ManagedGroupsKey key, ManagedGroupsAccessor accessor, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }
        
            using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
        
                accessor._data.Version = (byte[]) cmd.Parameters["@pversion"].Value;
            }
        
            PostInsertUpdate(accessor);
        
            return accessor;
        }

        private static SqlCommand CreateUpdateObjectCommand(ManagedGroupsKey key, ManagedGroupsAccessor accessor)
        {
            SqlCommand command = null;

            try
            {
                command = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 10));
                command.CommandType = CommandType.Text;

                if (accessor.IsGrpNameModified())
                {
                    command.Parameters.Add("@pgrpName", SqlDbType.NVarChar, 255).Value = accessor._data.GrpName;
                }

                if (accessor.IsGrpDescriptionModified())
                {
                    command.Parameters.Add("@pgrpDescription", SqlDbType.NVarChar, 255).Value = (object) accessor._data.GrpDescription ?? DBNull.Value;
                }

                if (accessor.IsGrpSystemModified())
                {
                    command.Parameters.Add("@pgrpSystem", SqlDbType.Bit).Value = accessor._data.GrpSystem;
                }

                if (accessor.IsGrpCreatorNameModified())
                {
                    command.Parameters.Add("@pgrpCreatorName", SqlDbType.NVarChar, 256).Value = (object) accessor._data.GrpCreatorName ?? DBNull.Value;
                }

                if (accessor.IsGrpCreateDateModified())
                {
                    command.Parameters.Add("@pgrpCreateDate", SqlDbType.DateTime).Value = accessor._data.GrpCreateDate == null ? DBNull.Value : (object) accessor._data.GrpCreateDate.Value;
                }

                if (accessor.IsGrpUpdateDateModified())
                {
                    command.Parameters.Add("@pgrpUpdateDate", SqlDbType.DateTime).Value = accessor._data.GrpUpdateDate == null ? DBNull.Value : (object) accessor._data.GrpUpdateDate.Value;
                }

                if (accessor.IsGrpTempModified())
                {
                    command.Parameters.Add("@pgrpTemp", SqlDbType.Bit).Value = accessor._data.GrpTemp;
                }

                if (accessor.IsGrpSystemGrpOrderModified())
                {
                    command.Parameters.Add("@pgrpSystemGrpOrder", SqlDbType.SmallInt).Value = accessor._data.GrpSystemGrpOrder == null ? DBNull.Value : (object) accessor._data.GrpSystemGrpOrder.Value;
                }

                if (accessor.IsGrpServerFilterModified())
                {
                    command.Parameters.Add("@pgrpServerFilter", SqlDbType.Int).Value = accessor._data.GrpServerFilter;
                }

                if (accessor.IsPathModified())
                {
                    command.Parameters.Add("@ppath", SqlDbType.NVarChar, 500).Value = (object) accessor._data.Path ?? DBNull.Value;
                }

                if (accessor.IsConnectionMethodModified())
                {
                    command.Parameters.Add("@pconnectionMethod", SqlDbType.TinyInt).Value = accessor._data.ConnectionMethod;
                }

                command.Parameters.Add("@pgrpID", System.Data.SqlDbType.Int).Value = key.GrpID;
                command.Parameters.Add(new SqlParameter("@pversion", System.Data.SqlDbType.Timestamp) { Direction = ParameterDirection.InputOutput}).Value = accessor._data.Version;
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();

                throw;
            }
        }

        internal async Task<(byte[] version, bool isSystem, int affectedRows)> UpdateByIdAsync(ManagedGroupsAccessor accessor, byte[] version, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }
        
            using (SqlCommand cmd = CreateUpdateByIdCommand(accessor, version))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
        
                var newVersion = cmd.Parameters["@pversion"].Value is DBNull ? null : (byte[]) cmd.Parameters["@pversion"].Value;
                var isSystem = (bool) cmd.Parameters["@pIsSystem"].Value;
                var affectedRows = (int) cmd.Parameters["@pAffectedRows"].Value;
                return (newVersion, isSystem, affectedRows);
            }
        }

        private static SqlCommand CreateUpdateByIdCommand(ManagedGroupsAccessor accessor, byte[] version)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(UpdateByIdQuery);
                command.CommandType = System.Data.CommandType.StoredProcedure;
        
                command.Parameters.Add("@pgrpID", System.Data.SqlDbType.Int).Value = accessor._data.GrpID;
                command.Parameters.Add("@pgrpName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.GrpName;
                command.Parameters.Add("@pgrpDescription", System.Data.SqlDbType.NVarChar, 255).Value = (object) accessor._data.GrpDescription ?? DBNull.Value;
                command.Parameters.Add("@pgrpSystem", System.Data.SqlDbType.Bit).Value = accessor._data.GrpSystem;
                command.Parameters.Add("@pgrpCreatorName", System.Data.SqlDbType.NVarChar, 256).Value = (object) accessor._data.GrpCreatorName ?? DBNull.Value;
                command.Parameters.Add("@pgrpCreateDate", System.Data.SqlDbType.DateTime).Value = accessor._data.GrpCreateDate == null ? DBNull.Value : (object) accessor._data.GrpCreateDate.Value;
                command.Parameters.Add("@pgrpUpdateDate", System.Data.SqlDbType.DateTime).Value = accessor._data.GrpUpdateDate == null ? DBNull.Value : (object) accessor._data.GrpUpdateDate.Value;
                command.Parameters.Add("@pgrpTemp", System.Data.SqlDbType.Bit).Value = accessor._data.GrpTemp;
                command.Parameters.Add("@pgrpSystemGrpOrder", System.Data.SqlDbType.SmallInt).Value = accessor._data.GrpSystemGrpOrder == null ? DBNull.Value : (object) accessor._data.GrpSystemGrpOrder.Value;
                command.Parameters.Add("@pgrpServerFilter", System.Data.SqlDbType.Int).Value = accessor._data.GrpServerFilter;
                command.Parameters.Add("@ppath", System.Data.SqlDbType.NVarChar, 500).Value = (object) accessor._data.Path ?? DBNull.Value;
                command.Parameters.Add("@pconnectionMethod", System.Data.SqlDbType.TinyInt).Value = accessor._data.ConnectionMethod;
                command.Parameters.Add(new SqlParameter("@pversion", System.Data.SqlDbType.Timestamp) {Direction = System.Data.ParameterDirection.InputOutput}).Value = (object) version ?? DBNull.Value;
                command.Parameters.Add("@pIsSystem", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@pAffectedRows", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        internal async Task<(int affectedRows, bool isReadOnly)> DeleteManagedGroupDetailsAsync(int id, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateDeleteManagedGroupDetailsCommand(id))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
        
                var affectedRows = (int) cmd.Parameters["@pAffectedRows"].Value;
                var isReadOnly = (bool) cmd.Parameters["@pIsReadOnly"].Value;
                return (affectedRows, isReadOnly);
            }
        }

        internal async Task<(int affectedRows, bool isReadOnly)> DeleteManagedGroupDetailsByNameAsync(string name, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(name, "name", 255);
        
            using (SqlCommand cmd = CreateDeleteManagedGroupDetailsByNameCommand(name))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
        
                var affectedRows = (int) cmd.Parameters["@pAffectedRows"].Value;
                var isReadOnly = (bool) cmd.Parameters["@pIsReadOnly"].Value;
                return (affectedRows, isReadOnly);
            }
        }

        private static SqlCommand CreateDeleteManagedGroupDetailsCommand(int id)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(DeleteManagedGroupDetailsQuery);
                command.CommandType = System.Data.CommandType.StoredProcedure;
        
                command.Parameters.Add("@pId", System.Data.SqlDbType.Int).Value = id;
                command.Parameters.Add("@pAffectedRows", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@pIsReadOnly", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        private static SqlCommand CreateDeleteManagedGroupDetailsByNameCommand(string name)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(DeleteManagedGroupDetailsByNameQuery);
                command.CommandType = System.Data.CommandType.StoredProcedure;
        
                command.Parameters.Add("@pName", System.Data.SqlDbType.NVarChar, 255).Value = name;
                command.Parameters.Add("@pAffectedRows", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@pIsReadOnly", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        internal async Task<IList<ManagedGroupsAccessor>> SelectByIdsAsync(IdCollection machineIds, CancellationToken cancellationToken)
        {
            if (machineIds == null)
            {
                throw new ArgumentNullException("machineIds");
            }
        
            using (SqlCommand cmd = CreateSelectByIdsCommand(machineIds))
            {
                return await PopulateListAsync<ManagedGroupsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByIdsCommand(IdCollection machineIds)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(SelectByIdsQuery);
                command.CommandType = System.Data.CommandType.Text;
        
                command.Parameters.Add(new SqlParameter("@pmachineIds", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = machineIds;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        internal async Task<IList<ManagedGroupsAccessor>> SelectSummaryByUserPathIndexAndCountAsync(int count, int? startIndex, string creatorName, string name, string path, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(creatorName, "creatorName", 256);
            Validation.ValidateNullableParameter(name, "name", 255);
            Validation.ValidateNullableParameter(path, "path", 500);
        
            using (SqlCommand cmd = CreateSelectSummaryByUserPathIndexAndCountCommand(count, startIndex, creatorName, name, path))
            {
                return await PopulateListAsync<ManagedGroupsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectSummaryByUserPathIndexAndCountCommand(int count, int? startIndex, string creatorName, string name, string path)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(SelectSummaryByUserPathIndexAndCountQuery);
                command.CommandType = System.Data.CommandType.StoredProcedure;
        
                command.Parameters.Add("@pCount", System.Data.SqlDbType.Int).Value = count;
                command.Parameters.Add("@pStartIndex", System.Data.SqlDbType.Int).Value = startIndex == null ? DBNull.Value : (object) startIndex.Value;
                command.Parameters.Add("@pCreatorName", System.Data.SqlDbType.NVarChar, 256).Value = (object) creatorName ?? DBNull.Value;
                command.Parameters.Add("@pName", System.Data.SqlDbType.NVarChar, 255).Value = (object) name ?? DBNull.Value;
                command.Parameters.Add("@pPath", System.Data.SqlDbType.NVarChar, 500).Value = (object) path ?? DBNull.Value;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        internal async Task<IList<ManagedGroupsAccessor>> SelectReferencedGroupsByVirtualServerAsync(string virtualServerName, bool isStandaloneHypervisor, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(virtualServerName, "virtualServerName", 256);
        
            using (SqlCommand cmd = CreateSelectReferencedGroupsByVirtualServerCommand(virtualServerName, isStandaloneHypervisor))
            {
                return await PopulateListAsync<ManagedGroupsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectReferencedGroupsByVirtualServerCommand(string virtualServerName, bool isStandaloneHypervisor)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(SelectReferencedGroupsByVirtualServerQuery);
                command.CommandType = System.Data.CommandType.Text;
        
                command.Parameters.Add("@pVirtualServerName", System.Data.SqlDbType.NVarChar, 256).Value = virtualServerName;
                command.Parameters.Add("@pIsStandaloneHypervisor", System.Data.SqlDbType.Bit).Value = isStandaloneHypervisor;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        internal async Task<(IList<DiscoveryFilterAccessor> discoveryFilterAccessorList, IList<LinkEmailRecManagedGroupsAccessor> linkEmailRecManagedGroupsAccessorList, IList<EventSubscriptionAccessor> eventSubscriptionAccessorList, IList<HostedVirtualSystemAccessor> hostedVirtualSystemAccessorList)> SelectMachineGroupInformationByIdSelectionAsync(IdCollection machineGroupIds, CancellationToken cancellationToken)
        {
            if (machineGroupIds == null)
            {
                throw new ArgumentNullException("machineGroupIds");
            }
        
            using (SqlCommand cmd = CreateSelectMachineGroupInformationByIdSelectionCommand(machineGroupIds))
            {
                return (await PopulateMultipleResultListAsync<DiscoveryFilterAccessor, LinkEmailRecManagedGroupsAccessor, EventSubscriptionAccessor, HostedVirtualSystemAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        private static SqlCommand CreateSelectMachineGroupInformationByIdSelectionCommand(IdCollection machineGroupIds)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(SelectMachineGroupInformationByIdSelectionQuery);
                command.CommandType = System.Data.CommandType.StoredProcedure;
        
                command.Parameters.Add(new SqlParameter("@pMachineGroupIds", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = machineGroupIds;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        internal async Task<ManagedGroupsAccessor> SelectGroupBySystemOrderAsync(int grpSystemGrpOrder, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectGroupBySystemOrderCommand(grpSystemGrpOrder))
            {
                return await PopulateObjectAsync<ManagedGroupsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectGroupBySystemOrderCommand(int grpSystemGrpOrder)
        {
            SqlCommand command = null;
        
            try
            {
                command = DbCommandFactory.Create(SelectGroupBySystemOrderQuery);
                command.CommandType = System.Data.CommandType.Text;
        
                command.Parameters.Add("@pgrpSystemGrpOrder", System.Data.SqlDbType.Int).Value = grpSystemGrpOrder;
        
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
        
                throw;
            }
        }

        #endregion
    }
}
