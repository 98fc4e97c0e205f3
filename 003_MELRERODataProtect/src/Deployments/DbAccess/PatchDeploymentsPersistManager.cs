using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using IsolationLevel = System.Data.IsolationLevel;


namespace MELRERO.Data.Protect.Deployments.DbAccess
{
	using MELRERO.Data.Protect.Deployments;
	
	/// <summary>
	/// All interactions with the database are handled in this class.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34509.0")]
	internal sealed class PatchDeploymentsPersistManager : PersistManagerBase
	{
		#region Queries
		/// <summary>
		/// The table name.
		/// </summary>
		private const string TableName = "[dbo].[PatchDeployments]";

		private const string SelectObjectQuery = "SELECT [pdID], [pdDateTime], [pdInstallType], [pdInstallDate], [pdStatus], [pdUserName], [pdDeployTemplateID], [pdName], [pdShutdownSQL], [pdShutdownIIS], [pdRemoveTempFiles], [pdShowDialog], [pdDialogTitle], [pdDialogDescription], [pdShutdownExchange], [pdRebootBeforeWhen], [pdRebootBeforeSafeOptions], [pdRebootBeforeLatestTime], [pdRebootBeforeInitialMinutes], [pdRebootBeforeExtendMinutes], [pdRebootBeforeMaxMinutes], [pdRebootBeforeDlgSeconds], [pdRebootAfterWhen], [pdRebootAfterSafeOptions], [pdRebootAfterEarliestTime], [pdRebootAfterLatestTime], [pdRebootAfterInitialMinutes], [pdRebootAfterExtendMinutes], [pdRebootAfterMaxMinutes], [pdRebootAfterDlgSeconds], [pdPPTMessages], [pdReportsEmailed], [pdConsoleID], [id], [isUninstall], [stageType], [stageDate], [sourceType], [deployTemplateName] FROM [dbo].[PatchDeployments] WHERE [pdID] = @ppdID";

		private const string InsertObjectQuery = "INSERT INTO [dbo].[PatchDeployments] ( [pdDateTime], [pdInstallType], [pdInstallDate], [pdStatus], [pdUserName], [pdDeployTemplateID], [pdName], [pdShutdownSQL], [pdShutdownIIS], [pdRemoveTempFiles], [pdShowDialog], [pdDialogTitle], [pdDialogDescription], [pdShutdownExchange], [pdRebootBeforeWhen], [pdRebootBeforeSafeOptions], [pdRebootBeforeLatestTime], [pdRebootBeforeInitialMinutes], [pdRebootBeforeExtendMinutes], [pdRebootBeforeMaxMinutes], [pdRebootBeforeDlgSeconds], [pdRebootAfterWhen], [pdRebootAfterSafeOptions], [pdRebootAfterEarliestTime], [pdRebootAfterLatestTime], [pdRebootAfterInitialMinutes], [pdRebootAfterExtendMinutes], [pdRebootAfterMaxMinutes], [pdRebootAfterDlgSeconds], [pdPPTMessages], [pdReportsEmailed], [pdConsoleID], [id], [isUninstall], [stageType], [stageDate], [sourceType], [deployTemplateName] ) VALUES ( @ppdDateTime, @ppdInstallType, @ppdInstallDate, @ppdStatus, @ppdUserName, @ppdDeployTemplateID, @ppdName, @ppdShutdownSQL, @ppdShutdownIIS, @ppdRemoveTempFiles, @ppdShowDialog, @ppdDialogTitle, @ppdDialogDescription, @ppdShutdownExchange, @ppdRebootBeforeWhen, @ppdRebootBeforeSafeOptions, @ppdRebootBeforeLatestTime, @ppdRebootBeforeInitialMinutes, @ppdRebootBeforeExtendMinutes, @ppdRebootBeforeMaxMinutes, @ppdRebootBeforeDlgSeconds, @ppdRebootAfterWhen, @ppdRebootAfterSafeOptions, @ppdRebootAfterEarliestTime, @ppdRebootAfterLatestTime, @ppdRebootAfterInitialMinutes, @ppdRebootAfterExtendMinutes, @ppdRebootAfterMaxMinutes, @ppdRebootAfterDlgSeconds, @ppdPPTMessages, @ppdReportsEmailed, @ppdConsoleID, @pid, @pisUninstall, @pstageType, @pstageDate, @psourceType, @pdeployTemplateName ); SELECT @ppdID = SCOPE_IDENTITY();";

		private const string AddStatusQuery = "UPDATE [dbo].[PatchDeployments] SET [pdStatus] = CONVERT(NVARCHAR(MAX), CASE WHEN [pdStatus] IS NULL THEN N'' ELSE [pdStatus] + NCHAR(0x0080) END) + @ppdStatus WHERE [id] = @pid";

