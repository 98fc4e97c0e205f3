using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DbAccess;
namespace MELRERO.Data.Protect.Nix.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class PatchScanConfigurationPersistManager : PersistManagerBase
	{
		private const string TableName = "[Nix].[PatchScanConfiguration]";
		private const string InsertObjectQuery = "DECLARE @t TABLE(ver [BINARY](8)); INSERT INTO [Nix].[PatchScanConfiguration] ( [Name], [Description], [CreatedBy], [Path], [IsSystem], [PartId], [PatchTypes], [SecurityPatchSeverities] ) OUTPUT INSERTED.[Version] INTO @t VALUES ( @pName, @pDescription, @pCreatedBy, @pPath, @pIsSystem, @pPartId, @pPatchTypes, @pSecurityPatchSeverities ); SELECT @pVersion = ver FROM @t; SELECT @pId = SCOPE_IDENTITY();";
		private const string UpdateByPartIdQuery = "[Nix].[PatchScanConfiguration_UpdateByPartId]";
		private const string DeleteByUidQuery = "[Nix].[PatchScanConfiguration_DeleteByPartId]";
		private const string SelectByPartIdsQuery = "[Nix].[PatchScanConfiguration_SelectByPartIds]";
		private const string SelectByCreatorNameQuery = "[Nix].[PatchScanConfiguration_SelectByCreatorName]";
		private const string SelectByIdQuery = "[Nix].[PatchScanConfiguration_SelectById]";
		private const string SelectByNameQuery = "[Nix].[PatchScanConfiguration_SelectByName]";
		private static readonly string[] _keyNames = new[] { "Id" };
		private static readonly string[] _columnNames = new[] { "Name", "Description", "CreatedBy", "Path", "IsSystem", "PartId", "PatchTypes", "SecurityPatchSeverities", "Version" };
		internal PatchScanConfigurationPersistManager(Connection connection) : base(connection)
		{
		}
		internal void InsertObject(PatchScanConfigurationAccessor accessor)
		{
			if (accessor == null)
			{
				throw new ArgumentNullException(nameof(accessor));
			}
			PrepareInsert(accessor);
			using (var cmd = CreateInsertObjectCommand(accessor))
			{
				ExecuteNonQuery(cmd, chkRowCount: true);
				accessor._data.Id = (int)cmd.Parameters["@pId"].Value;
				accessor._data.Version = (byte[])cmd.Parameters["@pVersion"].Value;
			}

			PostInsertUpdate(accessor);
		}
		internal void UpdateObject(PatchScanConfigurationKey key, PatchScanConfigurationAccessor accessor)
		{
			if (key == null)
			{
				throw new ArgumentNullException(nameof(key));
			}
			if (accessor == null)
			{
				throw new ArgumentNullException(nameof(accessor));
			}
			using (var cmd = CreateUpdateObjectCommand(key, accessor))
			{
				ExecuteNonQuery(cmd, chkRowCount: true);
				accessor._data.Version = (byte[])cmd.Parameters["@pVersion"].Value;
			}

			PostInsertUpdate(accessor);
		}
		private static SqlCommand CreateInsertObjectCommand(PatchScanConfigurationAccessor accessor)
		{
			SqlCommand command = null;
			try
			{
				command = DbCommandFactory.Create(InsertObjectQuery);
				command.CommandType = CommandType.Text;
				command.Parameters.Add("@pId", SqlDbType.Int).Direction = ParameterDirection.Output;
				command.Parameters.Add("@pName", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
				command.Parameters.Add("@pDescription", SqlDbType.NVarChar, 255).Value = (accessor._data.Description == null ? DBNull.Value : (object)accessor._data.Description);
				command.Parameters.Add("@pCreatedBy", SqlDbType.NVarChar, 256).Value = accessor._data.CreatedBy;
				command.Parameters.Add("@pPath", SqlDbType.NVarChar, 500).Value = (accessor._data.Path == null ? DBNull.Value : (object)accessor._data.Path);
				command.Parameters.Add("@pIsSystem", SqlDbType.Bit).Value = accessor._data.IsSystem;
				command.Parameters.Add("@pPartId", SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;
				command.Parameters.Add("@pPatchTypes", SqlDbType.TinyInt).Value = accessor._data.PatchTypes;
				command.Parameters.Add("@pSecurityPatchSeverities", SqlDbType.TinyInt).Value = accessor._data.SecurityPatchSeverities;
				command.Parameters.Add("@pVersion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
				return command;
			}
			catch (Exception)
			{
				command?.Dispose();
				throw;
			}
		}
		private static SqlCommand CreateUpdateObjectCommand(PatchScanConfigurationKey key, PatchScanConfigurationAccessor accessor)
		{
			SqlCommand command = null;
			try
			{
				command = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 9));
				command.CommandType = CommandType.Text;
				if (accessor.IsNameModified())
				{
					command.Parameters.Add("@pName", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
				}
				if (accessor.IsDescriptionModified())
				{
					command.Parameters.Add("@pDescription", SqlDbType.NVarChar, 255).Value = (accessor._data.Description == null ? DBNull.Value : (object)accessor._data.Description);
				}
				if (accessor.IsCreatedByModified())
				{
					command.Parameters.Add("@pCreatedBy", SqlDbType.NVarChar, 256).Value = accessor._data.CreatedBy;
				}
				if (accessor.IsPathModified())
				{
					command.Parameters.Add("@pPath", SqlDbType.NVarChar, 500).Value = (accessor._data.Path == null ? DBNull.Value : (object)accessor._data.Path);
				}
				if (accessor.IsIsSystemModified())
				{
					command.Parameters.Add("@pIsSystem", SqlDbType.Bit).Value = accessor._data.IsSystem;
				}
				if (accessor.IsPartIdModified())
				{
					command.Parameters.Add("@pPartId", SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;
				}
				if (accessor.IsPatchTypesModified())
				{
					command.Parameters.Add("@pPatchTypes", SqlDbType.TinyInt).Value = accessor._data.PatchTypes;
				}
				if (accessor.IsSecurityPatchSeveritiesModified())
				{
					command.Parameters.Add("@pSecurityPatchSeverities", SqlDbType.TinyInt).Value = accessor._data.SecurityPatchSeverities;
				}
				command.Parameters.Add("@pId", SqlDbType.Int).Value = key.Id;
				command.Parameters.Add(new SqlParameter("@pVersion", SqlDbType.Timestamp){Direction = ParameterDirection.InputOutput}).Value = accessor._data.Version;
				return command;
			}
			catch (Exception)
			{
				command?.Dispose();
				throw;
			}
		}
		internal async Task<Tuple<PatchScanConfigurationAccessor, bool, int>> UpdateByPartIdAsync(PatchScanConfigurationAccessor accessor, IdCollection patchGroupsToMerge, CancellationToken cancellationToken)
		{
			if (accessor == null)
			{
				throw new ArgumentNullException(nameof(accessor));
			}
			if (patchGroupsToMerge == null)
				throw new ArgumentNullException(nameof(patchGroupsToMerge));
			using (var cmd = CreateUpdateByPartIdCommand(accessor, patchGroupsToMerge))
			{
				await ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken:cancellationToken).ConfigureAwait(false);
				accessor._data.Id = cmd.Parameters["@pId"].Value is DBNull ? null : (Nullable<int>)cmd.Parameters["@pId"].Value;
				var isSystem = (bool)cmd.Parameters["@pIsSystem"].Value;
				accessor._data.Version = cmd.Parameters["@pVersion"].Value is DBNull ? null : (byte[])cmd.Parameters["@pVersion"].Value;
				var affectedRows = (int)cmd.Parameters["@pAffectedRows"].Value;
				return Tuple.Create(accessor, isSystem, affectedRows);
			}
		}
		internal async Task<Tuple<bool, bool, bool>> DeleteByUidAsync(Guid partId, CancellationToken cancellationToken)
		{
			using (var cmd = CreateDeleteByUidCommand(partId))
			{
				await ExecuteNonQueryAsync(cmd, chkRowCount: true, cancellationToken:cancellationToken).ConfigureAwait(false);
				var configurationExists = (bool)cmd.Parameters["@pConfigurationExists"].Value;
				var isInUse = (bool)cmd.Parameters["@pIsInUse"].Value;
				var isReadOnly = (bool)cmd.Parameters["@pIsReadOnly"].Value;
				return Tuple.Create(configurationExists, isInUse, isReadOnly);
			}
		}
		internal async Task<Tuple<IList<PatchScanConfigurationAccessor>, IList<PatchGroupAccessor>, IList<PatchScanConfigurationPatchGroupAccessor>, IList<Protect.DbAccess.IdUidSelectionAccessor>>> SelectByPartIdsAsync(UidCollection partIds, CancellationToken cancellationToken)
		{
			if (partIds == null)
				throw new ArgumentNullException(nameof(partIds));
			using (var cmd = CreateSelectByPartIdsCommand(partIds))
			{
				return await PopulateMultipleResultListAsync<PatchScanConfigurationAccessor, PatchGroupAccessor, PatchScanConfigurationPatchGroupAccessor, Protect.DbAccess.IdUidSelectionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		internal async Task<Tuple<IList<PatchScanConfigurationAccessor>, IList<PatchGroupAccessor>, IList<PatchScanConfigurationPatchGroupAccessor>, IList<Protect.DbAccess.IdUidSelectionAccessor>>> SelectByCreatorNameAsync(string createdBy, CancellationToken cancellationToken)
		{
			Validation.ValidateNullableParameter(createdBy, nameof(createdBy), 256);
			using (var cmd = CreateSelectByCreatorNameCommand(createdBy))
			{
				return await PopulateMultipleResultListAsync<PatchScanConfigurationAccessor, PatchGroupAccessor, PatchScanConfigurationPatchGroupAccessor, Protect.DbAccess.IdUidSelectionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		internal async Task<Tuple<IList<PatchScanConfigurationAccessor>, IList<PatchGroupAccessor>, IList<PatchScanConfigurationPatchGroupAccessor>, IList<Protect.DbAccess.IdUidSelectionAccessor>>> SelectByIdAsync(int id, CancellationToken cancellationToken)
		{
			using (var cmd = CreateSelectByIdCommand(id))
			{
				return await PopulateMultipleResultListAsync<PatchScanConfigurationAccessor, PatchGroupAccessor, PatchScanConfigurationPatchGroupAccessor, Protect.DbAccess.IdUidSelectionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		internal async Task<Tuple<IList<PatchScanConfigurationAccessor>, IList<PatchGroupAccessor>, IList<PatchScanConfigurationPatchGroupAccessor>, IList<Protect.DbAccess.IdUidSelectionAccessor>>> SelectByNameAsync(string name, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(name, nameof(name), 100);
			using (var cmd = CreateSelectByNameCommand(name))
			{
				return await PopulateMultipleResultListAsync<PatchScanConfigurationAccessor, PatchGroupAccessor, PatchScanConfigurationPatchGroupAccessor, Protect.DbAccess.IdUidSelectionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		private static SqlCommand CreateUpdateByPartIdCommand(PatchScanConfigurationAccessor accessor, IdCollection patchGroupsToMerge)
		{
			SqlCommand command = null;
			try
			{
				command = DbCommandFactory.Create(UpdateByPartIdQuery);
				command.CommandType = CommandType.StoredProcedure;
				command.Parameters.Add("@pId", SqlDbType.Int).Direction = ParameterDirection.Output;
				command.Parameters.Add("@pName", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
				command.Parameters.Add("@pDescription", SqlDbType.NVarChar, 255).Value = (accessor._data.Description == null ? DBNull.Value : (object)accessor._data.Description);
				command.Parameters.Add("@pCreatedBy", SqlDbType.NVarChar, 256).Value = accessor._data.CreatedBy;
				command.Parameters.Add("@pPath", SqlDbType.NVarChar, 500).Value = (accessor._data.Path == null ? DBNull.Value : (object)accessor._data.Path);
				command.Parameters.Add("@pIsSystem", SqlDbType.Bit).Direction = ParameterDirection.Output;
				command.Parameters.Add("@pPartId", SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;
				command.Parameters.Add("@pPatchTypes", SqlDbType.TinyInt).Value = accessor._data.PatchTypes;
				command.Parameters.Add("@pSecurityPatchSeverities", SqlDbType.TinyInt).Value = accessor._data.SecurityPatchSeverities;
				command.Parameters.Add("@pVersion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
				var paramPatchGroupsToMerge = command.Parameters.Add(new SqlParameter("@pPatchGroupsToMerge", SqlDbType.Structured){ TypeName = "[dbo].[IdSelection]" });
				paramPatchGroupsToMerge.Value = patchGroupsToMerge.Count == 0 ? null : (object)patchGroupsToMerge;
				command.Parameters.Add("@pAffectedRows", SqlDbType.Int).Direction = ParameterDirection.Output;
				return command;
			}
			catch (Exception)
			{
				command?.Dispose();
				throw;
			}
		}
		private static SqlCommand CreateDeleteByUidCommand(Guid partId)
		{
			SqlCommand command = null;
			try
			{
				command = DbCommandFactory.Create(DeleteByUidQuery);
				command.CommandType = CommandType.StoredProcedure;
				command.Parameters.Add("@pPartId", SqlDbType.UniqueIdentifier).Value = partId;
				command.Parameters.Add("@pConfigurationExists", SqlDbType.Bit).Direction = ParameterDirection.Output;
				command.Parameters.Add("@pIsInUse", SqlDbType.Bit).Direction = ParameterDirection.Output;
				command.Parameters.Add("@pIsReadOnly", SqlDbType.Bit).Direction = ParameterDirection.Output;
				return command;
			}
			catch (Exception)
			{
				command?.Dispose();
				throw;
			}
		}
		private static SqlCommand CreateSelectByPartIdsCommand(UidCollection partIds)
		{
			SqlCommand command = null;
			try
			{
				command = DbCommandFactory.Create(SelectByPartIdsQuery);
				command.CommandType = CommandType.StoredProcedure;
				command.Parameters.Add(new SqlParameter("@pPartIds", SqlDbType.Structured){ TypeName = "[dbo].[UidSelection]" }).Value = partIds;
				return command;
			}
			catch (Exception)
			{
				command?.Dispose();
				throw;
			}
		}
		private static SqlCommand CreateSelectByCreatorNameCommand(string createdBy)
		{
			SqlCommand command = null;
			try
			{
				command = DbCommandFactory.Create(SelectByCreatorNameQuery);
				command.CommandType = CommandType.StoredProcedure;
				command.Parameters.Add("@pCreatedBy", SqlDbType.NVarChar, 256).Value = createdBy == null ? (object)DBNull.Value : createdBy;
				return command;
			}
			catch (Exception)
			{
				command?.Dispose();
				throw;
			}
		}
		private static SqlCommand CreateSelectByIdCommand(int id)
		{
			SqlCommand command = null;
			try
			{
				command = DbCommandFactory.Create(SelectByIdQuery);
				command.CommandType = CommandType.StoredProcedure;
				command.Parameters.Add("@pId", SqlDbType.Int).Value = id;
				return command;
			}
			catch (Exception)
			{
				command?.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectByNameCommand(string name)
		{
			SqlCommand command = null;
			try
			{
				command = DbCommandFactory.Create(SelectByNameQuery);
				command.CommandType = CommandType.StoredProcedure;
				command.Parameters.Add("@pName", SqlDbType.NVarChar, 100).Value = name;
				return command;
			}
			catch (Exception)
			{
				command?.Dispose();
				throw;
			}
		}
	}
}
