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
    internal sealed class PowerShellModulePersistManager : PersistManagerBase
    {
        private const string TableName = "[dbo].[PowerShellModule]";
        private const string SelectObjectQuery =
            "SELECT [id], [name], [version], [size], [downloadUrl], [updated] " +
            "FROM [dbo].[PowerShellModule] " +
            "WHERE [id] = @pid";
        private const string InsertObjectQuery =
            "INSERT INTO [dbo].[PowerShellModule] ( [name], [version], [size], [downloadUrl], [updated] ) " +
            "VALUES ( @pname, @pversion, @psize, @pdownloadUrl, @pupdated ); " +
            "SELECT @pid = SCOPE_IDENTITY();";
        private const string SelectAllQuery =
            "SELECT [id], [name], [version], [size], [downloadUrl], [updated] " +
            "FROM [dbo].[PowerShellModule]";

        internal PowerShellModulePersistManager(Connection connection) : base(connection) { }

        // Insert object using its accessor.
        internal async Task<PowerShellModuleAccessor> InsertObjectAsync(PowerShellModuleAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }
            PrepareInsert(accessor);
            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.Id = (int)cmd.Parameters["@pid"].Value;
            }
            PostInsertUpdate(accessor);
            return accessor;
        }

        // Update existing object using its key and accessor.
        internal async Task<PowerShellModuleAccessor> UpdateObjectAsync(PowerShellModuleKey key, PowerShellModuleAccessor accessor, CancellationToken cancellationToken)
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

        private static SqlCommand CreateSelectObjectCommand(PowerShellModuleKey key)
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

        private static SqlCommand CreateInsertObjectCommand(PowerShellModuleAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
                cmd.Parameters.Add("@pversion", SqlDbType.NVarChar, 43).Value = accessor._data.Version;
                cmd.Parameters.Add("@psize", SqlDbType.BigInt).Value = accessor._data.Size;
                cmd.Parameters.Add("@pdownloadUrl", SqlDbType.NVarChar, 1000).Value = accessor._data.DownloadUrl;
                cmd.Parameters.Add("@pupdated", SqlDbType.DateTime).Value = accessor._data.Updated;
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

        private static SqlCommand CreateUpdateObjectCommand(PowerShellModuleKey key, PowerShellModuleAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames));
                cmd.CommandType = CommandType.Text;
                if (accessor.IsNameModified())
                {
                    cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
                }
                if (accessor.IsVersionModified())
                {
                    cmd.Parameters.Add("@pversion", SqlDbType.NVarChar, 43).Value = accessor._data.Version;
                }
                if (accessor.IsSizeModified())
                {
                    cmd.Parameters.Add("@psize", SqlDbType.BigInt).Value = accessor._data.Size;
                }
                if (accessor.IsDownloadUrlModified())
                {
                    cmd.Parameters.Add("@pdownloadUrl", SqlDbType.NVarChar, 1000).Value = accessor._data.DownloadUrl;
                }
                if (accessor.IsUpdatedModified())
                {
                    cmd.Parameters.Add("@pupdated", SqlDbType.DateTime).Value = accessor._data.Updated;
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

        internal async Task<IList<PowerShellModuleAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectAllCommand())
            {
                return await PopulateListAsync<PowerShellModuleAccessor>(cmd, cancellationToken).ConfigureAwait(false);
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

        private static readonly string[] _keyNames =
        {
            "id"
        };
        private static readonly string[] _columnNames =
        {
            "name",
            "version",
            "size",
            "downloadUrl",
            "updated"
        };
    }
}