		private const string DeletePatchDeploymentAndRelationshipsByIdAndTypeQuery = "[dbo].[PatchDeployment_DeleteByIdAndType]";

		private const string BulkMergeAndSelectQuery = "[dbo].[PatchDeployments_Merge]";

		private const string SelectByIdsQuery = "SELECT pd.[pdID], pd.[pdDateTime], pd.[pdInstallType], pd.[pdInstallDate], pd.[pdStatus], pd.[pdUserName], pd.[pdDeployTemplateID], pd.[pdName], pd.[pdShutdownSQL], pd.[pdShutdownIIS], pd.[pdRemoveTempFiles], pd.[pdShowDialog], pd.[pdDialogTitle], pd.[pdDialogDescription], pd.[pdShutdownExchange], pd.[pdRebootBeforeWhen], pd.[pdRebootBeforeSafeOptions], pd.[pdRebootBeforeLatestTime], pd.[pdRebootBeforeInitialMinutes], pd.[pdRebootBeforeExtendMinutes], pd.[pdRebootBeforeMaxMinutes], pd.[pdRebootBeforeDlgSeconds], pd.[pdRebootAfterWhen], pd.[pdRebootAfterSafeOptions], pd.[pdRebootAfterEarliestTime], pd.[pdRebootAfterLatestTime], pd.[pdRebootAfterInitialMinutes], pd.[pdRebootAfterExtendMinutes], pd.[pdRebootAfterMaxMinutes], pd.[pdRebootAfterDlgSeconds], pd.[pdPPTMessages], pd.[pdReportsEmailed], pd.[pdConsoleID], pd.[id], pd.[isUninstall], pd.[stageType], pd.[stageDate], pd.[sourceType], pd.[deployTemplateName] FROM [dbo].[PatchDeployments] AS pd INNER JOIN @pids AS selection ON selection.[Uid] = pd.[id];";

		private const string SelectFinishedDeploymentIdsAndUpdateEmailQuery = "[dbo].[PatchDeployments_SelectFinishedDeploymentIdsAndUpdateEmail]";

		private const string SelectByIdQuery = "SELECT [pdID], [pdDateTime], [pdInstallType], [pdInstallDate], [pdStatus], [pdUserName], [pdDeployTemplateID], [pdName], [pdShutdownSQL], [pdShutdownIIS], [pdRemoveTempFiles], [pdShowDialog], [pdDialogTitle], [pdDialogDescription], [pdShutdownExchange], [pdRebootBeforeWhen], [pdRebootBeforeSafeOptions], [pdRebootBeforeLatestTime], [pdRebootBeforeInitialMinutes], [pdRebootBeforeExtendMinutes], [pdRebootBeforeMaxMinutes], [pdRebootBeforeDlgSeconds], [pdRebootAfterWhen], [pdRebootAfterSafeOptions], [pdRebootAfterEarliestTime], [pdRebootAfterLatestTime], [pdRebootAfterInitialMinutes], [pdRebootAfterExtendMinutes], [pdRebootAfterMaxMinutes], [pdRebootAfterDlgSeconds], [pdPPTMessages], [pdReportsEmailed], [pdConsoleID], [id], [isUninstall], [stageType], [stageDate], [sourceType], [deployTemplateName] FROM [dbo].[PatchDeployments] WHERE [id] = @pid";

		#endregion
		#region Ctor and Contracts
		/// <summary>
		/// Ctor.
		/// </summary>
		/// <param name="connection">The DBAL connection object.</param>
		internal PatchDeploymentsPersistManager(Connection connection)
			: base(connection)
		{

		}

