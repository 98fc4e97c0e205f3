namespace MELRERO.Data.Protect.Patches.DbAccess
{
    using Microsoft.SqlServer.Server;
    using MELRERO.Data.DbAccessLayer;

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides data persistance services for the LinkPatchProduct table.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class LinkPatchProductPersistManager : PersistManagerBase
    {
        private static readonly string[] _keyNames = new string[]
        {
            "pspplID", 
        };

        private static readonly string[] _columnNames = new string[]
        {
            "pspplspplID", 
            "pspplpatchID", 
            "pspplAnnotation", 
            "pspplMSSeverity", 
            "pspplCalvavexComment", 
            "catalogPatchId", 
            "patchUid", 
            "lastRevisedOn", 
        };
        private const string TableName = "[dbo].[LinkPatchProduct]";

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkPatchProductPersistManager"> class.
        /// </summary>
        /// <param name="connection">The connection to use to issue database commands.</param>
        public LinkPatchProductPersistManager(Connection connection) : base(connection)
        {
        }

        private const string InsertObjectQuery = "INSERT INTO [dbo].[LinkPatchProduct] ( [pspplspplID], [pspplpatchID], [pspplAnnotation], [pspplMSSeverity], [pspplCalvavexComment], [catalogPatchId], [patchUid], [lastRevisedOn] ) VALUES ( @ppspplspplID, @ppspplpatchID, @ppspplAnnotation, @ppspplMSSeverity, @ppspplCalvavexComment, @pcatalogPatchId, @ppatchUid, @plastRevisedOn ); SELECT @ppspplID = SCOPE_IDENTITY();";

        /// <summary>
        /// Executes the InsertObject command.
        /// </summary>
        /// <param name="accessor"><see cref="LinkPatchProductAccessor"/> object.</param>
        public void InsertObject(LinkPatchProductAccessor accessor)
        {
            if(accessor == null)
                throw new ArgumentNullException("accessor");

            PrepareInsert(accessor);
            using(SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(cmd, true);
                accessor._data.PspplID = (int) cmd.Parameters["@ppspplID"].Value;
            }

            PostInsertUpdate(accessor);
        }

        private static SqlCommand CreateInsertObjectCommand(LinkPatchProductAccessor accessor)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;
            
                cmd.Parameters.Add("@ppspplID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@ppspplspplID", SqlDbType.Int).Value = accessor._data.PspplspplID;
                cmd.Parameters.Add("@ppspplpatchID", SqlDbType.Int).Value = accessor._data.PspplpatchID;
                cmd.Parameters.Add("@ppspplAnnotation", SqlDbType.NVarChar, 4000).Value = (object) accessor._data.PspplAnnotation ?? DBNull.Value;
                cmd.Parameters.Add("@ppspplMSSeverity", SqlDbType.Int).Value = (object) accessor._data.PspplMSSeverity ?? DBNull.Value;
                cmd.Parameters.Add("@ppspplCalvavexComment", SqlDbType.NVarChar, 4000).Value = (object) accessor._data.PspplCalvavexComment ?? DBNull.Value;
                cmd.Parameters.Add("@pcatalogPatchId", SqlDbType.VarBinary, 200).Value = (object) accessor._data.CatalogPatchId ?? DBNull.Value;
                cmd.Parameters.Add("@ppatchUid", SqlDbType.UniqueIdentifier).Value = (object) accessor._data.PatchUid ?? DBNull.Value;
                cmd.Parameters.Add("@plastRevisedOn", SqlDbType.DateTime).Value = (object) accessor._data.LastRevisedOn ?? DBNull.Value;
                return cmd;
            }
            catch(Exception)
            {
                if(cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private const string UpdateUserCommentQuery = "[dbo].[Patch_UpdateUserComment]";

        /// <summary>
        /// Asynchronously executes the UpdateUserComment command.
        /// </summary>
        /// <param name="patchIdSelection">A list of embedded patch ids in the referenced patch that should be updated.</param>
        /// <param name="newComment">New comment.</param>
        public async Task UpdateUserCommentAsync(IdCollection patchIdSelection, String newComment, CancellationToken cancellationToken)
        {
            if(patchIdSelection == null)
                throw new ArgumentNullException("patchIdSelection");
            MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(newComment, "newComment ", 4000);

            using(SqlCommand cmd = CreateUpdateUserCommentCommand(patchIdSelection, newComment))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateUpdateUserCommentCommand(IdCollection patchIdSelection, String newComment)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(UpdateUserCommentQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter("@pPatchIdSelection", SqlDbType.Structured){TypeName = "[dbo].[IdSelection]"}).Value = patchIdSelection;
                cmd.Parameters.Add("@pNewComment ", SqlDbType.NVarChar, 4000).Value = (object) newComment ?? DBNull.Value;
                return cmd;
            }
            catch(Exception)
            {
                if(cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private const string UpdateObjectQuery = "UPDATE [dbo].[LinkPatchProduct] SET [pspplspplID] = @ppspplspplID, [pspplpatchID] = @ppspplpatchID, [pspplAnnotation] = @ppspplAnnotation, [pspplMSSeverity] = @ppspplMSSeverity, [pspplCalvavexComment] = @ppspplCalvavexComment, [catalogPatchId] = @pcatalogPatchId, [patchUid] = @ppatchUid, [lastRevisedOn] = @plastRevisedOn WHERE [pspplID] = @ppspplID";

        /// <summary>
        /// Executes the UpdateObject command.
        /// </summary>
        /// <param name="key"><see cref="LinkPatchProductKey"/> object.</param>
        /// <param name="accessor"><see cref="LinkPatchProductAccessor"/> object.</param>
        public async Task<LinkPatchProductAccessor> UpdateObjectAsync(LinkPatchProductKey key, LinkPatchProductAccessor accessor, CancellationToken cancellationToken)
        {
            if(key == null)
                throw new ArgumentNullException("key");
            if(accessor == null)
                throw new ArgumentNullException("accessor");

            using(SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            }

            PostInsertUpdate(accessor);
            return accessor;
        }

        private static SqlCommand CreateUpdateObjectCommand(LinkPatchProductKey key, LinkPatchProductAccessor accessor)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(PersistManagerBase.ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames));
                cmd.CommandType = CommandType.Text;
            
                if(accessor.IsPspplspplIDModified())
                {
                    cmd.Parameters.Add("@ppspplspplID", SqlDbType.Int).Value = accessor._data.PspplspplID;
                }
                if(accessor.IsPspplpatchIDModified())
                {
                    cmd.Parameters.Add("@ppspplpatchID", SqlDbType.Int).Value = accessor._data.PspplpatchID;
                }
                if(accessor.IsPspplAnnotationModified())
                {
                    cmd.Parameters.Add("@ppspplAnnotation", SqlDbType.NVarChar, 4000).Value = (object) accessor._data.PspplAnnotation ?? DBNull.Value;
                }
                if(accessor.IsPspplMSSeverityModified())
                {
                    cmd.Parameters.Add("@ppspplMSSeverity", SqlDbType.TinyInt).Value = (object) accessor._data.PspplMSSeverity ?? DBNull.Value;
                }
                if(accessor.IsPspplCalvavexCommentModified())
                {
                    cmd.Parameters.Add("@ppspplCalvavexComment", SqlDbType.NVarChar, 4000).Value = (object) accessor._data.PspplCalvavexComment ?? DBNull.Value;
                }
                if(accessor.IsCatalogPatchIdModified())
                {
                    cmd.Parameters.Add("@pcatalogPatchId", SqlDbType.VarBinary, 200).Value = (object) accessor._data.CatalogPatchId ?? DBNull.Value;
                }
                if(accessor.IsPatchUidModified())
                {
                    cmd.Parameters.Add("@ppatchUid", SqlDbType.UniqueIdentifier).Value = (object) accessor._data.PatchUid ?? DBNull.Value;
                }
                if(accessor.IsLastRevisedOnModified())
                {
                    cmd.Parameters.Add("@plastRevisedOn", SqlDbType.DateTime).Value = (object) accessor._data.LastRevisedOn ?? DBNull.Value;
                }
                cmd.Parameters.Add("@ppspplID", SqlDbType.Int).Value = key.PspplID;

                return cmd;
            }
            catch(Exception)
            {
                if(cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }
        private const string BulkMergeAndSelectQuery = "[dbo].[LinkPatchProduct_InsertAndSelect]";

        /// <summary>
        /// Asynchronously merge a collection of LinkPatchProduct into SQL and return empty or all elements.
        /// </summary>
        /// <param name="linkPatchProduct">IEnumerable{LinkPatchProductAccessor} object.</param>
        /// <returns>IList{LinkPatchProductAccessor} containing empty or all elements of the table.</returns>
        public async Task<IList<LinkPatchProductAccessor>> BulkMergeAndSelectAsync(IEnumerable<LinkPatchProductAccessor> linkPatchProduct, CancellationToken cancellationToken)
        {
            if(linkPatchProduct == null)
                throw new ArgumentNullException("linkPatchProduct");

            using(SqlCommand cmd = CreateBulkMergeAndSelectCommand(linkPatchProduct))
            {
                return await PopulateListAsync<LinkPatchProductAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateBulkMergeAndSelectCommand(IEnumerable<LinkPatchProductAccessor> linkPatchProduct)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter("@pLinkPatchProduct", SqlDbType.Structured){TypeName = "[dbo].[LinkPatchProduct]"}).Value = linkPatchProduct.Any() ? linkPatchProduct.Select(acc => acc.ToSqlDataRecord()) : null;
                return cmd;
            }
            catch(Exception)
            {
                if(cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }
        private const string SelectByDocumentIdsQuery = "DECLARE @patchProductLevelsToExport AS [dbo].[IdSelection]; WITH ReferencedPatchProductLevels (Id) AS ( SELECT detectedPatch.[itempspplID] AS [Id] FROM [dbo].[ScanItems] AS detectedPatch INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId] WHERE importAudit.[entityId2] IS NULL UNION SELECT detectedPatch.[itempspplID] AS [Id] FROM [dbo].[ScanItems] AS detectedPatch INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] INNER JOIN [dbo].[LinkDeploymentScanItems] AS individualPatchDeploy ON detectedPatch.[itemID] = individualPatchDeploy.[dsilitemID] INNER JOIN [dbo].[PatchDeployments] AS deployment ON deployment.[pdID] = individualPatchDeploy.[dsilpdID] AND deployment.[pdID] = importAudit.[entityId2] INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId] UNION SELECT spPatch.[pspplID] AS [Id] FROM [dbo].[LinkPatchProduct] AS spPatch INNER JOIN [dbo].[LinkDeploymentScanItems] AS spDeployment ON spPatch.[pspplID] = spDeployment.[dsilSPDeployed] INNER JOIN [dbo].[ScanItems] AS detectedMissingSp ON detectedMissingSp.[itemID] = spDeployment.[dsilitemID] INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedMissingSp.[itemMachineID] INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] INNER JOIN [dbo].[LinkDeploymentScanItems] AS individualPatchDeploy ON detectedMissingSp.[itemID] = individualPatchDeploy.[dsilitemID] INNER JOIN [dbo].[PatchDeployments] AS deployment ON deployment.[pdID] = individualPatchDeploy.[dsilpdID] AND deployment.[pdID] = importAudit.[entityId2] INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId] ) INSERT INTO @patchProductLevelsToExport SELECT [Id] FROM ReferencedPatchProductLevels; SELECT lpp.[pspplID], lpp.[pspplspplID], lpp.[pspplpatchID], lpp.[pspplAnnotation], lpp.[pspplMSSeverity], lpp.[pspplCalvavexComment], lpp.[catalogPatchId], lpp.[patchUid], lpp.[lastRevisedOn] FROM [dbo].[LinkPatchProduct] AS lpp INNER JOIN @patchProductLevelsToExport AS toExport ON toExport.[Id] = lpp.[pspplID] SELECT DISTINCT patch.[patchID], patch.[patchQNumbers], patch.[patchBulletinID], patch.[patchBulletinTitle], patch.[patchBulletinURL], patch.[patchDescription], patch.[patchType], patch.[patchLevel] AS isServicePack, patch.[patchIsCustom], patch.[patchBulletinDate], patch.[iavaId] FROM [dbo].[Patches] AS patch INNER JOIN [dbo].[LinkPatchProduct] AS lpp ON lpp.[pspplpatchID] = patch.[patchID] INNER JOIN @patchProductLevelsToExport AS toExport ON toExport.[Id] = lpp.[pspplID];";

        /// <summary>
        /// Asynchronously executes the SelectByDocumentIds command.
        /// </summary>
        /// <param name="documentIds">The documents to return data for.</param>
        public async Task<Tuple<IList<LinkPatchProductAccessor>, IList<PatchesAccessor>>> SelectByDocumentIdsAsync(UidCollection documentIds, CancellationToken cancellationToken)
        {
            if(documentIds == null)
                throw new ArgumentNullException("documentIds");

            using(SqlCommand cmd = CreateSelectByDocumentIdsCommand(documentIds))
            {
                return await PopulateMultipleResultListAsync<LinkPatchProductAccessor, PatchesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByDocumentIdsCommand(UidCollection documentIds)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByDocumentIdsQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add(new SqlParameter("@pdocumentIds", SqlDbType.Structured){TypeName = "[dbo].[UidSelection]"}).Value = documentIds;
                return cmd;
            }
            catch(Exception)
            {
                if(cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }
    }
}
