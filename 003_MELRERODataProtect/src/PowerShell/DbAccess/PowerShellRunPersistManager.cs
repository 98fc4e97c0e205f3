namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
    #region Using directives.

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Scans.DbAccess;

    #endregion Using directives.

    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class PowerShellRunPersistManager : PersistManagerBase
    {
        #region Private constant fields.

        private const string BulkMergeQuery =
"UPDATE existing SET existing.[displayResult] = candidate.[displayResult], existing.[ended] = candidate.[ended] FROM [dbo].[PowerShellRun] AS existing INNER JOIN [dbo].[Scans] AS scan ON existing.[id] = scan.[ScanID] INNER JOIN [#PowerShellRun] AS candidate ON scan.[ScanID] = candidate.[id] WHERE candidate.[ended] > existing.[ended]; INSERT INTO [dbo].[PowerShellRun] ( [id], [scriptUid], [scriptName], [ended], [templateName], [resultFolder], [displayResult], [executionType], [concurrency], [parameters], [deleted] ) SELECT candidate.[id], candidate.[scriptUid], candidate.[scriptName], candidate.[ended], candidate.[templateName], candidate.[resultFolder], candidate.[displayResult], candidate.[executionType], candidate.[concurrency], candidate.[parameters], candidate.[deleted] FROM [#PowerShellRun] AS candidate INNER JOIN [dbo].[Scans] AS scan ON candidate.[id] = scan.[ScanID] LEFT OUTER JOIN [dbo].[PowerShellRun] AS existing ON existing.[id] = candidate.[id] WHERE existing.[id] IS NULL; DROP TABLE [#PowerShellRun];";

        private const string CreateTempTableQuery =
"CREATE TABLE [#PowerShellRun] ( [id] [int] NOT NULL, [scriptUid] [uniqueidentifier] NOT NULL, [scriptName] [nvarchar](100) COLLATE DATABASE_DEFAULT NOT NULL, [ended] [datetime] NOT NULL, [templateName] [nvarchar](100) COLLATE DATABASE_DEFAULT NULL, [resultFolder] [nvarchar](260) COLLATE DATABASE_DEFAULT NULL, [displayResult] [nvarchar](100) COLLATE DATABASE_DEFAULT NULL, [executionType] [int] NOT NULL, [concurrency] [int] NOT NULL, [parameters] [nvarchar](max) COLLATE DATABASE_DEFAULT NULL, [deleted] [bit] NOT NULL )";

        private const string DeletePowerShellRunHistoricalQuery =
"[Services].[PowerShellDeleteHistorical]";

        private const string UpdateDeletedAndSelectQuery =
"DECLARE @deleteCandidates TABLE ( [ScanID] int NOT NULL, [ended] datetime NOT NULL, [rowNumber] bigint NOT NULL ) INSERT INTO @deleteCandidates SELECT scan.[ScanID], run.[ended], ROW_NUMBER() OVER (ORDER BY scan.[ScanDate] DESC) AS rowNumber FROM [dbo].[Scans] AS scan INNER JOIN [dbo].[PowerShellRun] as run ON run.[id] = scan.[ScanID] INNER JOIN [dbo].[ConsoleIdentity] AS console ON console.[consoleID] = scan.[ScanConsoleID] WHERE ( @pCutOffDate IS NULL OR run.[ended] < @pCutOffDate ) AND console.[consoleUID] = @pConsoleId; DECLARE @candidateCount int; SET @candidateCount = (SELECT COUNT(*) FROM @deleteCandidates); IF @pRunsToKeep IS NOT NULL BEGIN DECLARE @totalRuns int; SET @totalRuns = ( SELECT COUNT(*) FROM [dbo].[Scans] AS scan INNER JOIN [dbo].[PowerShellRun] AS run ON run.[id] = scan.[ScanID] INNER JOIN [dbo].[ConsoleIdentity] AS console ON console.[consoleID] = scan.[ScanConsoleID] WHERE console.[consoleUID] = @pConsoleId ); DECLARE @candidatesToKeep int; SET @candidatesToKeep = @pRunsToKeep - (@totalRuns - @candidateCount); IF @candidatesToKeep > 0 BEGIN DELETE @deleteCandidates FROM @deleteCandidates WHERE rowNumber <= @candidatesToKeep; END END UPDATE run SET run.[deleted] = 1 OUTPUT INSERTED.[id], INSERTED.[scriptUid], INSERTED.[scriptName], INSERTED.[ended], INSERTED.[templateName], INSERTED.[resultFolder], INSERTED.[displayResult], INSERTED.[executionType], INSERTED.[concurrency], INSERTED.[parameters], INSERTED.[deleted] FROM [dbo].[PowerShellRun] AS run INNER JOIN @deleteCandidates AS deleteTarget ON deleteTarget.[ScanID] = run.[id]";

        private const string SelectSinceQuery =
"SELECT scan.[ScanID], scan.[ScanDate], scan.[ScanXMLVersion], scan.[ScanXMLDate], scan.[ScanUser], scan.[ScanScannerVersion], scan.[ScanName], scan.[ScanfavKey], scan.[ScanTemplateID], scan.[scanType], scan.[ScanConsoleID], scan.[ScanGuid], scan.[AssetScanTemplateId], scan.[receivedResultCount], scan.[expectedResultTotal], scan.[receivedResolutionResultCount], scan.[expectedResolutionResultTotal], scan.[userSid], scan.[sourceType], scan.[started] FROM [dbo].[Scans] AS scan INNER JOIN [dbo].[PowerShellRun] AS run ON run.[id] = scan.[ScanID] WHERE scan.[ScanDate] >= ISNULL(@pCuttoffDate, 0) AND run.[deleted] = 0; SELECT run.[id], run.[scriptUid], run.[scriptName], run.[ended], run.[templateName], run.[resultFolder], run.[displayResult], run.[executionType], run.[concurrency], run.[parameters], run.[deleted] FROM [dbo].[PowerShellRun] AS run INNER JOIN [dbo].[Scans] AS scan ON run.[id] = scan.[ScanID] WHERE scan.[ScanDate] >= ISNULL(@pCuttoffDate, 0) AND run.[deleted] = 0; SELECT result.[id], result.[powerShellRunId], result.[machineId], result.[machineGroupName], result.[resultFolder], result.[ended], result.[displayResult], machine.[name] as machineName, machine.[lastKnownIPAddress], machine.[domain] FROM [dbo].[PowerShellResult] as result LEFT OUTER JOIN [dbo].[PowerShellRun] AS run ON run.[id] = result.[powerShellRunId] LEFT OUTER JOIN [dbo].[Scans] AS scan ON scan.[ScanID] = run.[id] LEFT OUTER JOIN [dbo].[ManagedMachines] AS machine ON machine.[mmKey] = result.[machineId] WHERE scan.[ScanDate] >= ISNULL(@pCuttoffDate, 0) AND run.[deleted] = 0;";

        #endregion Private constant fields.

        #region Constructors.

        internal PowerShellRunPersistManager(MELRERO.Data.DbAccessLayer.Connection connection)
            : base(connection)
        {
        }

        #endregion Constructors.

        #region Internal methods.

        internal Task BulkInsertAsync(IEnumerable<PowerShellRunAccessor> accessors, CancellationToken cancellationToken)
        {
            return base.BulkInsertAsync("#PowerShellRun", accessors, PowerShellRunAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        internal async Task BulkMergeAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateBulkMergeCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateCreateTempTableCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal async Task<(int deletedCount, int failedCount)> DeletePowerShellRunHistoricalAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateDeletePowerShellRunHistoricalCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                Int32 deleted = (Int32)cmd.Parameters["@pDeleted"].Value;
                Int32 failed = (Int32)cmd.Parameters["@pFailedToDelete"].Value;
                return (deleted, failed);
            }
        }

        internal async Task<IList<PowerShellRunAccessor>> UpdateDeletedAndSelectAsync(DateTime? cutOffDate, Int32? runsToKeep, Guid consoleId, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateUpdateDeletedAndSelectCommand(cutOffDate, runsToKeep, consoleId))
            {
                return await base.PopulateListAsync<PowerShellRunAccessor>(cmd, cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal async Task<(IList<MELRERO.Data.Protect.Scans.DbAccess.ScansAccessor> scanAccessors, IList<PowerShellRunAccessor> powerShellRunAccessors, IList<PowerShellMachineResultAccessor> powerShellMachineAccessors)> SelectSinceAsync(DateTime? cuttoffDate, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectSinceCommand(cuttoffDate))
            {
                return (await base.PopulateMultipleResultListAsync<MELRERO.Data.Protect.Scans.DbAccess.ScansAccessor, PowerShellRunAccessor, PowerShellMachineResultAccessor>(cmd, cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false)).ToValueTuple();
            }
        }

        #endregion Internal methods.

        #region Private static methods.

        private static SqlCommand CreateBulkMergeCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkMergeQuery);
                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateCreateTempTableCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(CreateTempTableQuery);
                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateDeletePowerShellRunHistoricalCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeletePowerShellRunHistoricalQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pDeleted", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pFailedToDelete", SqlDbType.Int).Direction = ParameterDirection.Output;

                return cmd;
            }
            catch
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateUpdateDeletedAndSelectCommand(DateTime? cutOffDate, Int32? runsToKeep, Guid consoleId)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(UpdateDeletedAndSelectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pCutOffDate", SqlDbType.DateTime).Value = (Object)cutOffDate ?? DBNull.Value;
                cmd.Parameters.Add("@pRunsToKeep", SqlDbType.Int).Value = (Object)runsToKeep ?? DBNull.Value;
                cmd.Parameters.Add("@pConsoleId", SqlDbType.UniqueIdentifier).Value = consoleId;

                return cmd;
            }
            catch
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateSelectSinceCommand(DateTime? cuttoffDate)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectSinceQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pCuttoffDate", SqlDbType.DateTime).Value = (Object)cuttoffDate ?? DBNull.Value;

                return cmd;
            }
            catch
            {
                cmd?.Dispose();
                throw;
            }
        }
        
        #endregion Private static methods.

        #region Internal non-generated members.

        internal async Task BulkMergeAsync(IEnumerable<PowerShellRunAccessor> runAccessors, CancellationToken cancellationToken)
        {
            await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await BulkInsertAsync(runAccessors, cancellationToken).ConfigureAwait(false);
            await BulkMergeAsync(cancellationToken).ConfigureAwait(false);
        }

        #endregion Internal non-generated members.
    }

}
