using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.ServicePacks.DbAccess;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinkSPProductPersistManager : PersistManagerBase
    {
        private const string BulkMergeAndSelectQuery = "[dbo].[LinkSPProduct_InsertAndSelect]";

        private const string SelectByDocumentIdsQuery =
            "DECLARE @productLevelsToExport AS [dbo].[IdSelection]; " +
            "WITH ReferencedProductLevels (Id) AS ( " +
            "SELECT detectedPatch.[itemspplID] AS [Id] FROM [dbo].[ScanItems] AS detectedPatch " +
            "INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] " +
            "INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] " +
            "INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId] " +
            "WHERE importAudit.[entityId2] IS NULL " +
            "UNION " +
            "SELECT lpp.[pspplspplID] AS [Id] FROM [dbo].[LinkPatchProduct] AS lpp " +
            "INNER JOIN [dbo].[ScanItems] AS detectedPatch ON lpp.[pspplID] = detectedPatch.[itempspplID] " +
            "INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] " +
            "INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] " +
            "INNER JOIN @pdocumentIds toExport ON toExport.[Uid] = importAudit.[documentId] " +
            "WHERE importAudit.[entityId2] IS NULL AND detectedPatch.[itemType] = 0 " +
            "UNION " +
            "SELECT detectedPatch.[itemspplID] AS [Id] FROM [dbo].[ScanItems] AS detectedPatch " +
            "INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] " +
            "INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] " +
            "INNER JOIN [dbo].[LinkDeploymentScanItems] AS individualPatchDeploy ON detectedPatch.[itemID] = individualPatchDeploy.[dsilitemID] " +
            "INNER JOIN [dbo].[PatchDeployments] AS deployment ON deployment.[pdID] = individualPatchDeploy.[dsilpdID] AND deployment.[pdID] = importAudit.[entityId2] " +
            "INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId] " +
            "UNION " +
            "SELECT deployedServicePack.[spplID] AS [Id] FROM [dbo].[LinkSPProduct] AS deployedServicePack " +
            "INNER JOIN [dbo].[LinkPatchProduct] AS spPatch ON deployedServicePack.[spplID] = spPatch.[pspplspplID] " +
            "INNER JOIN [dbo].[LinkDeploymentScanItems] AS spDeployment ON spPatch.[pspplID] = spDeployment.[dsilSPDeployed] " +
            "INNER JOIN [dbo].[ScanItems] AS detectedMissingSp ON detectedMissingSp.[itemID] = spDeployment.[dsilitemID] " +
            "INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedMissingSp.[itemMachineID] " +
            "INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] " +
            "INNER JOIN [dbo].[LinkDeploymentScanItems] AS individualPatchDeploy ON detectedMissingSp.[itemID] = individualPatchDeploy.[dsilitemID] " +
            "INNER JOIN [dbo].[PatchDeployments] AS deployment ON deployment.[pdID] = individualPatchDeploy.[dsilpdID] AND deployment.[pdID] = importAudit.[entityId2] " +
            "INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId] " +
            "UNION " +
            "SELECT sm.[smachOSID] AS [Id] FROM [dbo].[ScanMachines] AS sm " +
            "INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] " +
            "INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId] " +
            "WHERE importAudit.[entityId2] IS NULL AND sm.[smachOSID] IS NOT NULL ) " +
            "INSERT INTO @productLevelsToExport SELECT [Id] FROM ReferencedProductLevels; " +
            "SELECT sppl.[spplID], sppl.[spplprodID], sppl.[spplspID], sppl.[spplOrdinal], sppl.[uid], sppl.[lastRevisedOn], sppl.[endOflife] " +
            "FROM [dbo].[LinkSPProduct] AS sppl " +
            "INNER JOIN @productLevelsToExport AS productLevel ON sppl.[spplID] = productLevel.[Id]; " +
            "SELECT DISTINCT product.[prodID], product.[prodName], product.[prodIsCustom], product.[vendorId], product.[endOfLife], product.[endOfLifeUrl], product.[uid], product.[lastRevisedOn] " +
            "FROM [dbo].[Products] AS product " +
            "INNER JOIN [dbo].[LinkSPProduct] AS sppl ON sppl.[spplprodID] = product.[prodID] " +
            "INNER JOIN @productLevelsToExport AS productLevel ON productLevel.[Id] = sppl.[spplID]; " +
            "SELECT DISTINCT sp.[spID], sp.[spName] " +
            "FROM [dbo].[ServicePacks] AS sp " +
            "INNER JOIN [dbo].[LinkSPProduct] AS sppl ON sppl.[spplspID] = sp.[spID] " +
            "INNER JOIN @productLevelsToExport AS productLevel ON productLevel.[Id] = sppl.[spplID];";

        internal LinkSPProductPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal async Task<IList<LinkSPProductAccessor>> BulkMergeAndSelectAsync(IEnumerable<LinkSPProductAccessor> linkSPProduct, CancellationToken cancellationToken)
        {
            if (linkSPProduct == null)
            {
                throw new ArgumentNullException("linkSPProduct");
            }

            using (SqlCommand cmd = CreateBulkMergeAndSelectCommand(linkSPProduct))
            {
                return await PopulateListAsync<LinkSPProductAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<Tuple<IList<LinkSPProductAccessor>, IList<ProductsAccessor>, IList<ServicePacksAccessor>>> SelectByDocumentIdsAsync(UidCollection documentIds, CancellationToken cancellationToken)
        {
            if ((object)documentIds == null)
            {
                throw new ArgumentNullException("documentIds");
            }

            using (SqlCommand cmd = CreateSelectByDocumentIdsCommand(documentIds))
            {
                return await PopulateMultipleResultListAsync<LinkSPProductAccessor, ProductsAccessor, ServicePacksAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateBulkMergeAndSelectCommand(IEnumerable<LinkSPProductAccessor> linkSPProduct)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter parameter = cmd.Parameters.Add(new SqlParameter("@pLinkSPProduct", SqlDbType.Structured) { TypeName = "[dbo].[LinkSPProduct]" });
                parameter.Value = linkSPProduct.Any() ? linkSPProduct.Select(acc => acc.ToSqlDataRecord()) : null;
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

        private static SqlCommand CreateSelectByDocumentIdsCommand(UidCollection documentIds)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByDocumentIdsQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@pdocumentIds", SqlDbType.Structured) { TypeName = "[dbo].[UidSelection]" }).Value = documentIds;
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
