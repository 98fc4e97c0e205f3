using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Backup.Protect.DbAccess
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

    /// <summary>
    /// Dbal generated code
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class DatabasePersistManager : PersistManagerBase
    {
        private const string BackupQuery = "BACKUP DATABASE @pDatabaseName TO DISK = @pBackupFilePath WITH COPY_ONLY, COMPRESSION, STATS = 1";

        private const string BackupNoCompressionQuery = "BACKUP DATABASE @pDatabaseName TO DISK = @pBackupFilePath WITH COPY_ONLY, STATS = 1";

        private const string RestoreQuery = "CREATE TABLE [#FileList] ( [LogicalName] NVARCHAR(128) NOT NULL, [PhysicalName] NVARCHAR(260) NOT NULL, [Type] CHAR(1) NOT NULL, [FileGroupName] NVARCHAR(128) NULL, [Size] NUMERIC(20, 0) NOT NULL, [MaxSize] NUMERIC(20, 0) NOT NULL, [FileID] BIGINT, [CreateLSN] NUMERIC(25, 0) NOT NULL, [DropLSN] NUMERIC(25, 0) NULL, [UniqueID] UNIQUEIDENTIFIER NOT NULL, [ReadOnlyLSN] NUMERIC(25, 0) NULL, [ReadWriteLSN] NUMERIC(25, 0) NULL, [BackupSizeInBytes] BIGINT NOT NULL, [SourceBlockSize] INT NOT NULL, [FileGroupID] INT NOT NULL, [LogGroupGUID] UNIQUEIDENTIFIER NULL, [DifferentialBaseLSN] NUMERIC(25, 0) NULL, [DifferentialBaseGUID] UNIQUEIDENTIFIER NOT NULL, [IsReadOnly] BIT NOT NULL, [IsPresent] BIT NOT NULL ); DECLARE @pMajor INT; DECLARE @pProductVersion NVARCHAR(38); SET @pProductVersion = CONVERT(NVARCHAR(38), SERVERPROPERTY('ProductVersion')); Set @pMajor = CONVERT(int, LEFT(@pProductVersion, CHARINDEX('.', @pProductVersion)-1)); IF (@pMajor > 9) BEGIN ALTER TABLE [#FileList] ADD [TDEThumbprint] VARBINARY(32); END IF (@pMajor > 12) BEGIN ALTER TABLE [#FileList] ADD [SnapshotUrl] NVARCHAR(360); END DECLARE @fileListCommand NVARCHAR(38) SET @fileListCommand = N'RESTORE FILELISTONLY FROM DISK = @path'; DECLARE @fileListRestoreParams NVARCHAR(20); SET @fileListRestoreParams = N'@path NVARCHAR(255)' INSERT INTO [#FileList] EXECUTE sp_executesql @fileListCommand, @fileListRestoreParams, @path = @pBackupFilePath DECLARE @restoreCommand NVARCHAR(MAX); SET @restoreCommand = 'RESTORE DATABASE @database FROM DISK = @path WITH REPLACE,'; DECLARE @logicalName NVARCHAR(128); DECLARE @type CHAR(1); DECLARE @dir NVARCHAR(255); DECLARE @fileName NVARCHAR(255); DECLARE @extension NVARCHAR(4); DECLARE @i INT; DECLARE @dataIndex INT; DECLARE @logIndex INT; SET @dataIndex = 0; SET @logIndex = 0; DECLARE fileCursor CURSOR FAST_FORWARD FOR SELECT [LogicalName], [Type] FROM [#FileList]; OPEN fileCursor; FETCH NEXT FROM fileCursor INTO @logicalName, @type; WHILE @@FETCH_STATUS = 0 BEGIN SELECT @i = CASE WHEN @type = N'D' THEN @dataIndex ELSE @logIndex END; SELECT @dir = CASE WHEN @type = N'D' THEN @pDataDirectory ELSE @pLogDirectory END, @fileName = (CASE WHEN @type = N'D' THEN @pDataFileName ELSE @pLogFileName END) + (CASE WHEN @i = 0 THEN N'' ELSE CONVERT(NVARCHAR(10), @i) END), @extension = CASE WHEN @type = N'D' THEN N'.mdf' ELSE N'.ldf' END; SET @restoreCommand = @restoreCommand + CHAR(13) + CHAR(10) + CHAR(9) + N'MOVE ''' + REPLACE(@logicalName, N'''', N'''''') + N''' TO ''' + REPLACE(@dir + N'\\' + @fileName + @extension, N'''', N'''''') + N''','; SELECT @dataIndex = CASE WHEN @type = N'D' THEN @dataIndex + 1 ELSE @dataIndex END, @logIndex = CASE WHEN @type <> N'D' THEN @logIndex + 1 ELSE @logIndex END; FETCH NEXT FROM fileCursor INTO @logicalName, @type; END CLOSE fileCursor; DEALLOCATE fileCursor; SET @restoreCommand = @restoreCommand + CHAR(13) + CHAR(10) + 'STATS = 5'; DECLARE @restoreParams NVARCHAR(44) SET @restoreParams = N'@database NVARCHAR(128), @path NVARCHAR(512)' EXECUTE sp_executesql @restoreCommand, @restoreParams, @database = @pDatabaseName, @path = @pBackupFilePath DROP TABLE [#FileList];";

        private const string LockQuery = "DECLARE @cmd NVARCHAR(512); SET @cmd = N'ALTER DATABASE ' + QUOTENAME(@pDatabaseName) + N' SET MULTI_USER WITH ROLLBACK IMMEDIATE; ALTER DATABASE ' + QUOTENAME(@pDatabaseName) + N' SET RESTRICTED_USER WITH ROLLBACK IMMEDIATE'; EXECUTE (@cmd);";

        private const string UnlockQuery = "IF EXISTS (SELECT * FROM [sys].[databases] WHERE [name] = @pDatabaseName AND [user_access] <> 0) BEGIN DECLARE @cmd NVARCHAR(256); SET @cmd = N'ALTER DATABASE ' + QUOTENAME(@pDatabaseName) + N' SET MULTI_USER WITH ROLLBACK IMMEDIATE'; EXECUTE (@cmd); END";

        private const string UpdateConsoleNameQuery = "UPDATE [dbo].[ConsoleIdentity] SET [consoleName] = @pConsoleName, [consoleDesc] = NULL WHERE [consoleUID] = @pConsoleUid";

        private const string UpdateUserNameQuery = "UPDATE [dbo].[RoleUser] SET [domain] = @pnewUserDomain, [username] = @pnewUserName WHERE [domain] = @poriginalUserDomain AND [username] = @poriginalUserName; DECLARE @newCreator NVARCHAR(513); DECLARE @originalCreator NVARCHAR(513); SET @newCreator = @pnewUserDomain + N'\\' + @pnewUserName; SET @originalCreator = @poriginalUserDomain + N'\\' + @poriginalUserName; UPDATE [dbo].[AssetScanTemplates] SET [creatorName] = @newCreator WHERE [creatorName] = @originalCreator; UPDATE [dbo].[DeployTemplates] SET [deploytCreatorName] = @newCreator WHERE [deploytCreatorName] = @originalCreator; UPDATE [dbo].[Favorites] SET [favCreatorName] = @newCreator WHERE [favCreatorName] = @originalCreator; UPDATE [dbo].[ManagedGroups] SET [grpCreatorName] = @newCreator WHERE [grpCreatorName] = @originalCreator; UPDATE [dbo].[PatchDeployments] SET [pdUserName] = @newCreator WHERE [pdUserName] = @originalCreator; UPDATE [dbo].[PatchGroup] SET [pgrpCreatorName] = @newCreator WHERE [pgrpCreatorName] = @originalCreator; UPDATE [dbo].[RebootOptionsPart] SET [creatorName] = @newCreator WHERE [creatorName] = @originalCreator; UPDATE [dbo].[Scans] SET [ScanUser] = @newCreator WHERE [ScanUser] = @originalCreator; UPDATE [dbo].[ScanTemplates] SET [scantCreatorName] = @newCreator WHERE [scantCreatorName] = @originalCreator;";

        private const string UpdateUserSidQuery = "UPDATE [dbo].[PowerShellScript] SET [creatorSid] = @pnewSid WHERE [creatorSid] = @poriginalSid; UPDATE [dbo].[PowerShellTemplate] SET [ownerSid] = @pnewSid WHERE [ownerSid] = @poriginalSid; UPDATE [dbo].[Scans] SET [userSid] = @pnewSid WHERE [userSid] = @poriginalSid; UPDATE [Services].[OperationLog] SET [ownerSid] = @pnewSid WHERE [ownerSid] = @poriginalSid; UPDATE [Virtual].[VirtualOwnership] SET [ownerSid] = @pnewSid WHERE [ownerSid] = @poriginalSid;";

        private const string SelectSchemaVersionQuery = "SELECT TOP 1 [dbVersion] FROM [dbo].[ConsoleConfiguration]";

        /// <remarks>
        /// The size is calculated in pages of 8 KB each.
        /// </remarks>
        private const string SelectSizeQuery = "SELECT (SUM(allocatedSpace.[total_pages]) * 8) FROM [sys].[allocation_units] AS allocatedSpace";

        internal event EventHandler<GenericEventArgs<int>> Progress;

        private static readonly Regex _percentageParser = new Regex(@"^[^\d]*(?<percentComplete>\d{1,2})[^\d]*$", RegexOptions.Compiled);

        private DbAccessLayerException _activeMessageException;

        internal DatabasePersistManager(Connection connection) : base(connection) { }

        internal Task BackupAsync(string backupFilePath, bool useCompression, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(backupFilePath, "backupFilePath", 255);
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(DatabaseConfiguration.ConnectionString);
            string databaseName = builder.InitialCatalog;
            if (useCompression)
            {
                return ExecuteNonQueryWithProgressAsync(() => CreateBackupCommand(databaseName, backupFilePath), cancellationToken);
            }
            else
            {
                return ExecuteNonQueryWithProgressAsync(() => CreateBackupNoCompressionCommand(databaseName, backupFilePath), cancellationToken);
            }
        }

        internal async Task LockAsync(string databaseName, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(databaseName, "databaseName", 128);
            using (SqlCommand cmd = CreateLockCommand(databaseName))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal Task RestoreAsync(DbRestoreSettings settings, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(settings.DatabaseName, "databaseName", 128);
            Validation.ValidateParameter(settings.BackupPath, "backupFilePath", 255);
            Validation.ValidateParameter(settings.DataDirectory, "dataDirectory", 255);
            Validation.ValidateParameter(settings.DataFileName, "dataFileName", 255);
            Validation.ValidateParameter(settings.LogDirectory, "logDirectory", 255);
            Validation.ValidateParameter(settings.LogFileName, "logFileName", 255);
            return ExecuteNonQueryWithProgressAsync(() => CreateRestoreCommand(settings.DatabaseName, settings.BackupPath, settings.DataDirectory, settings.DataFileName, settings.LogDirectory, settings.LogFileName), cancellationToken);
        }

        internal async Task UnlockAsync(string databaseName, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(databaseName, "databaseName", 128);
            using (SqlCommand cmd = CreateUnlockCommand(databaseName))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task UpdateConsoleNameAsync(Guid consoleUid, string consoleName, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(consoleName, "consoleName", 255);
            using (SqlCommand cmd = CreateUpdateConsoleNameCommand(consoleUid, consoleName))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task UpdateUserNameAsync(string originalUserDomain, string originalUserName, string newUserDomain, string newUserName, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(originalUserDomain, "originalUserDomain", 256);
            Validation.ValidateParameter(originalUserName, "originalUserName", 256);
            Validation.ValidateParameter(newUserDomain, "newUserDomain", 256);
            Validation.ValidateParameter(newUserName, "newUserName", 256);
            using (SqlCommand cmd = CreateUpdateUserNameCommand(originalUserDomain, originalUserName, newUserDomain, newUserName))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task UpdateUserSidAsync(byte[] originalSid, byte[] newSid, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(originalSid, "originalSid", 68);
            Validation.ValidateParameter(newSid, "newSid", 68);
            using (SqlCommand cmd = CreateUpdateUserSidCommand(originalSid, newSid))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<string> SelectSchemaVersionAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectSchemaVersionCommand())
            {
                return (string)await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<long> SelectSizeAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectSizeCommand())
            {
                return (long)await ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateBackupCommand(string databaseName, string backupFilePath)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BackupQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pDatabaseName", SqlDbType.NVarChar, 128).Value = databaseName;
                cmd.Parameters.Add("@pBackupFilePath", SqlDbType.NVarChar, 255).Value = backupFilePath;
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

        private static SqlCommand CreateBackupNoCompressionCommand(string databaseName, string backupFilePath)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BackupNoCompressionQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pDatabaseName", SqlDbType.NVarChar, 128).Value = databaseName;
                cmd.Parameters.Add("@pBackupFilePath", SqlDbType.NVarChar, 255).Value = backupFilePath;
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

        private static SqlCommand CreateRestoreCommand(string databaseName, string backupFilePath, string dataDirectory, string dataFileName, string logDirectory, string logFileName)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(RestoreQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pDatabaseName", SqlDbType.NVarChar, 128).Value = databaseName;
                cmd.Parameters.Add("@pBackupFilePath", SqlDbType.NVarChar, 255).Value = backupFilePath;
                cmd.Parameters.Add("@pDataDirectory", SqlDbType.NVarChar, 255).Value = dataDirectory;
                cmd.Parameters.Add("@pDataFileName", SqlDbType.NVarChar, 255).Value = dataFileName;
                cmd.Parameters.Add("@pLogDirectory", SqlDbType.NVarChar, 255).Value = logDirectory;
                cmd.Parameters.Add("@pLogFileName", SqlDbType.NVarChar, 255).Value = logFileName;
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

        private static SqlCommand CreateLockCommand(string databaseName)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(LockQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pDatabaseName", SqlDbType.NVarChar, 128).Value = databaseName;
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

        private static SqlCommand CreateUnlockCommand(string databaseName)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(UnlockQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pDatabaseName", SqlDbType.NVarChar, 128).Value = databaseName;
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

        private static SqlCommand CreateUpdateConsoleNameCommand(Guid consoleUid, string consoleName)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(UpdateConsoleNameQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pConsoleUid", SqlDbType.UniqueIdentifier).Value = consoleUid;
                cmd.Parameters.Add("@pConsoleName", SqlDbType.NVarChar, 255).Value = consoleName;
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

        private static SqlCommand CreateUpdateUserNameCommand(string originalUserDomain, string originalUserName, string newUserDomain, string newUserName)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(UpdateUserNameQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@poriginalUserDomain", SqlDbType.NVarChar, 256).Value = originalUserDomain;
                cmd.Parameters.Add("@poriginalUserName", SqlDbType.NVarChar, 256).Value = originalUserName;
                cmd.Parameters.Add("@pnewUserDomain", SqlDbType.NVarChar, 256).Value = newUserDomain;
                cmd.Parameters.Add("@pnewUserName", SqlDbType.NVarChar, 256).Value = newUserName;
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

        private static SqlCommand CreateUpdateUserSidCommand(byte[] originalSid, byte[] newSid)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(UpdateUserSidQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@poriginalSid", SqlDbType.VarBinary, 68).Value = originalSid;
                cmd.Parameters.Add("@pnewSid", SqlDbType.VarBinary, 68).Value = newSid;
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

        private static SqlCommand CreateSelectSchemaVersionCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectSchemaVersionQuery);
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

        private static SqlCommand CreateSelectSizeCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectSizeQuery);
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

        private async Task ExecuteNonQueryWithProgressAsync(Func<SqlCommand> createCommand, CancellationToken cancellationToken)
        {
            SqlConnection conn = GetInternalConnection();
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(conn.ConnectionString);
            if (builder.MultipleActiveResultSets)
            {
                throw new InvalidOperationException(Properties.Resources.MarsNotSupportedForInformationMessages);
            }

            using (SqlCommand cmd = createCommand())
            {
                bool originalInfoSetting = conn.FireInfoMessageEventOnUserErrors;
                try
                {
                    conn.FireInfoMessageEventOnUserErrors = true;
                    conn.InfoMessage += ConnectionInfoMessage;
                    await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
                    if (_activeMessageException != null)
                    {
                        DbAccessLayerException e = _activeMessageException;
                        _activeMessageException = null;
                        throw e;
                    }
                }
                finally
                {
                    conn.FireInfoMessageEventOnUserErrors = originalInfoSetting;
                    conn.InfoMessage -= ConnectionInfoMessage;
                }
            }
        }

        private static DbAccessLayerException TranslateErrors(IList<SqlError> errors, string message)
        {
            SqlError error = errors[0];
            int errorNumber = error.Number;
            if (errorNumber == 3621)
            {
                if (errors.Count > 1)
                {
                    error = errors[1];
                    errorNumber = error.Number;
                }
                else
                {
                    return new DbAccessLayerException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.GenericDataAccessLayerException_1, message));
                }
            }
            switch (errorNumber)
            {
                case -2:
                    if (error.Server != null)
                    {
                        return new CommandTimeoutException(Properties.Resources.CommandTimeoutException_1, new InvalidOperationException());
                    }
                    return new DbAccessLayerException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.GenericDataAccessLayerException_1, message), new InvalidOperationException());

                case 547:
                    return new StatementConflictException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.StatementConflictException_1, message), new InvalidOperationException());

                case 1205:
                    return new TransactionDeadlockException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.TransactionDeadlockOccured_1, message), new InvalidOperationException());

                case 2601:
                    return new DuplicateKeyException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.UniqueIndexViolation_1, message), new InvalidOperationException());

                case 2627:
                    return new DuplicateKeyException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.UniqueConstraintViolation_1, message), new InvalidOperationException());
            }
            return new DbAccessLayerException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.GenericDataAccessLayerException_1, message), new InvalidOperationException());
        }

        private void ConnectionInfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            SqlError[] allErrors = e.Errors.Cast<SqlError>().ToArray();
            SqlError[] errors = allErrors.Where((SqlError error) => error.Class > 10).ToArray();
            if (errors.Any())
            {
                if (_activeMessageException == null)
                {
                    _activeMessageException = TranslateErrors(errors, e.Message);
                }
            }
            else
            {
                SqlError error = allErrors.Last();
                Match match = _percentageParser.Match(error.Message);
                if (match.Success)
                {
                    int percentage = int.Parse(match.Groups["percentComplete"].Value, NumberStyles.Integer, NumberFormatInfo.CurrentInfo);
                    Progress?.BeginInvoke(this, new GenericEventArgs<int>(percentage), null, null);
                }
            }
        }

        private SqlConnection GetInternalConnection()
        {
            FieldInfo connField = typeof(PersistManagerBase).GetField("_conn", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);
            if (connField == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnableToRetrieve_1, "Connection"));
            }
            Connection conn = (Connection)connField.GetValue(this);
            FieldInfo sqlConnField = typeof(Connection).GetField("_connection", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);
            if (sqlConnField == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnableToRetrieve_1, "SqlConnection"));
            }
            return (SqlConnection)sqlConnField.GetValue(conn);
        }
    }
}
