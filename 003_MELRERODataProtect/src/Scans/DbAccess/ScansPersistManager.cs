using System.Threading.Tasks;
using System.Threading;
using System.Data.SqlClient;
using System.Data;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Services;
using MELRERO.Data.DbAccessLayer;
using System.ComponentModel.Design.Serialization;
using MELRERO.Data.Protect.Resolution.DbAccess;
namespace MELRERO.Data.Protect.Scans.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class ScansPersistManager : PersistManagerBase
    {
        #region constants
        
        private static readonly string[] _keyNames = new string[] { "ScanID" };
        private static readonly string[] _columnNames = new string[] { "ScanDate", "ScanXMLVersion", "ScanXMLDate", "ScanUser", "ScanScannerVersion", "ScanName", "ScanfavKey", "ScanTemplateID", "scanType", "ScanConsoleID", "ScanGuid", "AssetScanTemplateId", "receivedResultCount", "expectedResultTotal", "receivedResolutionResultCount", "expectedResolutionResultTotal", "userSid", "sourceType", "started" };


        #endregion

        #region Timeout constants

        internal static readonly TimeSpan MaxDeleteTimeout = TimeSpan.FromMinutes(15);

        #endregion

        #region constructor

        internal ScansPersistManager(Connection connection) : base(connection) { }

        #endregion

        #region SelectObject

        internal async Task<ScansAccessor> SelectObjectAsync( ScansKey key, CancellationToken cancellationToken )
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            using (SqlCommand cmd = CreateSelectObjectCommand(key))
            {
                return await PopulateObjectAsync<ScansAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        #region SQL_SelectObject

        const string SelectObjectQuery = @"SELECT [ScanID], [ScanDate], [ScanXMLVersion], [ScanXMLDate], [ScanUser], [ScanScannerVersion], [ScanName], [ScanfavKey], [ScanTemplateID], [scanType], [ScanConsoleID], [ScanGuid], [AssetScanTemplateId], [receivedResultCount], [expectedResultTotal], [receivedResolutionResultCount], [expectedResolutionResultTotal], [userSid], [sourceType], [started] FROM [dbo].[Scans] WHERE [ScanID] = @pScanID";

        private static SqlCommand CreateSelectObjectCommand( ScansKey key)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pScanID", SqlDbType.Int).Value = key.ScanID;
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
        #endregion

        #region InsertObject

        internal async Task<ScansAccessor> InsertObjectAsync( ScansAccessor accessor, CancellationToken cancellationToken )
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.ScanID = (int)cmd.Parameters["@pScanID"].Value;
            }
            PostInsertUpdate(accessor);
            return accessor;
        }

        #region SQL_InsertObject

        const string InsertObjectQuery = @"

                    INSERT INTO [dbo].[Scans] ( [ScanDate], [ScanXMLVersion], [ScanXMLDate], [ScanUser], [ScanScannerVersion], [ScanName], [ScanfavKey], [ScanTemplateID], [scanType], [ScanConsoleID], [ScanGuid], [AssetScanTemplateId], [receivedResultCount], [expectedResultTotal], [receivedResolutionResultCount], [expectedResolutionResultTotal], [userSid], [sourceType], [started] ) VALUES ( @pScanDate, @pScanXMLVersion, @pScanXMLDate, @pScanUser, @pScanScannerVersion, @pScanName, @pScanfavKey, @pScanTemplateID, @pscanType, @pScanConsoleID, @pScanGuid, @pAssetScanTemplateId, @preceivedResultCount, @pexpectedResultTotal, @preceivedResolutionResultCount, @pexpectedResolutionResultTotal, @puserSid, @psourceType, @pstarted);
                    SELECT @pScanID = SCOPE_IDENTITY();
                ";

        private static SqlCommand CreateInsertObjectCommand( ScansAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pScanID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pScanDate", SqlDbType.DateTime).Value = accessor._data.ScanDate;
                cmd.Parameters.Add("@pScanXMLVersion", SqlDbType.NVarChar, 50).Value = accessor._data.ScanXMLVersion ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pScanXMLDate", SqlDbType.DateTime).Value = accessor._data.ScanXMLDate ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pScanUser", SqlDbType.NVarChar, 256).Value = accessor._data.ScanUser ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pScanScannerVersion", SqlDbType.NVarChar, 100).Value = accessor._data.ScanScannerVersion ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pScanName", SqlDbType.NVarChar, 255).Value = accessor._data.ScanName ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pScanfavKey", SqlDbType.Int).Value = accessor._data.ScanfavKey ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pScanTemplateID", SqlDbType.Int).Value = accessor._data.ScanTemplateID ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pscanType", SqlDbType.TinyInt).Value = accessor._data.ScanType;
                cmd.Parameters.Add("@pScanConsoleID", SqlDbType.Int).Value = accessor._data.ScanConsoleID;
                cmd.Parameters.Add("@pScanGuid", SqlDbType.UniqueIdentifier).Value = accessor._data.ScanGuid;
                cmd.Parameters.Add("@pAssetScanTemplateId", SqlDbType.Int).Value = accessor._data.AssetScanTemplateId ?? (object)DBNull.Value;
                cmd.Parameters.Add("@preceivedResultCount", SqlDbType.Int).Value = accessor._data.ReceivedResultCount;
                cmd.Parameters.Add("@pexpectedResultTotal", SqlDbType.Int).Value = accessor._data.ExpectedResultTotal ?? (object)DBNull.Value;
                cmd.Parameters.Add("@preceivedResolutionResultCount", SqlDbType.Int).Value = accessor._data.ReceivedResolutionResultCount;
                cmd.Parameters.Add("@pexpectedResolutionResultTotal", SqlDbType.Int).Value = accessor._data.ExpectedResolutionResultTotal ?? (object)DBNull.Value;
                cmd.Parameters.Add("@puserSid", SqlDbType.VarBinary, 68).Value = accessor._data.UserSid ?? (object)DBNull.Value;
                cmd.Parameters.Add("@psourceType", SqlDbType.TinyInt).Value = accessor._data.SourceType;
                cmd.Parameters.Add("@pstarted", SqlDbType.DateTime).Value = accessor._data.Started;
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }

            return cmd;
        }

                #endregion
        #endregion

        #region UpdateObject

        internal void UpdateObject( ScansKey key, ScansAccessor accessor)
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
                ExecuteNonQuery(cmd, true);
            }
            PostInsertUpdate(accessor);
        }

        #region SQL_UpdateObject

        const string TableName = @"[dbo].[Scans]";

        private static SqlCommand CreateUpdateObjectCommand( ScansKey key, ScansAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames));
                cmd.CommandType = CommandType.Text;
                if (accessor.IsScanDateModified())
                {
                    cmd.Parameters.Add("@pScanDate", SqlDbType.DateTime).Value = accessor._data.ScanDate;
                }
                if (accessor.IsScanXMLVersionModified())
                {
                    cmd.Parameters.Add("@pScanXMLVersion", SqlDbType.NVarChar, 50).Value = accessor._data.ScanXMLVersion ?? (object)DBNull.Value;
                }
                if (accessor.IsScanXMLDateModified())
                {
                    cmd.Parameters.Add("@pScanXMLDate", SqlDbType.DateTime).Value = accessor._data.ScanXMLDate ?? (object)DBNull.Value;
                }
                if (accessor.IsScanUserModified())
                {
                    cmd.Parameters.Add("@pScanUser", SqlDbType.NVarChar, 256).Value = accessor._data.ScanUser ?? (object)DBNull.Value;
                }
                if (accessor.IsScanScannerVersionModified())
                {
                    cmd.Parameters.Add("@pScanScannerVersion", SqlDbType.NVarChar, 100).Value = accessor._data.ScanScannerVersion ?? (object)DBNull.Value;
                }
                if (accessor.IsScanNameModified())
                {
                    cmd.Parameters.Add("@pScanName", SqlDbType.NVarChar, 255).Value = accessor._data.ScanName ?? (object)DBNull.Value;
                }
                if (accessor.IsScanfavKeyModified())
                {
                    cmd.Parameters.Add("@pScanfavKey", SqlDbType.Int).Value = accessor._data.ScanfavKey ?? (object)DBNull.Value;
                }
                if (accessor.IsScanTemplateIDModified())
                {
                    cmd.Parameters.Add("@pScanTemplateID", SqlDbType.Int).Value = accessor._data.ScanTemplateID ?? (object)DBNull.Value;
                }
                if (accessor.IsScanTypeModified())
                {
                    cmd.Parameters.Add("@pscanType", SqlDbType.TinyInt).Value = accessor._data.ScanType;
                }
                if (accessor.IsScanConsoleIDModified())
                {
                    cmd.Parameters.Add("@pScanConsoleID", SqlDbType.Int).Value = accessor._data.ScanConsoleID;
                }
                if (accessor.IsScanGuidModified())
                {
                    cmd.Parameters.Add("@pScanGuid", SqlDbType.UniqueIdentifier).Value = accessor._data.ScanGuid;
                }
                if (accessor.IsAssetScanTemplateIdModified())
                {
                    cmd.Parameters.Add("@pAssetScanTemplateId", SqlDbType.Int).Value = accessor._data.AssetScanTemplateId ?? (object)DBNull.Value;
                }
                if (accessor.IsReceivedResultCountModified())
                {
                    cmd.Parameters.Add("@preceivedResultCount", SqlDbType.Int).Value = accessor._data.ReceivedResultCount;
                }
                if (accessor.IsExpectedResultTotalModified())
                {
                    cmd.Parameters.Add("@pexpectedResultTotal", SqlDbType.Int).Value = accessor._data.ExpectedResultTotal ?? (object)DBNull.Value;
                }
                if (accessor.IsReceivedResolutionResultCountModified())
                {
                    cmd.Parameters.Add("@preceivedResolutionResultCount", SqlDbType.Int).Value = accessor._data.ReceivedResolutionResultCount;
                }
                if (accessor.IsExpectedResolutionResultTotalModified())
                {
                    cmd.Parameters.Add("@pexpectedResolutionResultTotal", SqlDbType.Int).Value = accessor._data.ExpectedResolutionResultTotal ?? (object)DBNull.Value;
                }
                if (accessor.IsUserSidModified())
                {
                    cmd.Parameters.Add("@puserSid", SqlDbType.VarBinary, 68).Value = accessor._data.UserSid ?? (object)DBNull.Value;
                }
                if (accessor.IsSourceTypeModified())
                {
                    cmd.Parameters.Add("@psourceType", SqlDbType.TinyInt).Value = accessor._data.SourceType;
                }
                if (accessor.IsStartedModified())
                {
                    cmd.Parameters.Add("@pstarted", SqlDbType.DateTime).Value = accessor._data.Started;
                }
                cmd.Parameters.Add("@pScanID", SqlDbType.Int).Value = key.ScanID;
            }
            catch (Exception ex)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
        #endregion

        #region BulkInsert
        internal Task BulkInsertAsync( IEnumerable<ScansAccessor> accessors, CancellationToken cancellationToken)
        {
            return base.BulkInsertAsync("#Scans", accessors, ScansAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }
        #endregion
        #region BulkMerge
        internal async Task BulkMergeAsync( IDictionary<Guid, ScansAccessor> accessorMap, CancellationToken cancellationToken)
        {
            await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await BulkInsertAsync(accessorMap.Values, cancellationToken).ConfigureAwait(false);
            var selectedAccessors = await BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false);
            foreach (var selected in selectedAccessors)
            {
                accessorMap[selected.ScanGuid]._data.ScanID = selected.ScanID;
            }
        }
        #region CreateTempTable
        internal async Task CreateTempTableAsync( CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateCreateTempTableCommand())
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }
        #region SQL_CreateTempTable
        const string CreateTempTableQuery = @"
                CREATE TABLE [#Scans]
                (
                    [ScanID] [int] NOT NULL,
                    [ScanDate] [datetime] NOT NULL,
                    [ScanXMLVersion] [nvarchar](50) COLLATE DATABASE_DEFAULT NULL,
                    [ScanXMLDate] [datetime] NULL,
                    [ScanUser] [nvarchar](256) COLLATE DATABASE_DEFAULT NULL,
                    [ScanScannerVersion] [nvarchar](100) COLLATE DATABASE_DEFAULT NULL,
                    [ScanName] [nvarchar](255) COLLATE DATABASE_DEFAULT NULL,
                    [ScanfavKey] [int] NULL,
                    [ScanTemplateID] [int] NULL,
                    [scanType] [tinyint] NOT NULL,
                    [ScanConsoleID] [int] NOT NULL,
                    [ScanGuid] [uniqueidentifier] NOT NULL,
                    [AssetScanTemplateId] [int] NULL,
                    [receivedResultCount] [int] NOT NULL,
                    [expectedResultTotal] [int] NULL,
                    [receivedResolutionResultCount] [int] NOT NULL,
                    [expectedResolutionResultTotal] [int] NULL,
                    [userSid] [varbinary](68) NULL,
                    [sourceType] [tinyint] NOT NULL,
                    [started] [datetime] NOT NULL
                );
                ";

        private static SqlCommand CreateCreateTempTableCommand( )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(CreateTempTableQuery);
                cmd.CommandType = CommandType.Text;
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
        #endregion
        #endregion

        #region InsertPseudoScan
        internal async Task InsertPseudoScanAsync( IdCollection machineIds, Guid patchUid, int scanId, DateTime assessedOn, CancellationToken cancellationToken)
        {
            if (machineIds == null)
            {
                throw new ArgumentNullException("machineIds");
            }

            using (SqlCommand cmd = CreateInsertPseudoScanCommand(machineIds, patchUid, scanId, assessedOn))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }
        #region SQL_InsertPseudoScan
        const string InsertPseudoScanQuery = @"

                    DECLARE @insertedScanMachineId AS TABLE ([id] INT NOT NULL);
                    
                    INSERT INTO [dbo].[ScanMachines] (
                            [smachName],
                            [smachScanID],
                            [smachDomainName],
                            [ipAddress],
                            [smachNotFoundReasonErrorNum],
                            [smachmmKey],
                            [isAgent],
                            [smachScanDate],
                            [smachMachineType],
                            [powerState],
                            [platformId],
                            [nixOSId]
                    )
                    OUTPUT inserted.[smachID] INTO @insertedScanMachineId ([id])
                    SELECT  machine.[name] AS [smachName],
                            @pScanId AS [smachScanID],
                            machine.[domain] AS [smachDomainName],
                            machine.[lastKnownIPAddress] AS [ipAddress],
                            0 AS [smachNotFoundReasonErrorNum],
                            machine.[mmKey] AS [smachmmKey],
                            0 AS [isAgent],
                            @pAssessedOn AS [smachScanDate],
                            0 AS [smachMachineType],
                            2 AS [powerState],
                            machine.[platformId],
                            machine.[nixOSId]
                    FROM        [dbo].[ManagedMachines] AS machine
                    INNER JOIN  @pmachineIds AS targetId ON machine.[mmKey] = targetId.[Id]

                    DECLARE @patchProductLevelId INT;
                    DECLARE @productLevelId INT;
                    SELECT TOP 1
                            @patchProductLevelId = [pspplID],
                            @productLevelId = [pspplspplID]
                    FROM [dbo].[LinkPatchProduct]
                    WHERE [patchUid] = @pPatchUid;

                    INSERT INTO [dbo].[ScanItems] (
                            [itempspplID],
                            [itemType],
                            [itemMachineID],
                            [itemspplID]
                    )
                    SELECT  @patchProductLevelId AS [itempspplID],
                            4 AS [itemType],
                            targetScanMachine.[id] AS [itemMachineID],
                            @productLevelId AS [itemspplID]
                    FROM @insertedScanMachineId AS targetScanMachine;

                ";

        private static SqlCommand CreateInsertPseudoScanCommand( IdCollection machineIds, Guid patchUid, int scanId, DateTime assessedOn)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertPseudoScanQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@pmachineIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = machineIds;
                cmd.Parameters.Add("@pPatchUid", SqlDbType.UniqueIdentifier).Value = patchUid;
                cmd.Parameters.Add("@pScanId", SqlDbType.Int).Value = scanId;
                cmd.Parameters.Add("@pAssessedOn", SqlDbType.DateTime).Value = assessedOn;
            }
            catch (Exception ex)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
        #endregion
        #region UpdateStatistics
        internal async Task UpdateStatisticsAsync( CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateUpdateStatisticsCommand())
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task UpdateStatisticsAsync( IEnumerable<ScansAccessor> scans, CancellationToken cancellationToken)
        {
            await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await BulkInsertAsync(scans, cancellationToken).ConfigureAwait(false);
            await UpdateStatisticsAsync(cancellationToken).ConfigureAwait(false);
        }
        #region SQL_UpdateStatistics
        const string UpdateStatisticsQuery = @"
                    UPDATE [dbo].[Scans]
                    SET [ScanDate] = candidate.[ScanDate]
                    FROM [dbo].[Scans] AS existing
                    INNER JOIN [#Scans] AS candidate ON existing.[ScanGuid] = candidate.[ScanGuid]
                    WHERE existing.[ScanDate] < candidate.[ScanDate]

                    UPDATE [dbo].[Scans]
                    SET [expectedResultTotal] = candidate.[expectedResultTotal]
                    FROM [dbo].[Scans] AS existing
                    INNER JOIN [#Scans] AS candidate ON existing.[ScanGuid] = candidate.[ScanGuid]
                    WHERE   candidate.[expectedResultTotal] IS NOT NULL 
                            AND (existing.[expectedResultTotal] < candidate.[expectedResultTotal] 
                                 OR existing.[expectedResultTotal] IS NULL)

                    UPDATE [dbo].[Scans]
                    SET [expectedResolutionResultTotal] = candidate.[expectedResolutionResultTotal]
                    FROM [dbo].[Scans] AS existing
                    INNER JOIN [#Scans] AS candidate ON existing.[ScanGuid] = candidate.[ScanGuid]
                    WHERE   candidate.[expectedResolutionResultTotal] IS NOT NULL 
                            AND (existing.[expectedResolutionResultTotal] <> candidate.[expectedResolutionResultTotal]
                                 OR existing.[expectedResolutionResultTotal] IS NULL)

                    UPDATE [dbo].[Scans] 
                    SET [receivedResultCount] = scanStatistics.receivedResultCount
                    FROM [dbo].[Scans] AS targetScan
                    INNER JOIN [#Scans] AS candidate ON targetScan.[ScanGuid] = candidate.[ScanGuid]
                    INNER JOIN
                    (
                        SELECT sm.[smachScanID]             AS   id, 
                               COUNT(sm.[smachScanID])      AS   receivedResultCount
                        FROM        [dbo].[ScanMachines]    AS   sm
                        LEFT OUTER JOIN [dbo].[ManagedMachines] AS m ON m.[mmKey] = sm.[smachmmKey]
                        GROUP BY sm.[smachScanID]
                    ) AS scanStatistics ON scanStatistics.[id] = targetScan.[ScanID]

                    UPDATE [dbo].[Scans] 
                    SET [receivedResolutionResultCount] = scanStatistics.receivedResolutionResultCount
                    FROM [dbo].[Scans] AS targetScan
                    INNER JOIN [#Scans] AS candidate ON targetScan.[ScanGuid] = candidate.[ScanGuid]
                    INNER JOIN
                    (
                        SELECT resolutionResult.[scanId]        AS   scanId, 
                               COUNT(resolutionResult.[id])     AS   receivedResolutionResultCount
                        FROM        [dbo].[ResolutionResult]    AS   resolutionResult
                        LEFT OUTER JOIN [dbo].[Scans]           AS   scans ON scans.[ScanID] = resolutionResult.[scanId]
                        GROUP BY resolutionResult.[scanId]
                    ) AS scanStatistics ON scanStatistics.[scanId] = targetScan.[ScanID]

                    DROP TABLE [#Scans];
                ";

        private static SqlCommand CreateUpdateStatisticsCommand( )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(UpdateStatisticsQuery);
                cmd.CommandType = CommandType.Text;
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
        #endregion

        // procedure [dbo].[ScanDelete]
        #region DeleteScanAndRelationships
        const string DeleteScanAndRelationshipsQuery = @"[dbo].[ScanDelete]";
        internal async Task<bool> DeleteScanAndRelationshipsAsync( IdCollection scanIds, ScanType scanType, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateDeleteScanAndRelationshipsCommand( scanIds, (byte)scanType ))
            {
                cmd.CommandTimeout = Math.Max(cmd.CommandTimeout, (int)MaxDeleteTimeout.TotalSeconds);
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                return (bool)cmd.Parameters["@pInconsistentScanTypes"].Value;
            }
        }
        
        private static SqlCommand CreateDeleteScanAndRelationshipsCommand( IdCollection scanIds
                                                                         , byte scanType )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteScanAndRelationshipsQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@pScanIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = scanIds;
                cmd.Parameters.Add("@pScanType", SqlDbType.TinyInt).Value = scanType;
                cmd.Parameters.Add("@pInconsistentScanTypes", SqlDbType.Bit).Direction = ParameterDirection.Output;
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }

            return cmd;
        }
        #endregion
        
        // procedure [Services].[ScanDeleteHistorical]
        #region DeleteScanInfoHistorical
        const string DeleteScanInfoHistoricalQuery = @"[Services].[ScanDeleteHistorical]";
        internal async Task<(int, int, bool)> DeleteScanInfoHistoricalAsync(byte scanType, DateTime? cutOffDate, int? scansToKeep, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateDeleteScanInfoHistoricalCommand( scanType, cutOffDate, scansToKeep ))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
                return ((int)cmd.Parameters["@pDeleted"].Value, (int)cmd.Parameters["@pFailedToDelete"].Value, (bool)cmd.Parameters["@pInconsistentScanTypes"].Value);
            }
        }

        private static SqlCommand CreateDeleteScanInfoHistoricalCommand( byte scanType
                                                                       , DateTime? cutOffDate
                                                                       , int? scansToKeep )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteScanInfoHistoricalQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pScanType", SqlDbType.TinyInt).Value = scanType;
                cmd.Parameters.Add("@pCutOffDate", SqlDbType.DateTime).Value = cutOffDate ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pScansToKeep", SqlDbType.Int).Value = scansToKeep ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pDeleted", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pFailedToDelete", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pInconsistentScanTypes", SqlDbType.Bit).Direction = ParameterDirection.Output;
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }

            return cmd;
        }
        #endregion

        #region SelectByScanIDs

        internal async Task<IList<ScansAccessor>> SelectByScanIDsAsync( IdCollection scanIds, CancellationToken cancellationToken )
        {
            if (scanIds == null)
            {
                throw new ArgumentNullException("scanIds");
            }
            using (SqlCommand cmd = CreateSelectByScanIDsCommand(scanIds))
            {
                return await PopulateListAsync<ScansAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }
        const string SelectByScanIDsQuery = @"SELECT s.[ScanID], s.[ScanDate], s.[ScanXMLVersion], s.[ScanXMLDate], s.[ScanUser], s.[ScanScannerVersion], s.[ScanName], s.[ScanfavKey], s.[ScanTemplateID], s.[scanType], s.[ScanConsoleID], s.[ScanGuid], s.[AssetScanTemplateId], s.[receivedResultCount], s.[expectedResultTotal], s.[receivedResolutionResultCount], s.[expectedResolutionResultTotal], s.[userSid], s.[sourceType], s.[started] FROM [dbo].[Scans] AS s INNER JOIN @pscanIds AS candidate ON candidate.[Id] = s.[ScanID]";

        private static SqlCommand CreateSelectByScanIDsCommand( IdCollection scanIds)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByScanIDsQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@pscanIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = scanIds;
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
        #region BulkMergeAndSelect

        #region BulkSelection_QUERY
        const string BulkMergeAndSelectQuery = @"
                    UPDATE [#Scans] 
                    SET [AssetScanTemplateId] = NULL
                    FROM [#Scans] AS candidate
                    LEFT OUTER JOIN [dbo].[AssetScanTemplates] AS t ON t.[id] = candidate.[AssetScanTemplateId]
                    WHERE t.[id] IS NULL

                    UPDATE [#Scans] 
                    SET [ScanTemplateID] = NULL
                    FROM [#Scans] AS candidate
                    LEFT OUTER JOIN [dbo].[ScanTemplates] AS t ON t.[scantID] = candidate.[ScanTemplateID]
                    WHERE t.[scantID] IS NULL

                    INSERT INTO [dbo].[Scans] WITH (TABLOCKX) (
                            [ScanDate],
                            [ScanXMLVersion],
                            [ScanXMLDate],
                            [ScanUser],
                            [ScanScannerVersion],
                            [ScanName],
                            [ScanfavKey],
                            [ScanTemplateID],
                            [scanType],
                            [ScanConsoleID],
                            [ScanGuid],
                            [AssetScanTemplateId],
                            [receivedResultCount],
                            [expectedResultTotal],
                            [receivedResolutionResultCount],
                            [expectedResolutionResultTotal],
                            [userSid],
                            [sourceType],
                            [started]
                    )
                    SELECT  candidate.[ScanDate],
                            candidate.[ScanXMLVersion],
                            candidate.[ScanXMLDate],
                            candidate.[ScanUser],
                            candidate.[ScanScannerVersion],
                            candidate.[ScanName],
                            candidate.[ScanfavKey],
                            candidate.[ScanTemplateID],
                            candidate.[scanType],
                            candidate.[ScanConsoleID],
                            candidate.[ScanGuid],
                            candidate.[AssetScanTemplateId],
                            candidate.[receivedResultCount],
                            candidate.[expectedResultTotal],
                            candidate.[receivedResolutionResultCount],
                            candidate.[expectedResolutionResultTotal],
                            candidate.[userSid],
                            candidate.[sourceType],
                            candidate.[started]
                    FROM [#Scans] AS candidate
                    LEFT OUTER JOIN [dbo].[Scans] AS scan ON candidate.[ScanGuid] = scan.[ScanGuid]
                    WHERE scan.[ScanGuid] IS NULL;

                    UPDATE [dbo].[Scans] 
                    SET 
                            [ScanXMLDate] = ISNULL(candidate.[ScanXMLDate], scan.[ScanXMLDate]),
                            [ScanXMLVersion] = ISNULL(candidate.[ScanXMLVersion], scan.[ScanXMLVersion]),
                            [ScanScannerVersion] = ISNULL(candidate.[ScanScannerVersion], scan.[ScanScannerVersion]),
                            [ScanTemplateID] = ISNULL(candidate.[ScanTemplateID], scan.[ScanTemplateID]),
                            [AssetScanTemplateId] = ISNULL(candidate.[AssetScanTemplateId], scan.[AssetScanTemplateId]),
                            [started] = (case when candidate.[started] < scan.[started] 
                                              then candidate.[started] 
                                              else scan.[started]
                                         end)
                    FROM [#Scans] AS candidate
                    INNER JOIN [dbo].[Scans] AS scan ON candidate.[ScanGuid] = scan.[ScanGuid]
                    WHERE candidate.[ScanXMLDate] IS NOT NULL
                            OR candidate.[ScanXMLVersion] IS NOT NULL
                            OR candidate.[ScanScannerVersion] IS NOT NULL
                            OR candidate.[ScanTemplateID] IS NOT NULL
                            OR candidate.[AssetScanTemplateId] IS NOT NULL
                            OR candidate.[started] < scan.[started]

                    SELECT  existing.[ScanID],
                            existing.[ScanDate],
                            NULL AS [ScanXMLVersion],
                            NULL AS [ScanXMLDate],
                            NULL AS [ScanUser],
                            NULL AS [ScanScannerVersion],
                            NULL AS [ScanName],
                            NULL AS [ScanfavKey],
                            NULL AS [ScanTemplateID],
                            existing.[scanType],
                            existing.[ScanConsoleID],
                            existing.[ScanGuid],
                            NULL AS [AssetScanTemplateId],
                            existing.[receivedResultCount],
                            existing.[expectedResultTotal],
                            existing.[receivedResolutionResultCount],
                            existing.[expectedResolutionResultTotal],
                            NULL AS [userSid],
                            existing.[sourceType],
                            existing.[started]
                    FROM [dbo].[Scans] AS existing
                    INNER JOIN [#Scans] AS selected ON selected.[ScanGuid] = existing.[ScanGuid];
                ";

        private static SqlCommand CreateBulkMergeAndSelectCommand( )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = CommandType.Text;
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
        internal async Task<IList<ScansAccessor>> BulkMergeAndSelectAsync( CancellationToken cancellationToken )
        {
            using (SqlCommand cmd = CreateBulkMergeAndSelectCommand())
            {
                return await PopulateListAsync<ScansAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }
        #endregion
        #region SelectByNameAgeRangeSourceType

        internal async Task<IList<ScansAccessor>> SelectByNameAgeRangeSourceTypeAsync( string name, DateTime? onOrAfter, DateTime? onOrBefore, int? nextIdWithOnOrBefore, Int32 maxResults, byte scanType, byte? sourceType, CancellationToken cancellationToken )
        {
            Validation.ValidateNullableParameter(name, "name", 255);
            using (SqlCommand cmd = CreateSelectByNameAgeRangeSourceTypeCommand(name, onOrAfter, onOrBefore, nextIdWithOnOrBefore, maxResults, scanType, sourceType))
            {
                return await PopulateListAsync<ScansAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }
        const string SelectByNameAgeRangeSourceTypeQuery = @"SELECT TOP (@pMaxResults) [ScanID], [ScanDate], [ScanXMLVersion], [ScanXMLDate], [ScanUser], [ScanScannerVersion], [ScanName], [ScanfavKey], [ScanTemplateID], [scanType], [ScanConsoleID], [ScanGuid], [AssetScanTemplateId], [receivedResultCount], [expectedResultTotal], [receivedResolutionResultCount], [expectedResolutionResultTotal], [userSid], [sourceType], [started] FROM [dbo].[Scans] WHERE ( @pName IS NULL OR [ScanName] = @pName ) AND ( @pOnOrAfter IS NULL OR [ScanDate] >= @pOnOrAfter ) AND ( @pOnOrBefore IS NULL OR ( [ScanDate] < @pOnOrBefore OR ( [ScanDate] = @pOnOrBefore AND ( @pNextIdWithOnOrBefore IS NULL OR [ScanID] <= @pNextIdWithOnOrBefore ) ) ) ) AND [scanType] = @pScanType AND ( @pSourceType IS NULL OR [sourceType] = @pSourceType ) ORDER BY [ScanDate] DESC, [ScanID] Desc;";

        private static SqlCommand CreateSelectByNameAgeRangeSourceTypeCommand( string name, DateTime? onOrAfter, DateTime? onOrBefore, int? nextIdWithOnOrBefore, Int32 maxResults, byte scanType, byte? sourceType)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByNameAgeRangeSourceTypeQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = name ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pOnOrAfter", SqlDbType.DateTime).Value = onOrAfter ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pOnOrBefore", SqlDbType.DateTime).Value = onOrBefore ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pNextIdWithOnOrBefore", SqlDbType.Int).Value = nextIdWithOnOrBefore ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pMaxResults", SqlDbType.Int).Value = maxResults;
                cmd.Parameters.Add("@pScanType", SqlDbType.TinyInt).Value = scanType;
                cmd.Parameters.Add("@pSourceType", SqlDbType.TinyInt).Value = sourceType ?? (object)DBNull.Value;
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion

        #region SelectDetailsByScanId

        internal async Task<(IList<ScansAccessor>,IList<ResolutionResultAccessor>)> SelectDetailsByScanIdAsync( int scanId, CancellationToken cancellationToken )
        {
            using (SqlCommand cmd = CreateSelectDetailsByScanIdCommand( scanId ))
            {
                return (await PopulateMultipleResultListAsync<ScansAccessor,ResolutionResultAccessor>( cmd, cancellationToken ).ConfigureAwait( false )).ToValueTuple();
            }
        }
        #region SQL_SelectDetailsByScanId
        const string SelectDetailsByScanIdQuery = @"
                    SELECT  [ScanID],
                            [ScanDate],
                            [ScanXMLVersion],
                            [ScanXMLDate],
                            [ScanUser],
                            [ScanScannerVersion],
                            [ScanName],
                            [ScanfavKey],
                            [ScanTemplateID],
                            [scanType],
                            [ScanConsoleID],
                            [ScanGuid],
                            [AssetScanTemplateId],
                            [receivedResultCount],
                            [expectedResultTotal],
                            [receivedResolutionResultCount],
                            [expectedResolutionResultTotal],
                            [userSid],
                            [sourceType],
                            [started]
                    FROM [dbo].[Scans]
                    WHERE [ScanID] = @pScanId;

                    SELECT  [id],
                            [uid],
                            [code],
                            [created],
                            [discoveryFilterName],
                            [discoveryFilterType],
                            [machineGroupName],
                            [message],
                            [nativeCode],
                            [scanId]
                    FROM [dbo].[ResolutionResult] AS resolutionResult
                    WHERE [scanId] = @pScanId;
                ";

        private static SqlCommand CreateSelectDetailsByScanIdCommand( int scanId )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectDetailsByScanIdQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add( "@pScanId", SqlDbType.Int).Value = scanId;
            }
            catch ( Exception ex )
            {
                if ( cmd != null ) cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
        #endregion
        #region SelectDetailsWithContainerResoltuionErrorsByScanId

        internal async Task<(IList<ScansAccessor>,IList<ResolutionResultAccessor>)> SelectDetailsWithContainerResoltuionErrorsByScanIdAsync( int scanId, CancellationToken cancellationToken )
        {
            using (SqlCommand cmd = CreateSelectDetailsWithContainerResoltuionErrorsByScanIdCommand( scanId ))
            {
                return (await PopulateMultipleResultListAsync<ScansAccessor,ResolutionResultAccessor>( cmd, cancellationToken ).ConfigureAwait( false )).ToValueTuple();
            }
        }
        #region SQL_SelectDetailsWithContainerResoltuionErrorsByScanId
        const string SelectDetailsWithContainerResoltuionErrorsByScanIdQuery = @"
                    SELECT  [ScanID],
                            [ScanDate],
                            [ScanXMLVersion],
                            [ScanXMLDate],
                            [ScanUser],
                            [ScanScannerVersion],
                            [ScanName],
                            [ScanfavKey],
                            [ScanTemplateID],
                            [scanType],
                            [ScanConsoleID],
                            [ScanGuid],
                            [AssetScanTemplateId],
                            [receivedResultCount],
                            [expectedResultTotal],
                            [receivedResolutionResultCount],
                            [expectedResolutionResultTotal],
                            [userSid],
                            [sourceType],
                            [started]
                    FROM [dbo].[Scans]
                    WHERE [ScanID] = @pScanId;

                    SELECT  [id],
                            [uid],
                            [code],
                            [created],
                            [discoveryFilterName],
                            [discoveryFilterType],
                            [machineGroupName],
                            [message],
                            [nativeCode],
                            [scanId]
                    FROM [dbo].[ResolutionResult] AS resolutionResult
                    WHERE [scanId] = @pScanId;
            ";

        private static SqlCommand CreateSelectDetailsWithContainerResoltuionErrorsByScanIdCommand( int scanId )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectDetailsWithContainerResoltuionErrorsByScanIdQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add( "@pScanId", SqlDbType.Int).Value = scanId;
            }
            catch ( Exception ex )
            {
                if ( cmd != null ) cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
        #endregion
        #region SelectByGuid

        internal async Task<ScansAccessor> SelectByGuidAsync( Guid scanGuid, CancellationToken cancellationToken )
        {
            using (SqlCommand cmd = CreateSelectByGuidCommand(scanGuid))
            {
                return await PopulateObjectAsync<ScansAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }
        const string SelectByGuidQuery = @"SELECT [ScanID], [ScanDate], [ScanXMLVersion], [ScanXMLDate], [ScanUser], [ScanScannerVersion], [ScanName], [ScanfavKey], [ScanTemplateID], [scanType], [ScanConsoleID], [ScanGuid], [AssetScanTemplateId], [receivedResultCount], [expectedResultTotal], [receivedResolutionResultCount], [expectedResolutionResultTotal], [userSid], [sourceType], [started] FROM [dbo].[Scans] WHERE [ScanGuid] = @pScanGuid";

        private static SqlCommand CreateSelectByGuidCommand( Guid scanGuid)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByGuidQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add( "@pScanGuid", SqlDbType.UniqueIdentifier).Value = scanGuid;
            }
            catch ( Exception ex )
            {
                if ( cmd != null ) cmd.Dispose();
                throw;
            }

            return cmd;
        }

        #endregion
    }
}
