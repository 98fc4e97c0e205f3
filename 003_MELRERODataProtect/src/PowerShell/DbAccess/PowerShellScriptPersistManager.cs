using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PowerShellScriptPersistManager : PersistManagerBase
    {
        private const string TableName = "[dbo].[PowerShellScript]";
        private const string SelectObjectQuery =
            "SELECT [id], [uid], [name], [displayVersion], [schemaVersion], [updated], [author], [licenseLevel], " +
            "[category], [purpose], [inputs], [outputs], [executionType], [isInteractive], [isUserScript], " +
            "[isApproved], [isDeleted], [usageCount], [rawScript], [created], [creatorSid], [modifiesTarget], " +
            "[minEngineVersion] " +
            "FROM [dbo].[PowerShellScript] " +
            "WHERE [id] = @pid";
        private const string InsertObjectQuery =
            "INSERT INTO [dbo].[PowerShellScript] ( [uid], [name], [displayVersion], [schemaVersion], [updated], " +
            "[author], [licenseLevel], [category], [purpose], [inputs], [outputs], [executionType], [isInteractive], " +
            "[isUserScript], [isApproved], [isDeleted], [usageCount], [rawScript], [created], [creatorSid], " +
            "[modifiesTarget], [minEngineVersion] ) " +
            "VALUES ( @puid, @pname, @pdisplayVersion, @pschemaVersion, @pupdated, @pauthor, @plicenseLevel, " +
            "@pcategory, @ppurpose, @pinputs, @poutputs, @pexecutionType, @pisInteractive, @pisUserScript, " +
            "@pisApproved, @pisDeleted, @pusageCount, @prawScript, @pcreated, @pcreatorSid, @pmodifiesTarget, " +
            "@pminEngineVersion ); " +
            "SELECT @pId=SCOPE_IDENTITY();";
        private const string IncrementUsageCountQuery =
            "UPDATE [dbo].[PowerShellScript] " +
            "SET [usageCount] = [usageCount] + 1 " +
            "WHERE [uid] = @puid";
        private const string DecrementUsageCountQuery =
            "UPDATE [dbo].[PowerShellScript] " +
            "SET [usageCount] = [usageCount] - 1 " +
            "WHERE [uid] = @puid AND [usageCount] > 0";
        private const string DeleteByIdQuery =
            "DELETE FROM [dbo].[PowerShellTemplate] WHERE [scriptId] = @pid; " +
            "DELETE FROM [dbo].[PowerShellScript] WHERE [id] = @pid";
        private const string SelectAllQuery =
            "SELECT [id], [uid], [name], [displayVersion], [schemaVersion], [updated], [author], [licenseLevel], " +
            "[category], [purpose], [inputs], [outputs], [executionType], [isInteractive], [isUserScript], " +
            "[isApproved], [isDeleted], [usageCount], [rawScript], [created], [creatorSid], [modifiesTarget], " +
            "[minEngineVersion] " +
            "FROM [dbo].[PowerShellScript]";
        private const string SelectByUidQuery =
            "SELECT [id], [uid], [name], [displayVersion], [schemaVersion], [updated], [author], [licenseLevel], " +
            "[category], [purpose], [inputs], [outputs], [executionType], [isInteractive], [isUserScript], " +
            "[isApproved], [isDeleted], [usageCount], [rawScript], [created], [creatorSid], [modifiesTarget], " +
            "[minEngineVersion] " +
            "FROM [dbo].[PowerShellScript] " +
            "WHERE [uid] = @puid";

        internal PowerShellScriptPersistManager(Connection connection) : base(connection) { }

        internal async Task<PowerShellScriptAccessor> SelectObjectAsync(PowerShellScriptKey key, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            using (SqlCommand cmd = CreateSelectObjectCommand(key))
            {
                return await PopulateObjectAsync<PowerShellScriptAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<PowerShellScriptAccessor> InsertObjectAsync(PowerShellScriptAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }
            PrepareInsert(accessor);
            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.Id = (int)cmd.Parameters["@pId"].Value;
            }
            PostInsertUpdate(accessor);
            return accessor;
        }

        internal async Task<PowerShellScriptAccessor> UpdateObjectAsync(PowerShellScriptKey key, PowerShellScriptAccessor accessor, CancellationToken cancellationToken)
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
            }
            PostInsertUpdate(accessor);
            return accessor;
        }

        private static SqlCommand CreateSelectObjectCommand(PowerShellScriptKey key)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;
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

        private static SqlCommand CreateInsertObjectCommand(PowerShellScriptAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@puid", SqlDbType.UniqueIdentifier).Value = accessor._data.Uid;
                cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
                cmd.Parameters.Add("@pdisplayVersion", SqlDbType.NVarChar, 43).Value = accessor._data.DisplayVersion;
                cmd.Parameters.Add("@pschemaVersion", SqlDbType.NVarChar, 43).Value = accessor._data.SchemaVersion;
                cmd.Parameters.Add("@pupdated", SqlDbType.DateTime).Value = accessor._data.Updated;
                cmd.Parameters.Add("@pauthor", SqlDbType.NVarChar, 256).Value = accessor._data.Author;
                cmd.Parameters.Add("@plicenseLevel", SqlDbType.Int).Value = accessor._data.LicenseLevel;
                cmd.Parameters.Add("@pcategory", SqlDbType.NVarChar, 50).Value = accessor._data.Category;
                cmd.Parameters.Add("@ppurpose", SqlDbType.NVarChar, 1024).Value = accessor._data.Purpose;
                cmd.Parameters.Add("@pinputs", SqlDbType.NVarChar, 1024).Value = accessor._data.Inputs;
                cmd.Parameters.Add("@poutputs", SqlDbType.NVarChar, 1024).Value = accessor._data.Outputs;
                cmd.Parameters.Add("@pexecutionType", SqlDbType.Int).Value = accessor._data.ExecutionType;
                cmd.Parameters.Add("@pisInteractive", SqlDbType.Bit).Value = accessor._data.IsInteractive;
                cmd.Parameters.Add("@pisUserScript", SqlDbType.Bit).Value = accessor._data.IsUserScript;
                cmd.Parameters.Add("@pisApproved", SqlDbType.Bit).Value = accessor._data.IsApproved;
                cmd.Parameters.Add("@pisDeleted", SqlDbType.Bit).Value = accessor._data.IsDeleted;
                cmd.Parameters.Add("@pusageCount", SqlDbType.Int).Value = accessor._data.UsageCount;
                cmd.Parameters.Add("@prawScript", SqlDbType.VarBinary, -1).Value = accessor._data.RawScript;
                cmd.Parameters.Add("@pcreated", SqlDbType.DateTime).Value = accessor._data.Created;
                cmd.Parameters.Add("@pcreatorSid", SqlDbType.VarBinary, 68).Value = (object)accessor._data.CreatorSid ?? DBNull.Value;
                cmd.Parameters.Add("@pmodifiesTarget", SqlDbType.Bit).Value = accessor._data.ModifiesTarget;
                cmd.Parameters.Add("@pminEngineVersion", SqlDbType.NVarChar, 43).Value = accessor._data.MinEngineVersion;
                cmd.Parameters.Add("@pId", SqlDbType.Int).Direction = ParameterDirection.Output;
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

        private static SqlCommand CreateUpdateObjectCommand(PowerShellScriptKey key, PowerShellScriptAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames));
                cmd.CommandType = CommandType.Text;
                if (accessor.IsUidModified())
                {
                    cmd.Parameters.Add("@puid", SqlDbType.UniqueIdentifier).Value = accessor._data.Uid;
                }
                if (accessor.IsNameModified())
                {
                    cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
                }
                if (accessor.IsDisplayVersionModified())
                {
                    cmd.Parameters.Add("@pdisplayVersion", SqlDbType.NVarChar, 43).Value = accessor._data.DisplayVersion;
                }
                if (accessor.IsSchemaVersionModified())
                {
                    cmd.Parameters.Add("@pschemaVersion", SqlDbType.NVarChar, 43).Value = accessor._data.SchemaVersion;
                }
                if (accessor.IsUpdatedModified())
                {
                    cmd.Parameters.Add("@pupdated", SqlDbType.DateTime).Value = accessor._data.Updated;
                }
                if (accessor.IsAuthorModified())
                {
                    cmd.Parameters.Add("@pauthor", SqlDbType.NVarChar, 256).Value = accessor._data.Author;
                }
                if (accessor.IsLicenseLevelModified())
                {
                    cmd.Parameters.Add("@plicenseLevel", SqlDbType.Int).Value = accessor._data.LicenseLevel;
                }
                if (accessor.IsCategoryModified())
                {
                    cmd.Parameters.Add("@pcategory", SqlDbType.NVarChar, 50).Value = accessor._data.Category;
                }
                if (accessor.IsPurposeModified())
                {
                    cmd.Parameters.Add("@ppurpose", SqlDbType.NVarChar, 1024).Value = accessor._data.Purpose;
                }
                if (accessor.IsInputsModified())
                {
                    cmd.Parameters.Add("@pinputs", SqlDbType.NVarChar, 1024).Value = accessor._data.Inputs;
                }
                if (accessor.IsOutputsModified())
                {
                    cmd.Parameters.Add("@poutputs", SqlDbType.NVarChar, 1024).Value = accessor._data.Outputs;
                }
                if (accessor.IsExecutionTypeModified())
                {
                    cmd.Parameters.Add("@pexecutionType", SqlDbType.Int).Value = accessor._data.ExecutionType;
                }
                if (accessor.IsIsInteractiveModified())
                {
                    cmd.Parameters.Add("@pisInteractive", SqlDbType.Bit).Value = accessor._data.IsInteractive;
                }
                if (accessor.IsIsUserScriptModified())
                {
                    cmd.Parameters.Add("@pisUserScript", SqlDbType.Bit).Value = accessor._data.IsUserScript;
                }
                if (accessor.IsIsApprovedModified())
                {
                    cmd.Parameters.Add("@pisApproved", SqlDbType.Bit).Value = accessor._data.IsApproved;
                }
                if (accessor.IsIsDeletedModified())
                {
                    cmd.Parameters.Add("@pisDeleted", SqlDbType.Bit).Value = accessor._data.IsDeleted;
                }
                if (accessor.IsUsageCountModified())
                {
                    cmd.Parameters.Add("@pusageCount", SqlDbType.Int).Value = accessor._data.UsageCount;
                }
                if (accessor.IsRawScriptModified())
                {
                    cmd.Parameters.Add("@prawScript", SqlDbType.VarBinary, -1).Value = accessor._data.RawScript;
                }
                if (accessor.IsCreatedModified())
                {
                    cmd.Parameters.Add("@pcreated", SqlDbType.DateTime).Value = accessor._data.Created;
                }
                if (accessor.IsCreatorSidModified())
                {
                    cmd.Parameters.Add("@pcreatorSid", SqlDbType.VarBinary, 68).Value = (object)accessor._data.CreatorSid ?? DBNull.Value;
                }
                if (accessor.IsModifiesTargetModified())
                {
                    cmd.Parameters.Add("@pmodifiesTarget", SqlDbType.Bit).Value = accessor._data.ModifiesTarget;
                }
                if (accessor.IsMinEngineVersionModified())
                {
                    cmd.Parameters.Add("@pminEngineVersion", SqlDbType.NVarChar, 43).Value = accessor._data.MinEngineVersion;
                }
                cmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;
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

        internal async Task IncrementUsageCountAsync(Guid uid, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateIncrementUsageCountCommand(uid))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task DecrementUsageCountAsync(Guid uid, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = DbCommandFactory.Create(DecrementUsageCountQuery))
            {
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@puid", SqlDbType.UniqueIdentifier).Value = uid;
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task DeleteByIdAsync(int id, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateDeleteByIdCommand(id))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<IList<PowerShellScriptAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectAllCommand())
            {
                return await PopulateListAsync<PowerShellScriptAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<PowerShellScriptAccessor> SelectByUidAsync(Guid uid, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByUidCommand(uid))
            {
                return await PopulateObjectAsync<PowerShellScriptAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateIncrementUsageCountCommand(Guid uid)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(IncrementUsageCountQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@puid", SqlDbType.UniqueIdentifier).Value = uid;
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

        private static SqlCommand CreateDeleteByIdCommand(int id)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteByIdQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pid", SqlDbType.Int).Value = id;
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

        private static SqlCommand CreateSelectAllCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectAllQuery);
                cmd.CommandType = CommandType.Text;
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

        private static SqlCommand CreateSelectByUidCommand(Guid uid)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByUidQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@puid", SqlDbType.UniqueIdentifier).Value = uid;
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

        private static readonly string[] _keyNames =
        {
            "id"
        };
        private static readonly string[] _columnNames =
        {
            "uid",
            "name",
            "displayVersion",
            "schemaVersion",
            "updated",
            "author",
            "licenseLevel",
            "category",
            "purpose",
            "inputs",
            "outputs",
            "executionType",
            "isInteractive",
            "isUserScript",
            "isApproved",
            "isDeleted",
            "usageCount",
            "rawScript",
            "created",
            "creatorSid",
            "modifiesTarget",
            "minEngineVersion"
        };
    }
}
