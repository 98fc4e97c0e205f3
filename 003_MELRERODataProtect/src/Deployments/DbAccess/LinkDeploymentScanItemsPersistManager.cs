/*
 * Reads and writes rows of [dbo].[LinkDeploymentScanItems] through the Connection held by
 * PersistManagerBase. Writes come in three forms: a plain bulk copy of accessors; an INSERT with
 * OUTPUT that sends the accessors as a table-valued parameter and reads the stored rows back with
 * their database-assigned dsilID; and a stored-procedure merge fed with status-update accessors. A
 * read takes a set of document ids and returns three lists in one round trip. Each internal method
 * except BulkInsertAsync builds its SqlCommand in a private static factory, owns it in a using
 * block, and hands it to a base-class execute or populate method with the caller's cancellation
 * token.
 */
namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Microsoft.SqlServer.Server;

    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Scans.DbAccess;

    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinkDeploymentScanItemsPersistManager : PersistManagerBase
    {
        #region Fields (6)
        
        /// <summary>
        /// Target table for the bulk copy, and also the type name given to the table-valued
        /// parameter of the insert-and-select command.
        /// </summary>
        private const string TableName =
            @"[dbo].[LinkDeploymentScanItems]";
        
        /// <summary>
        /// The key column is kept apart from the data columns. It is absent from the insert's
        /// column list and comes back only through OUTPUT, so its value is assigned by the
        /// database.
        /// </summary>
        private static readonly string[] _keyNames =
            new[] 
            {
                "dsilID",
            };
        
        /// <summary>
        /// The twelve non-key columns, in the same order as the column list of
        /// BulkInsertAndSelectQuery.
        /// </summary>
        private static readonly string[] _columnNames =
            new[] 
            {
                "dsilitemID",
                "dsilpdID",
                "dsilTargetPath",
                "dsilDeployStatus",
                "dsilScheduledTime",
                "dsilStatusTime",
                "dsilSPDeployed",
                "installStart",
                "installEnd",
                "nativeCode",
                "overallState",
                "sequence",
            };
        
        #endregion Fields

        #region Constructors (1)
        #region internal LinkDeploymentScanItemsPersistManager (1)
        
        /// <summary>
        /// All commands run through the connection handed to the base class here. This class keeps
        /// no other instance state, and its command factories are static.
        /// </summary>
        internal LinkDeploymentScanItemsPersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion
        #endregion

        #region Methods (8)
        #region internal methods (5)

        #region BulkInsertAsync(IEnumerable<LinkDeploymentScanItemsAccessor>, CancellationToken) (1)

        /// <summary>
        /// Hands the table name and the accessor's column-mapping factory to the base-class bulk
        /// copy. No command is built here, and the sequence is passed on as given.
        /// </summary>
        internal Task BulkInsertAsync(IEnumerable<LinkDeploymentScanItemsAccessor> accessors, CancellationToken cancellationToken)
        {
            return this.BulkInsertAsync(TableName, accessors, LinkDeploymentScanItemsAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        #endregion

        #region BulkMergeAsync(IEnumerable<PatchDeploymentStatusUpdateAccessor>, CancellationToken) (1)

        /// <summary>
        /// Sends every status-update accessor to the merge stored procedure in one call. Which rows
        /// change is decided by that procedure, not by this class.
        /// </summary>
        internal async Task BulkMergeAsync(IEnumerable<MELRERO.Data.Protect.Deployments.StatusUpdates.DbAccess.PatchDeploymentStatusUpdateAccessor> patchDeploymentStatusUpdate, CancellationToken cancellationToken)
        {
            if (patchDeploymentStatusUpdate == null) 
            {
                throw new global::System.ArgumentNullException("patchDeploymentStatusUpdate");
            }

            // The using block disposes the command after the await completes, whether the call
            // succeeds, fails or is cancelled.
            using (SqlCommand cmd = CreateBulkMergeCommand(patchDeploymentStatusUpdate)) 
            {
                await this.ExecuteNonQueryAsync(
                    cmd,
                    false,
                    cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Builds the merge command. The try block disposes a partly built command if any step
        /// throws, because the caller's using block takes ownership only once this method returns.
        /// </summary>
        private static SqlCommand CreateBulkMergeCommand(IEnumerable<MELRERO.Data.Protect.Deployments.StatusUpdates.DbAccess.PatchDeploymentStatusUpdateAccessor> patchDeploymentStatusUpdate)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(
                    BulkMergeQuery);

                // StoredProcedure makes SqlClient treat BulkMergeQuery as a procedure name rather
                // than as SQL text.
                cmd.CommandType = CommandType.StoredProcedure;
                // Structured sends the rows as a table-valued parameter, and TypeName names the
                // user-defined table type the procedure is called with.
                SqlParameter pPatchDeploymentStatusUpdate = cmd.Parameters.Add(
                    new SqlParameter(
                        "@pPatchDeploymentStatusUpdate",
                        SqlDbType.Structured)
                    {
                        TypeName = @"[dbo].[PatchDeploymentStatusUpdate]",
                    });

                // Select is deferred, so ToSqlDataRecord runs on each accessor only while the
                // command executes. The input sequence must still be readable at that point.
                pPatchDeploymentStatusUpdate.Value =
                        patchDeploymentStatusUpdate.Select(acc => acc.ToSqlDataRecord());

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

        private const string BulkMergeQuery =
            @"[dbo].[PatchDeploymentStatusUpdate_Merge]";

        #endregion

        #region BulkInsertAndSelectAsync(IEnumerable<LinkDeploymentScanItemsAccessor>, CancellationToken) (1)

        /// <summary>
        /// Inserts all given rows in one statement and returns them as read back from the OUTPUT
        /// clause. Each returned accessor therefore carries the dsilID the database gave it.
        /// </summary>
        internal async Task<IList<LinkDeploymentScanItemsAccessor>> BulkInsertAndSelectAsync(IEnumerable<LinkDeploymentScanItemsAccessor> linkDeploymentScanItems, CancellationToken cancellationToken) 
        {
            if (linkDeploymentScanItems == null) 
            {
                throw new global::System.ArgumentNullException("linkDeploymentScanItems");
            }

            using (SqlCommand cmd = CreateBulkInsertAndSelectCommand(linkDeploymentScanItems)) 
            {
                // PopulateListAsync builds the list from the OUTPUT rows, and the using block
                // disposes the command once the list is complete.
                return await this.PopulateListAsync<LinkDeploymentScanItemsAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Follows the same ownership rule as CreateBulkMergeCommand: a half-built command is
        /// disposed before the exception is rethrown.
        /// </summary>
        private static SqlCommand CreateBulkInsertAndSelectCommand(IEnumerable<LinkDeploymentScanItemsAccessor> linkDeploymentScanItems)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(
                    BulkInsertAndSelectQuery);

                // Text, because BulkInsertAndSelectQuery is a SQL batch that reads the
                // table-valued parameter directly.
                cmd.CommandType = CommandType.Text;
                SqlParameter pLinkDeploymentScanItems = cmd.Parameters.Add(
                    new SqlParameter(
                        "@pLinkDeploymentScanItems",
                        SqlDbType.Structured)
                    {
                        TypeName = TableName,
                    });

                // SqlClient rejects a structured parameter whose enumeration yields no records, so
                // an empty input is sent as null, which the server treats as an empty table. With
                // zero accessors the INSERT adds nothing and OUTPUT yields no rows.
                pLinkDeploymentScanItems.Value =
                    linkDeploymentScanItems.Any()
                        ? linkDeploymentScanItems.Select(acc => acc.ToSqlDataRecord())
                        : null;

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

        /// <summary>
        /// Copies every candidate row from the parameter into the table. Through OUTPUT INSERTED it
        /// returns the stored rows with dsilID first, followed by the twelve inserted columns in
        /// the order of _columnNames.
        /// </summary>
        private const string BulkInsertAndSelectQuery =
            @"INSERT INTO [dbo].[LinkDeploymentScanItems] ( 
                    [dsilitemID], 
                    [dsilpdID], 
                    [dsilTargetPath], 
                    [dsilDeployStatus], 
                    [dsilScheduledTime], 
                    [dsilStatusTime], 
                    [dsilSPDeployed], 
                    [installStart], 
                    [installEnd], 
                    [nativeCode], 
                    [overallState], 
                    [sequence] ) 
                OUTPUT 
                    INSERTED.[dsilID], 
                    INSERTED.[dsilitemID], 
                    INSERTED.[dsilpdID], 
                    INSERTED.[dsilTargetPath], 
                    INSERTED.[dsilDeployStatus], 
                    INSERTED.[dsilScheduledTime], 
                    INSERTED.[dsilStatusTime], 
                    INSERTED.[dsilSPDeployed], 
                    INSERTED.[installStart], 
                    INSERTED.[installEnd], 
                    INSERTED.[nativeCode], 
                    INSERTED.[overallState], 
                    INSERTED.[sequence] 
                SELECT 
                    candidate.[dsilitemID], 
                    candidate.[dsilpdID], 
                    candidate.[dsilTargetPath], 
                    candidate.[dsilDeployStatus], 
                    candidate.[dsilScheduledTime], 
                    candidate.[dsilStatusTime], 
                    candidate.[dsilSPDeployed], 
                    candidate.[installStart], 
                    candidate.[installEnd], 
                    candidate.[nativeCode], 
                    candidate.[overallState], 
                    candidate.[sequence] 
                FROM @pLinkDeploymentScanItems AS candidate;";
        #endregion

        #region Select (2)
        
        #region SelectByDocumentIdsAsync(UidCollection, CancellationToken) (1)
        
        /// <summary>
        /// Returns the link rows, scan machines and patch deployments tied to the given document
        /// ids in one round trip. The three lists in the tuple follow the order of the three SELECT
        /// statements and the generic arguments.
        /// </summary>
        internal async Task<Tuple<IList<LinkDeploymentScanItemsAccessor>, IList<ScanMachinesAccessor>, IList<PatchDeploymentsAccessor>>> SelectByDocumentIdsAsync(UidCollection documentIds, CancellationToken cancellationToken)
        {
            if (documentIds == null)
            {
                throw new global::System.ArgumentNullException("documentIds");
            }
            using (SqlCommand cmd = CreateSelectByDocumentIdsCommand(documentIds))
            {
                return await this.PopulateMultipleResultListAsync<LinkDeploymentScanItemsAccessor, ScanMachinesAccessor, PatchDeploymentsAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }
        
        /// <summary>
        /// Builds the select command with the ids as a [dbo].[UidSelection] table-valued parameter.
        /// The UidCollection itself is assigned as the parameter value, so SqlClient reads the
        /// table rows straight from it.
        /// </summary>
        private static SqlCommand CreateSelectByDocumentIdsCommand(UidCollection documentIds)
        {
            SqlCommand cmd = null;
            
            try
            {
                cmd =
                    DbCommandFactory.Create(
                        SelectByDocumentIdsQuery);

                cmd.CommandType = CommandType.Text;
                SqlParameter pdocumentIds =
                    cmd.Parameters.Add(new SqlParameter("@pdocumentIds", SqlDbType.Structured) { TypeName = @"[dbo].[UidSelection]" });
                pdocumentIds.Value = documentIds;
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
        
        private const string SelectByDocumentIdsQuery =
            @"
                SELECT 
                    individualPatchDeploy.[dsilID], 
                    individualPatchDeploy.[dsilitemID], 
                    individualPatchDeploy.[dsilpdID], 
                    individualPatchDeploy.[dsilTargetPath], 
                    individualPatchDeploy.[dsilDeployStatus], 
                    individualPatchDeploy.[dsilScheduledTime], 
                    individualPatchDeploy.[dsilStatusTime], 
                    individualPatchDeploy.[dsilSPDeployed], 
                    individualPatchDeploy.[installStart], 
                    individualPatchDeploy.[installEnd], 
                    individualPatchDeploy.[nativeCode], 
                    individualPatchDeploy.[overallState], 
                    individualPatchDeploy.[sequence] 
                FROM [dbo].[LinkDeploymentScanItems] AS individualPatchDeploy
                    INNER JOIN [dbo].[ScanItems] AS detectedPatch 
                        ON individualPatchDeploy.[dsilitemID] = detectedPatch.[itemID]
                    INNER JOIN [dbo].[ScanMachines] AS sm 
                        ON sm.[smachID] = detectedPatch.[itemMachineID]
                    INNER JOIN [dbo].[ResultImportExport] AS importAudit 
                        ON importAudit.[entityId1] = sm.[smachID]
                    INNER JOIN [dbo].[PatchDeployments] AS deployment 
                        ON deployment.[pdID] = individualPatchDeploy.[dsilpdID] 
                        AND deployment.[pdID] = importAudit.[entityId2]
                    INNER JOIN @pdocumentIds AS toExport 
                        ON toExport.[Uid] = importAudit.[documentId];
                SELECT 
                    sm.[smachID], 
                    sm.[smachName], 
                    sm.[smachScanID], 
                    sm.[smachDomainName], 
                    sm.[ipAddress], 
                    sm.[smachServerType], 
                    sm.[smachOSID], 
                    sm.[smachNotFoundReason], 
                    sm.[smachNotFoundReasonErrorNum], 
                    sm.[smachmmKey], 
                    sm.[isAgent], 
                    sm.[smachScanDate], 
                    sm.[smachMachineType], 
                    sm.[groupName], 
                    sm.[managedListId], 
                    sm.[virtualMachineId], 
                    sm.[powerState], 
                    sm.[platformId], 
                    sm.[nixOSId] 
                FROM [dbo].[ScanMachines] AS sm
                    INNER JOIN [dbo].[ScanItems] AS detectedPatch 
                        ON sm.[smachID] = detectedPatch.[itemMachineID]
                    INNER JOIN [dbo].[ResultImportExport] AS importAudit 
                        ON importAudit.[entityId1] = sm.[smachID]
                    INNER JOIN [dbo].[LinkDeploymentScanItems] AS individualPatchDeploy 
                        ON detectedPatch.[itemID] = individualPatchDeploy.[dsilitemID]
                    INNER JOIN [dbo].[PatchDeployments] AS deployment 
                        ON deployment.[pdID] = individualPatchDeploy.[dsilpdID] 
                        AND deployment.[pdID] = importAudit.[entityId2]
                    INNER JOIN @pdocumentIds AS toExport 
                        ON toExport.[Uid] = importAudit.[documentId];
                SELECT 
                    deployment.[pdID], 
                    deployment.[pdDateTime], 
                    deployment.[pdInstallType], 
                    deployment.[pdInstallDate], 
                    deployment.[pdStatus], 
                    deployment.[pdUserName], 
                    deployment.[pdDeployTemplateID], 
                    deployment.[pdName], 
                    deployment.[pdShutdownSQL], 
                    deployment.[pdShutdownIIS], 
                    deployment.[pdRemoveTempFiles], 
                    deployment.[pdShowDialog], 
                    deployment.[pdDialogTitle], 
                    deployment.[pdDialogDescription], 
                    deployment.[pdShutdownExchange], 
                    deployment.[pdRebootBeforeWhen], 
                    deployment.[pdRebootBeforeSafeOptions], 
                    deployment.[pdRebootBeforeLatestTime], 
                    deployment.[pdRebootBeforeInitialMinutes], 
                    deployment.[pdRebootBeforeExtendMinutes], 
                    deployment.[pdRebootBeforeMaxMinutes], 
                    deployment.[pdRebootBeforeDlgSeconds], 
                    deployment.[pdRebootAfterWhen], 
                    deployment.[pdRebootAfterSafeOptions], 
                    deployment.[pdRebootAfterEarliestTime], 
                    deployment.[pdRebootAfterLatestTime], 
                    deployment.[pdRebootAfterInitialMinutes], 
                    deployment.[pdRebootAfterExtendMinutes], 
                    deployment.[pdRebootAfterMaxMinutes], 
                    deployment.[pdRebootAfterDlgSeconds], 
                    deployment.[pdPPTMessages], 
                    deployment.[pdReportsEmailed], 
                    deployment.[pdConsoleID], 
                    deployment.[id], 
                    deployment.[isUninstall], 
                    deployment.[stageType], 
                    deployment.[stageDate], 
                    deployment.[sourceType], 
                    deployment.[deployTemplateName] 
                FROM [dbo].[PatchDeployments] AS deployment
                    INNER JOIN [dbo].[ResultImportExport] AS importAudit 
                        ON deployment.[pdID] = importAudit.[entityId2]
                    INNER JOIN @pdocumentIds AS toExport 
                        ON toExport.[Uid] = importAudit.[documentId];";
        #endregion
        
        #endregion
        
        #endregion
        #endregion
    }
}