		#endregion
		#region Entry actions
		/// <summary>
		/// Calls <see cref="CreateSelectObjectCommand(PatchDeploymentsKey)" />, and populates and returns a
		/// <see cref="PatchDeploymentsAccessor" />.
		/// </summary>
		/// <param name="key">The object primary key.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A <see cref="Task{PatchDeploymentsAccessor}" />.</returns>
		internal async Task<PatchDeploymentsAccessor> SelectObjectAsync(PatchDeploymentsKey key, CancellationToken cancellationToken)
		{
			if (key == null) throw new ArgumentNullException("key");
			using (var cmd = CreateSelectObjectCommand(key))
			{
				return await PopulateObjectAsync<PatchDeploymentsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		/// <summary>
		/// Prepares and calls <see cref="CreateInsertObjectCommand(PatchDeploymentsAccessor)" />, and
		/// executes the command.
		/// </summary>
		/// <param name="accessor">The object accessor.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>The specified <see cref="PatchDeploymentsAccessor" />, populated with the identity property value returned by the database.</returns>
		internal async Task<PatchDeploymentsAccessor> InsertObjectAsync(PatchDeploymentsAccessor accessor, CancellationToken cancellationToken)
		{
			if (accessor == null) throw new ArgumentNullException("accessor");
			PrepareInsert(accessor);
			using (var cmd = CreateInsertObjectCommand(accessor))
			{
				await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
				accessor._data.PdID = (Int32?) cmd.Parameters["@ppdID"].Value;
			}
			PostInsertUpdate(accessor);
			return accessor;
		}
		
		/// <summary>
		/// Calls <see cref="CreateUpdateObjectCommand(PatchDeploymentsKey, PatchDeploymentsAccessor)" /> and executes the command.
		/// </summary>
		/// <param name="key">The object primary key.</param>
		/// <param name="accessor">The object to persist.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>The updated <see cref="PatchDeploymentsAccessor" />.</returns>
		internal async Task<PatchDeploymentsAccessor> UpdateObjectAsync(PatchDeploymentsKey key, PatchDeploymentsAccessor accessor, CancellationToken cancellationToken)
		{
			if (key == null) throw new ArgumentNullException("key");
			if (accessor == null) throw new ArgumentNullException("accessor");
			using (var cmd = CreateUpdateObjectCommand(key, accessor))
			{
				await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
			}
			PostInsertUpdate(accessor);
			return accessor;
		}
		#endregion
		#region Commands
		/// <summary>
		/// Creates a Select command for PatchDeployments.
		/// </summary>
		/// <param name="key">The object primary key.</param>
		/// <returns>A <see cref="SqlCommand" />.</returns>
		private static SqlCommand CreateSelectObjectCommand(PatchDeploymentsKey key)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectObjectQuery);
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add("@ppdID", System.Data.SqlDbType.Int).Value = key.PdID;
				return cmd;
			}
			catch(Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		/// <summary>
		/// Creates an Insert command for PatchDeployments.
		/// </summary>
		/// <param name="accessor">The object accessor.</param>
		/// <returns>A <see cref="SqlCommand" />.</returns>
		private static SqlCommand CreateInsertObjectCommand(PatchDeploymentsAccessor accessor)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(InsertObjectQuery);
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add("@ppdID", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
				cmd.Parameters.Add("@ppdDateTime", System.Data.SqlDbType.DateTime).Value = accessor._data.PdDateTime;
				cmd.Parameters.Add("@ppdInstallType", System.Data.SqlDbType.Int).Value = accessor._data.PdInstallType == null ? (object) DBNull.Value : accessor._data.PdInstallType.Value;
				cmd.Parameters.Add("@ppdInstallDate", System.Data.SqlDbType.DateTime).Value = accessor._data.PdInstallDate == null ? (object) DBNull.Value : accessor._data.PdInstallDate.Value;
				cmd.Parameters.Add("@ppdStatus", System.Data.SqlDbType.NVarChar, -1).Value = (object) accessor._data.PdStatus ?? DBNull.Value;
				cmd.Parameters.Add("@ppdUserName", System.Data.SqlDbType.NVarChar, 255).Value = (object) accessor._data.PdUserName ?? DBNull.Value;
				cmd.Parameters.Add("@ppdDeployTemplateID", System.Data.SqlDbType.Int).Value = accessor._data.PdDeployTemplateID == null ? (object) DBNull.Value : accessor._data.PdDeployTemplateID.Value;
				cmd.Parameters.Add("@ppdName", System.Data.SqlDbType.NVarChar, 255).Value = (object) accessor._data.PdName ?? DBNull.Value;
				cmd.Parameters.Add("@ppdShutdownSQL", System.Data.SqlDbType.Bit).Value = accessor._data.PdShutdownSQL;
				cmd.Parameters.Add("@ppdShutdownIIS", System.Data.SqlDbType.Bit).Value = accessor._data.PdShutdownIIS;
				cmd.Parameters.Add("@ppdRemoveTempFiles", System.Data.SqlDbType.Bit).Value = accessor._data.PdRemoveTempFiles;
				cmd.Parameters.Add("@ppdShowDialog", System.Data.SqlDbType.Bit).Value = accessor._data.PdShowDialog;
				cmd.Parameters.Add("@ppdDialogTitle", System.Data.SqlDbType.NVarChar, 20).Value = (object) accessor._data.PdDialogTitle ?? DBNull.Value;
				cmd.Parameters.Add("@ppdDialogDescription", System.Data.SqlDbType.NVarChar, 100).Value = (object) accessor._data.PdDialogDescription ?? DBNull.Value;
				cmd.Parameters.Add("@ppdShutdownExchange", System.Data.SqlDbType.Bit).Value = accessor._data.PdShutdownExchange;
				cmd.Parameters.Add("@ppdRebootBeforeWhen", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeWhen == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeWhen.Value;
				cmd.Parameters.Add("@ppdRebootBeforeSafeOptions", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeSafeOptions == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeSafeOptions.Value;
				cmd.Parameters.Add("@ppdRebootBeforeLatestTime", System.Data.SqlDbType.DateTime).Value = accessor._data.PdRebootBeforeLatestTime == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeLatestTime.Value;
				cmd.Parameters.Add("@ppdRebootBeforeInitialMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeInitialMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeInitialMinutes.Value;
				cmd.Parameters.Add("@ppdRebootBeforeExtendMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeExtendMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeExtendMinutes.Value;
				cmd.Parameters.Add("@ppdRebootBeforeMaxMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeMaxMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeMaxMinutes.Value;
				cmd.Parameters.Add("@ppdRebootBeforeDlgSeconds", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeDlgSeconds == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeDlgSeconds.Value;
				cmd.Parameters.Add("@ppdRebootAfterWhen", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterWhen == null ? (object) DBNull.Value : accessor._data.PdRebootAfterWhen.Value;
				cmd.Parameters.Add("@ppdRebootAfterSafeOptions", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterSafeOptions == null ? (object) DBNull.Value : accessor._data.PdRebootAfterSafeOptions.Value;
				cmd.Parameters.Add("@ppdRebootAfterEarliestTime", System.Data.SqlDbType.DateTime).Value = accessor._data.PdRebootAfterEarliestTime == null ? (object) DBNull.Value : accessor._data.PdRebootAfterEarliestTime.Value;
				cmd.Parameters.Add("@ppdRebootAfterLatestTime", System.Data.SqlDbType.DateTime).Value = accessor._data.PdRebootAfterLatestTime == null ? (object) DBNull.Value : accessor._data.PdRebootAfterLatestTime.Value;
				cmd.Parameters.Add("@ppdRebootAfterInitialMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterInitialMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootAfterInitialMinutes.Value;
				cmd.Parameters.Add("@ppdRebootAfterExtendMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterExtendMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootAfterExtendMinutes.Value;
				cmd.Parameters.Add("@ppdRebootAfterMaxMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterMaxMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootAfterMaxMinutes.Value;
				cmd.Parameters.Add("@ppdRebootAfterDlgSeconds", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterDlgSeconds == null ? (object) DBNull.Value : accessor._data.PdRebootAfterDlgSeconds.Value;
				cmd.Parameters.Add("@ppdPPTMessages", System.Data.SqlDbType.Bit).Value = accessor._data.PdPPTMessages;
				cmd.Parameters.Add("@ppdReportsEmailed", System.Data.SqlDbType.Bit).Value = accessor._data.PdReportsEmailed;
				cmd.Parameters.Add("@ppdConsoleID", System.Data.SqlDbType.Int).Value = accessor._data.PdConsoleID == null ? (object) DBNull.Value : accessor._data.PdConsoleID.Value;
				cmd.Parameters.Add("@pid", System.Data.SqlDbType.UniqueIdentifier).Value = accessor._data.Id;
				cmd.Parameters.Add("@pisUninstall", System.Data.SqlDbType.Bit).Value = accessor._data.IsUninstall;
				cmd.Parameters.Add("@pstageType", System.Data.SqlDbType.TinyInt).Value = accessor._data.StageType;
				cmd.Parameters.Add("@pstageDate", System.Data.SqlDbType.DateTime).Value = accessor._data.StageDate == null ? (object) DBNull.Value : accessor._data.StageDate.Value;
				cmd.Parameters.Add("@psourceType", System.Data.SqlDbType.TinyInt).Value = accessor._data.SourceType == null ? (object) DBNull.Value : accessor._data.SourceType.Value;
				cmd.Parameters.Add("@pdeployTemplateName", System.Data.SqlDbType.NVarChar, 255).Value = (object) accessor._data.DeployTemplateName ?? DBNull.Value;
				return cmd;
			}
			catch(Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		/// <summary>
		/// Creates an Update (record not found by key, throws an exception; record has no property modifications, no action).
		/// </summary>
		/// <param name="key">The object primary key.</param>
		/// <param name="accessor">The object accessor.</param>
		/// <returns>A <see cref="SqlCommand" />.</returns>
		private static SqlCommand CreateUpdateObjectCommand(PatchDeploymentsKey key, PatchDeploymentsAccessor accessor)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames));
				cmd.CommandType = System.Data.CommandType.Text;
				if (accessor.IsPdDateTimeModified())
				{
					cmd.Parameters.Add("@ppdDateTime", System.Data.SqlDbType.DateTime).Value = accessor._data.PdDateTime;
				}
				if (accessor.IsPdInstallTypeModified())
				{
					cmd.Parameters.Add("@ppdInstallType", System.Data.SqlDbType.Int).Value = accessor._data.PdInstallType == null ? (object) DBNull.Value : accessor._data.PdInstallType.Value;
				}
				if (accessor.IsPdInstallDateModified())
				{
					cmd.Parameters.Add("@ppdInstallDate", System.Data.SqlDbType.DateTime).Value = accessor._data.PdInstallDate == null ? (object) DBNull.Value : accessor._data.PdInstallDate.Value;
				}
				if (accessor.IsPdStatusModified())
				{
					cmd.Parameters.Add("@ppdStatus", System.Data.SqlDbType.NVarChar, -1).Value = (object) accessor._data.PdStatus ?? DBNull.Value;
				}
				if (accessor.IsPdUserNameModified())
				{
					cmd.Parameters.Add("@ppdUserName", System.Data.SqlDbType.NVarChar, 255).Value = (object) accessor._data.PdUserName ?? DBNull.Value;
				}
				if (accessor.IsPdDeployTemplateIDModified())
				{
					cmd.Parameters.Add("@ppdDeployTemplateID", System.Data.SqlDbType.Int).Value = accessor._data.PdDeployTemplateID == null ? (object) DBNull.Value : accessor._data.PdDeployTemplateID.Value;
				}
				if (accessor.IsPdNameModified())
				{
					cmd.Parameters.Add("@ppdName", System.Data.SqlDbType.NVarChar, 255).Value = (object) accessor._data.PdName ?? DBNull.Value;
				}
				if (accessor.IsPdShutdownSQLModified())
				{
					cmd.Parameters.Add("@ppdShutdownSQL", System.Data.SqlDbType.Bit).Value = accessor._data.PdShutdownSQL;
				}
				if (accessor.IsPdShutdownIISModified())
				{
					cmd.Parameters.Add("@ppdShutdownIIS", System.Data.SqlDbType.Bit).Value = accessor._data.PdShutdownIIS;
				}
				if (accessor.IsPdRemoveTempFilesModified())
				{
					cmd.Parameters.Add("@ppdRemoveTempFiles", System.Data.SqlDbType.Bit).Value = accessor._data.PdRemoveTempFiles;
				}
				if (accessor.IsPdShowDialogModified())
				{
					cmd.Parameters.Add("@ppdShowDialog", System.Data.SqlDbType.Bit).Value = accessor._data.PdShowDialog;
				}
				if (accessor.IsPdDialogTitleModified())
				{
					cmd.Parameters.Add("@ppdDialogTitle", System.Data.SqlDbType.NVarChar, 20).Value = (object) accessor._data.PdDialogTitle ?? DBNull.Value;
				}
				if (accessor.IsPdDialogDescriptionModified())
				{
					cmd.Parameters.Add("@ppdDialogDescription", System.Data.SqlDbType.NVarChar, 100).Value = (object) accessor._data.PdDialogDescription ?? DBNull.Value;
				}
				if (accessor.IsPdShutdownExchangeModified())
				{
					cmd.Parameters.Add("@ppdShutdownExchange", System.Data.SqlDbType.Bit).Value = accessor._data.PdShutdownExchange;
				}
				if (accessor.IsPdRebootBeforeWhenModified())
				{
					cmd.Parameters.Add("@ppdRebootBeforeWhen", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeWhen == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeWhen.Value;
				}
				if (accessor.IsPdRebootBeforeSafeOptionsModified())
				{
					cmd.Parameters.Add("@ppdRebootBeforeSafeOptions", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeSafeOptions == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeSafeOptions.Value;
				}
				if (accessor.IsPdRebootBeforeLatestTimeModified())
				{
					cmd.Parameters.Add("@ppdRebootBeforeLatestTime", System.Data.SqlDbType.DateTime).Value = accessor._data.PdRebootBeforeLatestTime == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeLatestTime.Value;
				}
				if (accessor.IsPdRebootBeforeInitialMinutesModified())
				{
					cmd.Parameters.Add("@ppdRebootBeforeInitialMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeInitialMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeInitialMinutes.Value;
				}
				if (accessor.IsPdRebootBeforeExtendMinutesModified())
				{
					cmd.Parameters.Add("@ppdRebootBeforeExtendMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeExtendMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeExtendMinutes.Value;
				}
				if (accessor.IsPdRebootBeforeMaxMinutesModified())
				{
					cmd.Parameters.Add("@ppdRebootBeforeMaxMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeMaxMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeMaxMinutes.Value;
				}
				if (accessor.IsPdRebootBeforeDlgSecondsModified())
				{
					cmd.Parameters.Add("@ppdRebootBeforeDlgSeconds", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootBeforeDlgSeconds == null ? (object) DBNull.Value : accessor._data.PdRebootBeforeDlgSeconds.Value;
				}
				if (accessor.IsPdRebootAfterWhenModified())
				{
					cmd.Parameters.Add("@ppdRebootAfterWhen", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterWhen == null ? (object) DBNull.Value : accessor._data.PdRebootAfterWhen.Value;
				}
				if (accessor.IsPdRebootAfterSafeOptionsModified())
				{
					cmd.Parameters.Add("@ppdRebootAfterSafeOptions", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterSafeOptions == null ? (object) DBNull.Value : accessor._data.PdRebootAfterSafeOptions.Value;
				}
				if (accessor.IsPdRebootAfterEarliestTimeModified())
				{
					cmd.Parameters.Add("@ppdRebootAfterEarliestTime", System.Data.SqlDbType.DateTime).Value = accessor._data.PdRebootAfterEarliestTime == null ? (object) DBNull.Value : accessor._data.PdRebootAfterEarliestTime.Value;
				}
				if (accessor.IsPdRebootAfterLatestTimeModified())
				{
					cmd.Parameters.Add("@ppdRebootAfterLatestTime", System.Data.SqlDbType.DateTime).Value = accessor._data.PdRebootAfterLatestTime == null ? (object) DBNull.Value : accessor._data.PdRebootAfterLatestTime.Value;
				}
				if (accessor.IsPdRebootAfterInitialMinutesModified())
				{
					cmd.Parameters.Add("@ppdRebootAfterInitialMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterInitialMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootAfterInitialMinutes.Value;
				}
				if (accessor.IsPdRebootAfterExtendMinutesModified())
				{
					cmd.Parameters.Add("@ppdRebootAfterExtendMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterExtendMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootAfterExtendMinutes.Value;
				}
				if (accessor.IsPdRebootAfterMaxMinutesModified())
				{
					cmd.Parameters.Add("@ppdRebootAfterMaxMinutes", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterMaxMinutes == null ? (object) DBNull.Value : accessor._data.PdRebootAfterMaxMinutes.Value;
				}
				if (accessor.IsPdRebootAfterDlgSecondsModified())
				{
					cmd.Parameters.Add("@ppdRebootAfterDlgSeconds", System.Data.SqlDbType.SmallInt).Value = accessor._data.PdRebootAfterDlgSeconds == null ? (object) DBNull.Value : accessor._data.PdRebootAfterDlgSeconds.Value;
				}
				if (accessor.IsPdPPTMessagesModified())
				{
					cmd.Parameters.Add("@ppdPPTMessages", System.Data.SqlDbType.Bit).Value = accessor._data.PdPPTMessages;
				}
				if (accessor.IsPdReportsEmailedModified())
				{
					cmd.Parameters.Add("@ppdReportsEmailed", System.Data.SqlDbType.Bit).Value = accessor._data.PdReportsEmailed;
				}
				if (accessor.IsPdConsoleIDModified())
				{
					cmd.Parameters.Add("@ppdConsoleID", System.Data.SqlDbType.Int).Value = accessor._data.PdConsoleID == null ? (object) DBNull.Value : accessor._data.PdConsoleID.Value;
				}
				if (accessor.IsIdModified())
				{
					cmd.Parameters.Add("@pid", System.Data.SqlDbType.UniqueIdentifier).Value = accessor._data.Id;
				}
				if (accessor.IsIsUninstallModified())
				{
					cmd.Parameters.Add("@pisUninstall", System.Data.SqlDbType.Bit).Value = accessor._data.IsUninstall;
				}
				if (accessor.IsStageTypeModified())
				{
					cmd.Parameters.Add("@pstageType", System.Data.SqlDbType.TinyInt).Value = accessor._data.StageType;
				}
				if (accessor.IsStageDateModified())
				{
					cmd.Parameters.Add("@pstageDate", System.Data.SqlDbType.DateTime).Value = accessor._data.StageDate == null ? (object) DBNull.Value : accessor._data.StageDate.Value;
				}
				if (accessor.IsSourceTypeModified())
				{
					cmd.Parameters.Add("@psourceType", System.Data.SqlDbType.TinyInt).Value = accessor._data.SourceType == null ? (object) DBNull.Value : accessor._data.SourceType.Value;
				}
				if (accessor.IsDeployTemplateNameModified())
				{
					cmd.Parameters.Add("@pdeployTemplateName", System.Data.SqlDbType.NVarChar, 255).Value = (object) accessor._data.DeployTemplateName ?? DBNull.Value;
				}
				cmd.Parameters.Add("@ppdID", System.Data.SqlDbType.Int).Value = key.PdID;
				return cmd;
			}
			catch(Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		/// <summary>
		/// Calls <see cref="AddStatusQuery" />, and executes the command.
		/// </summary>
		/// <param name="id">The object secondary identifier.</param>
		/// <param name="pdStatus">The message that will be added to the current Status field text.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A <see cref="Task" />.</returns>
		internal async Task AddStatusAsync(Guid id, String pdStatus, CancellationToken cancellationToken)
		{
			using (var cmd = CreateAddStatusCommand(id, pdStatus))
			{
				await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Calls <see cref="CreateDeletePatchDeploymentAndRelationshipsByIdAndTypeCommand(int, byte)" />, and executes the command.
		/// </summary>
		/// <param name="id">The calling Deleter identifier.</param>
		/// <param name="deploymentType">The deployment type: 0 - PatchDeployment, 1 - PatchScheduleDeployment</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A <see cref="Task" />.</returns>
		internal async Task DeletePatchDeploymentAndRelationshipsByIdAndTypeAsync(int id, byte deploymentType, CancellationToken cancellationToken)
		{
			using (var cmd = CreateDeletePatchDeploymentAndRelationshipsByIdAndTypeCommand(id, deploymentType))
			{
				await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Calls <see cref="CreateSelectByIdsCommand(MELRERO.Data.DbAccessLayer.UidCollection)" />, and populates and returns a <see cref="IList{PatchDeploymentsAccessor}" /> of objects.
		/// </summary>
		/// <param name="ids">The identifier of the object.</param>
		/// <returns>A <see cref="IList{PatchDeploymentsAccessor}" /> of objects.</returns>
		internal IList<PatchDeploymentsAccessor> SelectByIds(UidCollection ids)
		{
			if (ids == null) throw new ArgumentNullException("ids");
			using (var cmd = CreateSelectByIdsCommand(ids))
			{
				return PopulateList<PatchDeploymentsAccessor>(cmd);
			}
		}

		/// <summary>
		/// Calls <see cref="CreateBulkMergeAndSelectCommand(IEnumerable{PatchDeploymentsAccessor})" />, and populates and returns a
		/// <see cref="IList{PatchDeploymentsAccessor}" />.
		/// </summary>
		/// <param name="patchDeployments">The to be merged PatchDeployment records</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A <see cref="Task{IList}" />.</returns>
		internal async Task<IList<PatchDeploymentsAccessor>> BulkMergeAndSelectAsync(IEnumerable<PatchDeploymentsAccessor> patchDeployments, CancellationToken cancellationToken)
		{
			if (patchDeployments == null) throw new ArgumentNullException("patchDeployments");
			using (var cmd = CreateBulkMergeAndSelectCommand(patchDeployments))
			{
				return await PopulateListAsync<PatchDeploymentsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Calls <see cref="CreateSelectByIdCommand(Guid)" />, and populates and returns a <see cref="PatchDeploymentsAccessor" />.
		/// </summary>
		/// <param name="id">The identifier of the object.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A <see cref="Task{PatchDeploymentsAccessor}" />.</returns>
		internal async Task<PatchDeploymentsAccessor> SelectByIdAsync(Guid id, CancellationToken cancellationToken)
		{
			using (var cmd = CreateSelectByIdCommand(id))
			{
				return await PopulateObjectAsync<PatchDeploymentsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		/// <summary>
		/// Creates a AddStatus command for PatchDeployments.
		/// </summary>
		/// <param name="id">The object secondary identifier.</param>
		/// <param name="pdStatus">The message that will be added to the current Status field text.</param>
		/// <returns>A <see cref="SqlCommand" />.</returns>
		private static SqlCommand CreateAddStatusCommand(Guid id, String pdStatus)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(AddStatusQuery);
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add("@pid", System.Data.SqlDbType.UniqueIdentifier).Value = id;
				cmd.Parameters.Add("@ppdStatus", System.Data.SqlDbType.NVarChar, -1).Value = pdStatus;
				return cmd;
			}
			catch(Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		/// <summary>
		/// Creates a DeletePatchDeploymentAndRelationshipsByIdAndType command for PatchDeployments.
		/// </summary>
		/// <param name="id">The calling Deleter identifier.</param>
		/// <param name="deploymentType">The deployment type: 0 - PatchDeployment, 1 - PatchScheduleDeployment</param>
		/// <returns>A <see cref="SqlCommand" />.</returns>
		private static SqlCommand CreateDeletePatchDeploymentAndRelationshipsByIdAndTypeCommand(int id, byte deploymentType)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(DeletePatchDeploymentAndRelationshipsByIdAndTypeQuery);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.Parameters.Add("@pId", System.Data.SqlDbType.Int).Value = id;
				cmd.Parameters.Add("@pDeploymentType", System.Data.SqlDbType.TinyInt).Value = deploymentType;
				return cmd;
			}
			catch(Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		/// <summary>
		/// Creates a BulkMergeAndSelect command for PatchDeployments.
		/// </summary>
		/// <param name="patchDeployments">The to be merged PatchDeployment records</param>
		/// <returns>A <see cref="SqlCommand" />.</returns>
		private static SqlCommand CreateBulkMergeAndSelectCommand(IEnumerable<PatchDeploymentsAccessor> patchDeployments)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(BulkMergeAndSelectQuery);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				var pPatchDeploymentsParam = cmd.Parameters.Add(new SqlParameter("@pPatchDeployments", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[PatchDeployment]" });
				pPatchDeploymentsParam.Value = patchDeployments.Any() ? patchDeployments.Select(acc => acc.ToSqlDataRecord()) : null;
				return cmd;
			}
			catch(Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		/// <summary>
		/// Creates a SelectByIds command for PatchDeployments.
		/// </summary>
		/// <param name="ids">The identifier of the object.</param>
		/// <returns>A <see cref="SqlCommand" />.</returns>
		private static SqlCommand CreateSelectByIdsCommand(UidCollection ids)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByIdsQuery);
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add(new SqlParameter("@pids", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[UidSelection]" }).Value = ids;
				return cmd;
			}
			catch(Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		/// <summary>
		/// Creates a SelectFinishedDeploymentIdsAndUpdateEmail command for PatchDeployments.
		/// </summary>
		/// <param name="consoleUid">The PPTUID of the owning PPT server.</param>
		/// <param name="deploymentDateCuttoff">The earliest DateTime to consider for reporting.</param>
		/// <param name="utcNow">The utc date/time now.</param>
		/// <returns>A <see cref="SqlCommand" />.</returns>
		private static SqlCommand CreateSelectFinishedDeploymentIdsAndUpdateEmailCommand(Guid consoleUid, DateTime deploymentDateCuttoff, DateTime utcNow)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectFinishedDeploymentIdsAndUpdateEmailQuery);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.Parameters.Add("@pConsoleUid", System.Data.SqlDbType.UniqueIdentifier).Value = consoleUid;
				cmd.Parameters.Add("@pDeploymentDateCuttoff", System.Data.SqlDbType.DateTime).Value = deploymentDateCuttoff;
				cmd.Parameters.Add("@pUtcNow", System.Data.SqlDbType.DateTime).Value = utcNow;
				return cmd;
			}
			catch(Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}
		/// <summary>
		/// Creates a SelectById command for PatchDeployments.
		/// </summary>
		/// <param name="id">The identifier of the object.</param>
		/// <returns>A <see cref="SqlCommand" />.</returns>
		private static SqlCommand CreateSelectByIdCommand(Guid id)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByIdQuery);
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add("@pid", System.Data.SqlDbType.UniqueIdentifier).Value = id;
				return cmd;
			}
			catch(Exception)
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				throw;
			}
		}

		/// <summary>
		/// Calls <see cref="CreateSelectFinishedDeploymentIdsAndUpdateEmailCommand(Guid, DateTime, DateTime)"/>, and executes and returns a <see cref="IReadOnlyList{T}"/> of identifiers.
		/// </summary>
		/// <param name="consoleUid">The PPTUID of the owning PPT server.</param>
		/// <param name="deploymentDateCuttoff">The earliest DateTime to consider for reporting.</param>
		/// <param name="nowUtc">The Utc date/time to represent us.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A <see cref="IReadOnlyList{T}"/> of identifiers.</returns>
		internal async Task<IReadOnlyList<int>> SelectFinishedDeploymentIdsAndUpdateEmailAsync(Guid consoleUid, DateTime deploymentDateCuttoff, DateTime nowUtc, CancellationToken cancellationToken)
		{
			using (var cmd = CreateSelectFinishedDeploymentIdsAndUpdateEmailCommand(consoleUid, deploymentDateCuttoff, nowUtc))
			{
				return await PopulateTListAsync<int>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		#endregion
		#region Columns

		/// <summary>
		/// The ordered key names.
		/// </summary>
		private static readonly string[] _keyNames = new string[] { "pdID" };

		/// <summary>
		/// The ordered column names.
		/// </summary>
		/// <remarks>Identity column is not included.</remarks>
		private static readonly string[] _columnNames = new string[] { "pdDateTime", "pdInstallType", "pdInstallDate", "pdStatus", "pdUserName", "pdDeployTemplateID", "pdName", "pdShutdownSQL", "pdShutdownIIS", "pdRemoveTempFiles", "pdShowDialog", "pdDialogTitle", "pdDialogDescription", "pdShutdownExchange", "pdRebootBeforeWhen", "pdRebootBeforeSafeOptions", "pdRebootBeforeLatestTime", "pdRebootBeforeInitialMinutes", "pdRebootBeforeExtendMinutes", "pdRebootBeforeMaxMinutes", "pdRebootBeforeDlgSeconds", "pdRebootAfterWhen", "pdRebootAfterSafeOptions", "pdRebootAfterEarliestTime", "pdRebootAfterLatestTime", "pdRebootAfterInitialMinutes", "pdRebootAfterExtendMinutes", "pdRebootAfterMaxMinutes", "pdRebootAfterDlgSeconds", "pdPPTMessages", "pdReportsEmailed", "pdConsoleID", "id", "isUninstall", "stageType", "stageDate", "sourceType", "deployTemplateName" };

		#endregion
	}
}
