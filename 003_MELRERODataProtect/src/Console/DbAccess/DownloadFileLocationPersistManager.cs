using System;
using System.Data;
using System.Data.SqlClient;
using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using System.Collections.Generic;

namespace MELRERO.Data.Protect.Console.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DownloadFileLocationPersistManager : PersistManagerBase
    {
        private const string InsertOrUpdateQuery = "IF EXISTS(SELECT [dflID] FROM [dbo].[DownloadFileLocation] WHERE [dflID]=@pdflID) BEGIN DECLARE @t TABLE(ver BINARY(8)); UPDATE [dbo].[DownloadFileLocation] SET [dflLocationEnum] = @pdflLocationEnum, [dflCustomLocation] = @pdflCustomLocation, [dflDistServerID] = @pdflDistServerID, [dflFileType] = @pdflFileType OUTPUT INSERTED.[version] INTO @t WHERE [dflID] = @pdflID AND [version] = @pVersion; SELECT @pVersion=ver FROM @t; END ELSE BEGIN DECLARE @t2 TABLE(ver BINARY(8)); INSERT INTO [dbo].[DownloadFileLocation] ( [dflLocationEnum], [dflCustomLocation], [dflDistServerID], [dflFileType] ) OUTPUT INSERTED.[version] INTO @t2 VALUES ( @pdflLocationEnum, @pdflCustomLocation, @pdflDistServerID, @pdflFileType ); SELECT @pVersion=ver FROM @t2; SELECT @pdflID=SCOPE_IDENTITY(); END";
        private const string SelectAllQuery = "SELECT [dflID], [dflLocationEnum], [dflCustomLocation], [dflDistServerID], [dflFileType], [version] FROM [dbo].[DownloadFileLocation]";

        internal DownloadFileLocationPersistManager(Connection connection) : base(connection)
        {
        }

        internal async Task<DownloadFileLocationAccessor> InsertOrUpdateAsync(DownloadFileLocationAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }
            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertOrUpdateCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                accessor._data.DflID = cmd.Parameters["@pdflID"].Value is DBNull ? (System.Int32?)null : (System.Int32?)cmd.Parameters["@pdflID"].Value;
                accessor._data.Version = cmd.Parameters["@pVersion"].Value is DBNull ? null : (System.Byte[])cmd.Parameters["@pVersion"].Value;
                PostInsertUpdate(accessor);
                return accessor;
            }
        }

        internal async Task<IList<DownloadFileLocationAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectAllCommand())
            {
                return await PopulateListAsync<DownloadFileLocationAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        private static SqlCommand CreateInsertOrUpdateCommand(DownloadFileLocationAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertOrUpdateQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add(new SqlParameter("@pdflID", SqlDbType.Int)
                {
                    Direction = ParameterDirection.InputOutput,
                    Value = accessor._data.DflID.HasValue ? (object)accessor._data.DflID.Value : DBNull.Value
                });
                cmd.Parameters.Add("@pdflLocationEnum", SqlDbType.Int).Value = accessor._data.DflLocationEnum;
                cmd.Parameters.Add("@pdflCustomLocation", SqlDbType.NVarChar, 4000).Value = accessor._data.DflCustomLocation == null ? DBNull.Value : (object)accessor._data.DflCustomLocation;
                cmd.Parameters.Add("@pdflDistServerID", SqlDbType.Int).Value = accessor._data.DflDistServerID.HasValue ? (object)accessor._data.DflDistServerID.Value : DBNull.Value;
                cmd.Parameters.Add("@pdflFileType", SqlDbType.Int).Value = accessor._data.DflFileType;
                cmd.Parameters.Add(new SqlParameter("@pVersion", SqlDbType.Timestamp)
                {
                    Direction = ParameterDirection.InputOutput,
                    Value = accessor._data.Version != null ? (object)accessor._data.Version : DBNull.Value
                });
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
    }
}
