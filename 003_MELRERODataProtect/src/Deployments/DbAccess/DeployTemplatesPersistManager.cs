namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Deployments.DbAccess;
    using MELRERO.Data.Protect.Emails.DbAccess;
    using MELRERO.Data.Protect.Patches.DbAccess;
    using MELRERO.Data.Services;
    using MELRERO.Data.DbAccessLayer;

    ///<summary>
    /// Provides access to the [dbo].[DeployTemplates] table
    ///</summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    sealed internal class DeployTemplatesPersistManager : PersistManagerBase
    {
        #region Constants

        ///<summary>
        /// The database table used when performing queries
        ///</summary>
        private const string TableName = "[dbo].[DeployTemplates]";

        #endregion

        #region Key Names
        private static readonly string[] _keyNames = new string[]
            {
                "deploytID"
            };
        #endregion
        #region Column Names
        private static readonly string[] _columnNames = new string[]
            {
                "deploytName",
                "deploytDescription",
                "deploytShutdownSQL",
                "deploytShutdownIIS",
                "deploytRemoveTempFiles",
                "deploytSystem",
                "deploytCreatorName",
                "deploytShowDialog",
                "deploytDialogTitle",
                "deploytDialogDescription",
                "deploytShutdownExchange",
                "deploytRebootBeforeWhen",
                "deploytRebootBeforeSafeOptions",
                "deploytRebootBeforeLatestTime",
                "deploytRebootBeforeInitialMinutes",
                "deploytRebootBeforeExtendMinutes",
                "deploytRebootBeforeMaxMinutes",
                "deploytRebootBeforeDlgSeconds",
                "deploytRebootAfterWhen",
                "deploytRebootAfterSafeOptions",
                "deploytRebootAfterEarliestTime",
                "deploytRebootAfterLatestTime",
                "deploytRebootAfterInitialMinutes",
                "deploytRebootAfterExtendMinutes",
                "deploytRebootAfterMaxMinutes",
                "deploytRebootAfterDlgSeconds",
                "deploytPPTMessages",
                "deploytUseRelayServers",
                "deploytUseDefaultRS",
                "deploytDefaultRelayID",
                "deploytUseVendorSite",
                "deploytRelayErrorRetry",
                "deploytRSStaggerStarts",
                "deploytRSSStartupMinutes",
                "deploytTimeTillEmailNotify",
                "partId",
                "targetPowerState",
                "takePreDeploymentSnapshot",
                "takePostDeploymentSnapshot",
                "maxSnapshotCount",
                "oldestSnapshotInDays",
                "version",
                "useDistributionServerByIPRange",
                "path"
            };
        #endregion

        #region Commands

        ///<summary>
        /// Object constructor
        ///</summary>
        internal DeployTemplatesPersistManager(Connection connection) : base(connection)
        {
        }

        #region Insert

        ///<summary>
        /// InsertObject
        ///</summary>
        internal void InsertObject(DeployTemplatesAccessor accessor)
        {
            if (accessor == null) throw new ArgumentNullException("accessor");

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                this.ExecuteNonQuery(cmd, true);
                
                accessor._data.DeploytID = ((Int32?)cmd.Parameters["@pdeploytID"].Value);
                accessor._data.Version = (Byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }

        private const string InsertObjectQuery = "DECLARE @t TABLE(ver [binary](8)); INSERT INTO [dbo].[DeployTemplates] ( [deploytName], [deploytDescription], [deploytShutdownSQL], [deploytShutdownIIS], [deploytRemoveTempFiles], [deploytSystem], [deploytCreatorName], [deploytShowDialog], [deploytDialogTitle], [deploytDialogDescription], [deploytShutdownExchange], [deploytRebootBeforeWhen], [deploytRebootBeforeSafeOptions], [deploytRebootBeforeLatestTime], [deploytRebootBeforeInitialMinutes], [deploytRebootBeforeExtendMinutes], [deploytRebootBeforeMaxMinutes], [deploytRebootBeforeDlgSeconds], [deploytRebootAfterWhen], [deploytRebootAfterSafeOptions], [deploytRebootAfterEarliestTime], [deploytRebootAfterLatestTime], [deploytRebootAfterInitialMinutes], [deploytRebootAfterExtendMinutes], [deploytRebootAfterMaxMinutes], [deploytRebootAfterDlgSeconds], [deploytPPTMessages], [deploytUseRelayServers], [deploytUseDefaultRS], [deploytDefaultRelayID], [deploytUseVendorSite], [deploytRelayErrorRetry], [deploytRSStaggerStarts], [deploytRSSStartupMinutes], [deploytTimeTillEmailNotify], [partId], [targetPowerState], [takePreDeploymentSnapshot], [takePostDeploymentSnapshot], [maxSnapshotCount], [oldestSnapshotInDays], [useDistributionServerByIPRange], [path] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @pdeploytName, @pdeploytDescription, @pdeploytShutdownSQL, @pdeploytShutdownIIS, @pdeploytRemoveTempFiles, @pdeploytSystem, @pdeploytCreatorName, @pdeploytShowDialog, @pdeploytDialogTitle, @pdeploytDialogDescription, @pdeploytShutdownExchange, @pdeploytRebootBeforeWhen, @pdeploytRebootBeforeSafeOptions, @pdeploytRebootBeforeLatestTime, @pdeploytRebootBeforeInitialMinutes, @pdeploytRebootBeforeExtendMinutes, @pdeploytRebootBeforeMaxMinutes, @pdeploytRebootBeforeDlgSeconds, @pdeploytRebootAfterWhen, @pdeploytRebootAfterSafeOptions, @pdeploytRebootAfterEarliestTime, @pdeploytRebootAfterLatestTime, @pdeploytRebootAfterInitialMinutes, @pdeploytRebootAfterExtendMinutes, @pdeploytRebootAfterMaxMinutes, @pdeploytRebootAfterDlgSeconds, @pdeploytPPTMessages, @pdeploytUseRelayServers, @pdeploytUseDefaultRS, @pdeploytDefaultRelayID, @pdeploytUseVendorSite, @pdeploytRelayErrorRetry, @pdeploytRSStaggerStarts, @pdeploytRSSStartupMinutes, @pdeploytTimeTillEmailNotify, @ppartId, @ptargetPowerState, @ptakePreDeploymentSnapshot, @ptakePostDeploymentSnapshot, @pmaxSnapshotCount, @poldestSnapshotInDays, @puseDistributionServerByIPRange, @ppath ); SELECT @pversion = ver FROM @t; SELECT @pdeploytID = SCOPE_IDENTITY();";

        private static SqlCommand CreateInsertObjectCommand(DeployTemplatesAccessor accessor)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pdeploytID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pdeploytName", SqlDbType.NVarChar, 255).Value = accessor._data.DeploytName;
                cmd.Parameters.Add("@pdeploytDescription", SqlDbType.NVarChar, 255).Value = (Object)((Object)accessor._data.DeploytDescription) ?? (DBNull.Value);
                cmd.Parameters.Add("@pdeploytShutdownSQL", SqlDbType.Bit).Value = accessor._data.DeploytShutdownSQL;
                cmd.Parameters.Add("@pdeploytShutdownIIS", SqlDbType.Bit).Value = accessor._data.DeploytShutdownIIS;
                cmd.Parameters.Add("@pdeploytRemoveTempFiles", SqlDbType.Bit).Value = accessor._data.DeploytRemoveTempFiles;
                cmd.Parameters.Add("@pdeploytSystem", SqlDbType.Bit).Value = accessor._data.DeploytSystem;
                cmd.Parameters.Add("@pdeploytCreatorName", SqlDbType.NVarChar, 256).Value = (Object)((Object)accessor._data.DeploytCreatorName) ?? (DBNull.Value);
                cmd.Parameters.Add("@pdeploytShowDialog", SqlDbType.Bit).Value = accessor._data.DeploytShowDialog;
                cmd.Parameters.Add("@pdeploytDialogTitle", SqlDbType.NVarChar, 20).Value = (Object)((Object)accessor._data.DeploytDialogTitle) ?? (DBNull.Value);
                cmd.Parameters.Add("@pdeploytDialogDescription", SqlDbType.NVarChar, 100).Value = (Object)((Object)accessor._data.DeploytDialogDescription) ?? (DBNull.Value);
                cmd.Parameters.Add("@pdeploytShutdownExchange", SqlDbType.Bit).Value = accessor._data.DeploytShutdownExchange;
                cmd.Parameters.Add("@pdeploytRebootBeforeWhen", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeWhen ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootBeforeSafeOptions", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeSafeOptions ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootBeforeLatestTime", SqlDbType.DateTime).Value = (object)accessor._data.DeploytRebootBeforeLatestTime ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootBeforeInitialMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeInitialMinutes ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootBeforeExtendMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeExtendMinutes ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootBeforeMaxMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeMaxMinutes ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootBeforeDlgSeconds", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeDlgSeconds ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootAfterWhen", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterWhen ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootAfterSafeOptions", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterSafeOptions ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootAfterEarliestTime", SqlDbType.DateTime).Value = (object)accessor._data.DeploytRebootAfterEarliestTime ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootAfterLatestTime", SqlDbType.DateTime).Value = (object)accessor._data.DeploytRebootAfterLatestTime ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootAfterInitialMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterInitialMinutes ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootAfterExtendMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterExtendMinutes ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootAfterMaxMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterMaxMinutes ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRebootAfterDlgSeconds", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterDlgSeconds ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytPPTMessages", SqlDbType.Bit).Value = accessor._data.DeploytPPTMessages;
                cmd.Parameters.Add("@pdeploytUseRelayServers", SqlDbType.Bit).Value = accessor._data.DeploytUseRelayServers;
                cmd.Parameters.Add("@pdeploytUseDefaultRS", SqlDbType.Bit).Value = accessor._data.DeploytUseDefaultRS;
                cmd.Parameters.Add("@pdeploytDefaultRelayID", SqlDbType.Int).Value = (object)accessor._data.DeploytDefaultRelayID ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytUseVendorSite", SqlDbType.Bit).Value = accessor._data.DeploytUseVendorSite;
                cmd.Parameters.Add("@pdeploytRelayErrorRetry", SqlDbType.Int).Value = (object)accessor._data.DeploytRelayErrorRetry ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytRSStaggerStarts", SqlDbType.Bit).Value = accessor._data.DeploytRSStaggerStarts;
                cmd.Parameters.Add("@pdeploytRSSStartupMinutes", SqlDbType.Int).Value = (object)accessor._data.DeploytRSSStartupMinutes ?? DBNull.Value;
                cmd.Parameters.Add("@pdeploytTimeTillEmailNotify", SqlDbType.Int).Value = (object)accessor._data.DeploytTimeTillEmailNotify ?? DBNull.Value;
                cmd.Parameters.Add("@ppartId", SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;
                cmd.Parameters.Add("@ptargetPowerState", SqlDbType.SmallInt).Value = accessor._data.TargetPowerState;
                cmd.Parameters.Add("@ptakePreDeploymentSnapshot", SqlDbType.Bit).Value = accessor._data.TakePreDeploymentSnapshot;
                cmd.Parameters.Add("@ptakePostDeploymentSnapshot", SqlDbType.Bit).Value = accessor._data.TakePostDeploymentSnapshot;
                cmd.Parameters.Add("@pmaxSnapshotCount", SqlDbType.TinyInt).Value = (object)accessor._data.MaxSnapshotCount ?? DBNull.Value;
                cmd.Parameters.Add("@poldestSnapshotInDays", SqlDbType.TinyInt).Value = (object)accessor._data.OldestSnapshotInDays ?? DBNull.Value;
                cmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@puseDistributionServerByIPRange", SqlDbType.Bit).Value = accessor._data.UseDistributionServerByIPRange;
                cmd.Parameters.Add("@ppath", SqlDbType.NVarChar, 500).Value = (Object)((Object)accessor._data.Path) ?? (DBNull.Value);

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();

                throw;
            }
        }

        #endregion
        #region Update

        ///<summary>
        /// UpdateObject
        ///</summary>
        internal void UpdateObject(DeployTemplatesKey key, DeployTemplatesAccessor accessor)
        {
            if (key == null) throw new ArgumentNullException("key");
            if (accessor == null) throw new ArgumentNullException("accessor");

            using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
            {
                this.ExecuteNonQuery(cmd, true);
                
                accessor._data.Version = (Byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }

        private static SqlCommand CreateUpdateObjectCommand(DeployTemplatesKey key, DeployTemplatesAccessor accessor)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 42));
                cmd.CommandType = CommandType.Text;

                if (accessor.IsDeploytNameModified())
                    cmd.Parameters.Add("@pdeploytName", SqlDbType.NVarChar, 255).Value = accessor._data.DeploytName;
                if (accessor.IsDeploytDescriptionModified())
                    cmd.Parameters.Add("@pdeploytDescription", SqlDbType.NVarChar, 255).Value = (Object)((Object)accessor._data.DeploytDescription) ?? (DBNull.Value);
                if (accessor.IsDeploytShutdownSQLModified())
                    cmd.Parameters.Add("@pdeploytShutdownSQL", SqlDbType.Bit).Value = accessor._data.DeploytShutdownSQL;
                if (accessor.IsDeploytShutdownIISModified())
                    cmd.Parameters.Add("@pdeploytShutdownIIS", SqlDbType.Bit).Value = accessor._data.DeploytShutdownIIS;
                if (accessor.IsDeploytRemoveTempFilesModified())
                    cmd.Parameters.Add("@pdeploytRemoveTempFiles", SqlDbType.Bit).Value = accessor._data.DeploytRemoveTempFiles;
                if (accessor.IsDeploytSystemModified())
                    cmd.Parameters.Add("@pdeploytSystem", SqlDbType.Bit).Value = accessor._data.DeploytSystem;
                if (accessor.IsDeploytCreatorNameModified())
                    cmd.Parameters.Add("@pdeploytCreatorName", SqlDbType.NVarChar, 256).Value = (Object)((Object)accessor._data.DeploytCreatorName) ?? (DBNull.Value);
                if (accessor.IsDeploytShowDialogModified())
                    cmd.Parameters.Add("@pdeploytShowDialog", SqlDbType.Bit).Value = accessor._data.DeploytShowDialog;
                if (accessor.IsDeploytDialogTitleModified())
                    cmd.Parameters.Add("@pdeploytDialogTitle", SqlDbType.NVarChar, 20).Value = (Object)((Object)accessor._data.DeploytDialogTitle) ?? (DBNull.Value);
                if (accessor.IsDeploytDialogDescriptionModified())
                    cmd.Parameters.Add("@pdeploytDialogDescription", SqlDbType.NVarChar, 100).Value = (Object)((Object)accessor._data.DeploytDialogDescription) ?? (DBNull.Value);
                if (accessor.IsDeploytShutdownExchangeModified())
                    cmd.Parameters.Add("@pdeploytShutdownExchange", SqlDbType.Bit).Value = accessor._data.DeploytShutdownExchange;
                if (accessor.IsDeploytRebootBeforeWhenModified())
                    cmd.Parameters.Add("@pdeploytRebootBeforeWhen", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeWhen ?? DBNull.Value;
                if (accessor.IsDeploytRebootBeforeSafeOptionsModified())
                    cmd.Parameters.Add("@pdeploytRebootBeforeSafeOptions", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeSafeOptions ?? DBNull.Value;
                if (accessor.IsDeploytRebootBeforeLatestTimeModified())
                    cmd.Parameters.Add("@pdeploytRebootBeforeLatestTime", SqlDbType.DateTime).Value = (object)accessor._data.DeploytRebootBeforeLatestTime ?? DBNull.Value;
                if (accessor.IsDeploytRebootBeforeInitialMinutesModified())
                    cmd.Parameters.Add("@pdeploytRebootBeforeInitialMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeInitialMinutes ?? DBNull.Value;
                if (accessor.IsDeploytRebootBeforeExtendMinutesModified())
                    cmd.Parameters.Add("@pdeploytRebootBeforeExtendMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeExtendMinutes ?? DBNull.Value;
                if (accessor.IsDeploytRebootBeforeMaxMinutesModified())
                    cmd.Parameters.Add("@pdeploytRebootBeforeMaxMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeMaxMinutes ?? DBNull.Value;
                if (accessor.IsDeploytRebootBeforeDlgSecondsModified())
                    cmd.Parameters.Add("@pdeploytRebootBeforeDlgSeconds", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootBeforeDlgSeconds ?? DBNull.Value;
                if (accessor.IsDeploytRebootAfterWhenModified())
                    cmd.Parameters.Add("@pdeploytRebootAfterWhen", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterWhen ?? DBNull.Value;
                if (accessor.IsDeploytRebootAfterSafeOptionsModified())
                    cmd.Parameters.Add("@pdeploytRebootAfterSafeOptions", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterSafeOptions ?? DBNull.Value;
                if (accessor.IsDeploytRebootAfterEarliestTimeModified())
                    cmd.Parameters.Add("@pdeploytRebootAfterEarliestTime", SqlDbType.DateTime).Value = (object)accessor._data.DeploytRebootAfterEarliestTime ?? DBNull.Value;
                if (accessor.IsDeploytRebootAfterLatestTimeModified())
                    cmd.Parameters.Add("@pdeploytRebootAfterLatestTime", SqlDbType.DateTime).Value = (object)accessor._data.DeploytRebootAfterLatestTime ?? DBNull.Value;
                if (accessor.IsDeploytRebootAfterInitialMinutesModified())
                    cmd.Parameters.Add("@pdeploytRebootAfterInitialMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterInitialMinutes ?? DBNull.Value;
                if (accessor.IsDeploytRebootAfterExtendMinutesModified())
                    cmd.Parameters.Add("@pdeploytRebootAfterExtendMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterExtendMinutes ?? DBNull.Value;
                if (accessor.IsDeploytRebootAfterMaxMinutesModified())
                    cmd.Parameters.Add("@pdeploytRebootAfterMaxMinutes", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterMaxMinutes ?? DBNull.Value;
                if (accessor.IsDeploytRebootAfterDlgSecondsModified())
                    cmd.Parameters.Add("@pdeploytRebootAfterDlgSeconds", SqlDbType.SmallInt).Value = (object)accessor._data.DeploytRebootAfterDlgSeconds ?? DBNull.Value;
                if (accessor.IsDeploytPPTMessagesModified())
                    cmd.Parameters.Add("@pdeploytPPTMessages", SqlDbType.Bit).Value = accessor._data.DeploytPPTMessages;
                if (accessor.IsDeploytUseRelayServersModified())
                    cmd.Parameters.Add("@pdeploytUseRelayServers", SqlDbType.Bit).Value = accessor._data.DeploytUseRelayServers;
                if (accessor.IsDeploytUseDefaultRSModified())
                    cmd.Parameters.Add("@pdeploytUseDefaultRS", SqlDbType.Bit).Value = accessor._data.DeploytUseDefaultRS;
                if (accessor.IsDeploytDefaultRelayIDModified())
                    cmd.Parameters.Add("@pdeploytDefaultRelayID", SqlDbType.Int).Value = (object)accessor._data.DeploytDefaultRelayID ?? DBNull.Value;
                if (accessor.IsDeploytUseVendorSiteModified())
                    cmd.Parameters.Add("@pdeploytUseVendorSite", SqlDbType.Bit).Value = accessor._data.DeploytUseVendorSite;
                if (accessor.IsDeploytRelayErrorRetryModified())
                    cmd.Parameters.Add("@pdeploytRelayErrorRetry", SqlDbType.Int).Value = (object)accessor._data.DeploytRelayErrorRetry ?? DBNull.Value;
                if (accessor.IsDeploytRSStaggerStartsModified())
                    cmd.Parameters.Add("@pdeploytRSStaggerStarts", SqlDbType.Bit).Value = accessor._data.DeploytRSStaggerStarts;
                if (accessor.IsDeploytRSSStartupMinutesModified())
                    cmd.Parameters.Add("@pdeploytRSSStartupMinutes", SqlDbType.Int).Value = (object)accessor._data.DeploytRSSStartupMinutes ?? DBNull.Value;
                if (accessor.IsDeploytTimeTillEmailNotifyModified())
                    cmd.Parameters.Add("@pdeploytTimeTillEmailNotify", SqlDbType.Int).Value = (object)accessor._data.DeploytTimeTillEmailNotify ?? DBNull.Value;
                if (accessor.IsPartIdModified())
                    cmd.Parameters.Add("@ppartId", SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;
                if (accessor.IsTargetPowerStateModified())
                    cmd.Parameters.Add("@ptargetPowerState", SqlDbType.SmallInt).Value = accessor._data.TargetPowerState;
                if (accessor.IsTakePreDeploymentSnapshotModified())
                    cmd.Parameters.Add("@ptakePreDeploymentSnapshot", SqlDbType.Bit).Value = accessor._data.TakePreDeploymentSnapshot;
                if (accessor.IsTakePostDeploymentSnapshotModified())
                    cmd.Parameters.Add("@ptakePostDeploymentSnapshot", SqlDbType.Bit).Value = accessor._data.TakePostDeploymentSnapshot;
                if (accessor.IsMaxSnapshotCountModified())
                    cmd.Parameters.Add("@pmaxSnapshotCount", SqlDbType.TinyInt).Value = (object)accessor._data.MaxSnapshotCount ?? DBNull.Value;
                if (accessor.IsOldestSnapshotInDaysModified())
                    cmd.Parameters.Add("@poldestSnapshotInDays", SqlDbType.TinyInt).Value = (object)accessor._data.OldestSnapshotInDays ?? DBNull.Value;
                if (accessor.IsUseDistributionServerByIPRangeModified())
                    cmd.Parameters.Add("@puseDistributionServerByIPRange", SqlDbType.Bit).Value = accessor._data.UseDistributionServerByIPRange;
                if (accessor.IsPathModified())
                    cmd.Parameters.Add("@ppath", SqlDbType.NVarChar, 500).Value = (Object)((Object)accessor._data.Path) ?? (DBNull.Value);

                cmd.Parameters.Add("@pdeploytID", SqlDbType.Int).Value = key.DeploytID;
                cmd.Parameters.Add(new SqlParameter("@pversion", SqlDbType.Timestamp) { Direction = ParameterDirection.InputOutput }).Value = accessor._data.Version;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();

                throw;
            }
        }

        #endregion
        #region Delete

        ///<summary>
        /// DeleteByPartIdAsync
        ///</summary>
        internal async Task<Tuple<Boolean, Boolean, Boolean>> DeleteByPartIdAsync(Guid partId, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateDeleteByPartIdCommand(partId))
            {
                await this.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                
                Boolean pTemplateExists = (Boolean)cmd.Parameters["@pTemplateExists"].Value;
                Boolean pIsInUse = (Boolean)cmd.Parameters["@pIsInUse"].Value;
                Boolean pIsReadOnly = (Boolean)cmd.Parameters["@pIsReadOnly"].Value;

                return Tuple.Create(pTemplateExists, pIsInUse, pIsReadOnly);
            }
        }

        #endregion
        #region Delete Queries

        private const string DeleteByPartIdQuery = "[dbo].[DeployTemplate_DeleteByPartId]";

        private static SqlCommand CreateDeleteByPartIdCommand(Guid partId)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(DeleteByPartIdQuery);
                cmd.CommandType = CommandType.StoredProcedure;               
                cmd.Parameters.Add("@pPartId", SqlDbType.UniqueIdentifier).Value = partId;
                cmd.Parameters.Add("@pTemplateExists", SqlDbType.Bit).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pIsInUse", SqlDbType.Bit).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pIsReadOnly", SqlDbType.Bit).Direction = ParameterDirection.Output; 

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();

                throw;
            }
        }

        #endregion
        #region Select By Queries

        private const string SelectByPartIdsQuery = "DECLARE @ids [dbo].[IdSelection]; INSERT INTO @ids SELECT [deploytID] FROM [dbo].[DeployTemplates] INNER JOIN @ppartIds AS toSelect ON [partId] = toSelect.[Uid] EXEC [dbo].[DeployTemplate_SelectDetailsByIds] @ids;";

        private static SqlCommand CreateSelectByPartIdsCommand(UidCollection partIds)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByPartIdsQuery);
                cmd.CommandType = CommandType.Text;               
                cmd.Parameters.Add(new SqlParameter("@ppartIds", SqlDbType.Structured) { TypeName = "[dbo].[UidSelection]" }).Value = partIds;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();

                throw;
            }
        }

        /// <summary>
        ///  SelectByPartIdsAsync
        /// </summary>
        /// <param name="partIds">Input Parameter</param>
        /// <param name="cancellationToken">The cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>This method creates a new instance of the corresponding accessor class for every record returned, populates it with data, then adds it to the collection which is returned.</returns>
        internal async Task<Tuple<IList<DeployTemplatesAccessor>, IList<CustomActionAccessor>, IList<LinkEmailRecDeploymentTemplatesAccessor>>> SelectByPartIdsAsync(UidCollection partIds, CancellationToken cancellationToken)
        {
            if (partIds == null) throw new ArgumentNullException("partIds");

            using (SqlCommand cmd = CreateSelectByPartIdsCommand(partIds))
            {
                return await this.PopulateMultipleResultListAsync<DeployTemplatesAccessor, CustomActionAccessor, LinkEmailRecDeploymentTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///  SelectDeploymentTemplateAsync
        /// </summary>
        /// <param name="deploytIds">Input Parameter</param>
        /// <param name="cancellationToken">The cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>This method creates a new instance of the corresponding accessor class for every record returned, populates it with data, then adds it to the collection which is returned.</returns>
        internal async Task<Tuple<IList<DeployTemplatesAccessor>, IList<CustomActionAccessor>, IList<LinkEmailRecDeploymentTemplatesAccessor>>> SelectDeploymentTemplateAsync(IdCollection deploytIds, CancellationToken cancellationToken)
        {
            if (deploytIds == null) throw new ArgumentNullException("deploytIds");

            using (SqlCommand cmd = CreateSelectDeploymentTemplateCommand(deploytIds))
            {
                return await this.PopulateMultipleResultListAsync<DeployTemplatesAccessor, CustomActionAccessor, LinkEmailRecDeploymentTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///  SelectDeploymentTemplateByNameAsync
        /// </summary>
        /// <param name="name">Input Parameter.</param>
        /// <param name="cancellationToken">The cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>This method creates a new instance of the corresponding accessor class for every record returned, populates it with data, then adds it to the collection which is returned.</returns>
        internal async Task<Tuple<IList<DeployTemplatesAccessor>, IList<CustomActionAccessor>, IList<LinkEmailRecDeploymentTemplatesAccessor>>> SelectDeploymentTemplateByNameAsync(String name, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(name, "name", 255);

            using (SqlCommand cmd = CreateSelectDeploymentTemplateByNameCommand(name))
            {
                return await this.PopulateMultipleResultListAsync<DeployTemplatesAccessor, CustomActionAccessor, LinkEmailRecDeploymentTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///  SelectDeploymentTemplateBypdIDAsync
        /// </summary>
        /// <param name="pdID">Input Parameter.</param>
        /// <param name="cancellationToken">The cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>This method creates a new instance of the corresponding accessor class for every record returned, populates it with data, then adds it to the collection which is returned.</returns>
        internal async Task<Tuple<IList<DeployTemplatesAccessor>, IList<CustomActionAccessor>, IList<LinkEmailRecDeploymentTemplatesAccessor>>> SelectDeploymentTemplateBypdIDAsync(Int32 pdID, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectDeploymentTemplateBypdIDCommand(pdID))
            {
                return await this.PopulateMultipleResultListAsync<DeployTemplatesAccessor, CustomActionAccessor, LinkEmailRecDeploymentTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///  SelectByCreatorPathTempIndexAndCountAsync
        /// </summary>
        /// <param name="count">Input Parameter.</param>
        /// <param name="startIndex">Input Parameter.</param>
        /// <param name="creatorName">Input Parameter.</param>
        /// <param name="name">Input Parameter.</param>
        /// <param name="path">Input Parameter.</param>
        /// <param name="temp">Input Parameter.</param>
        /// <param name="cancellationToken">The cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>This method creates a new instance of the corresponding accessor class for every record returned, populates it with data, then adds it to the collection which is returned.</returns>
        internal async Task<Tuple<IList<DeployTemplatesAccessor>, IList<CustomActionAccessor>, IList<LinkEmailRecDeploymentTemplatesAccessor>>> SelectByCreatorPathTempIndexAndCountAsync(Int32 count, Int32? startIndex, String creatorName, String name, String path, Boolean? temp, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(creatorName, "creatorName", 256);
            Validation.ValidateNullableParameter(name, "name", 255);
            Validation.ValidateNullableParameter(path, "path", 500);

            using (SqlCommand cmd = CreateSelectByCreatorPathTempIndexAndCountCommand(count, startIndex, creatorName, name, path, temp))
            {
                return await this.PopulateMultipleResultListAsync<DeployTemplatesAccessor, CustomActionAccessor, LinkEmailRecDeploymentTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///  SelectByPartIdAsync
        /// </summary>
        /// <param name="partId">Input Parameter.</param>
        /// <param name="cancellationToken">The cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>This method creates a new instance of the corresponding accessor class for every record returned, populates it with data, then adds it to the collection which is returned.</returns>
        internal async Task<Tuple<IList<DeployTemplatesAccessor>, IList<CustomActionAccessor>, IList<LinkEmailRecDeploymentTemplatesAccessor>>> SelectByPartIdAsync(Guid partId, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByPartIdCommand(partId))
            {
                return await this.PopulateMultipleResultListAsync<DeployTemplatesAccessor, CustomActionAccessor, LinkEmailRecDeploymentTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private const string SelectDeploymentTemplateQuery = "EXEC [dbo].[DeployTemplate_SelectDetailsByIds] @pdeploytIds;";

        private static SqlCommand CreateSelectDeploymentTemplateCommand(IdCollection deploytIds)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectDeploymentTemplateQuery);
                cmd.CommandType = CommandType.Text;               
                cmd.Parameters.Add(new SqlParameter("@pdeploytIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = deploytIds;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();

                throw;
            }
        }

        private const string SelectDeploymentTemplateByNameQuery = "DECLARE @ids [dbo].[IdSelection]; INSERT INTO @ids SELECT [deploytID] FROM [dbo].[DeployTemplates] WHERE @pName = [deploytName]; EXEC [dbo].[DeployTemplate_SelectDetailsByIds] @ids;";

        private static SqlCommand CreateSelectDeploymentTemplateByNameCommand(String name)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectDeploymentTemplateByNameQuery);
                cmd.CommandType = CommandType.Text;               
                cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = name;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();

                throw;
            }
        }

        private const string SelectDeploymentTemplateBypdIDQuery = "DECLARE @ids [dbo].[IdSelection]; INSERT INTO @ids SELECT [deploytID] FROM [dbo].[DeployTemplates] AS deployTemplate INNER JOIN [dbo].[PatchDeployments] AS patchDeployment ON deployTemplate.[deploytID] = patchDeployment.[pdDeployTemplateID] WHERE patchDeployment.[pdID] = @ppdID EXEC [dbo].[DeployTemplate_SelectDetailsByIds] @ids;";

        private static SqlCommand CreateSelectDeploymentTemplateBypdIDCommand(Int32 pdID)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectDeploymentTemplateBypdIDQuery);
                cmd.CommandType = CommandType.Text;               
                cmd.Parameters.Add("@ppdID", SqlDbType.Int).Value = pdID;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();

                throw;
            }
        }

        private const string SelectByCreatorPathTempIndexAndCountQuery = "Set @pStartIndex = ISNULL(@pStartIndex, 0); DECLARE @templateIds [dbo].[IdSelection]; INSERT INTO @templateIds SELECT TOP (@pCount) [deploytID] FROM [dbo].[DeployTemplates] WHERE [deploytID] >= @pStartIndex AND ( @pName IS NULL OR [deploytName] = @pName ) AND ( @pPath IS NULL OR ( [path] IS NOT NULL AND ISNULL([path], N'') = @pPath ) ) AND ( [deploytSystem] = 1 OR ( @pCreatorName IS NULL OR ( [deploytCreatorName] = @pCreatorName ) ) ) ORDER BY [deploytID] ASC; EXEC [dbo].[DeployTemplate_SelectDetailsByIds] @templateIds;";

        private static SqlCommand CreateSelectByCreatorPathTempIndexAndCountCommand(Int32 count, Int32? startIndex, String creatorName, String name, String path, Boolean? temp)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByCreatorPathTempIndexAndCountQuery);
                cmd.CommandType = CommandType.Text;               
                cmd.Parameters.Add("@pCount", SqlDbType.Int).Value = count;
                cmd.Parameters.Add("@pStartIndex", SqlDbType.Int).Value = (Object)startIndex ?? (DBNull.Value);
                cmd.Parameters.Add("@pCreatorName", SqlDbType.NVarChar, 256).Value = (Object)creatorName ?? (DBNull.Value);
                cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = (Object)name ?? (DBNull.Value);
                cmd.Parameters.Add("@pPath", SqlDbType.NVarChar, 500).Value = (Object)path ?? (DBNull.Value);
                cmd.Parameters.Add("@pTemp", SqlDbType.Bit).Value = (Object)temp ?? (DBNull.Value);

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();

                throw;
            }
        }

        private const string SelectByPartIdQuery = "DECLARE @ids [dbo].[IdSelection]; INSERT INTO @ids SELECT [deploytID] FROM [dbo].[DeployTemplates] WHERE @pPartId = [partId]; EXEC [dbo].[DeployTemplate_SelectDetailsByIds] @ids;";

        private static SqlCommand CreateSelectByPartIdCommand(Guid partId)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByPartIdQuery);
                cmd.CommandType = CommandType.Text;               
                cmd.Parameters.Add("@pPartId", SqlDbType.UniqueIdentifier).Value = partId;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();

                throw;
            }
        }
        #endregion
        #endregion
    }
}
