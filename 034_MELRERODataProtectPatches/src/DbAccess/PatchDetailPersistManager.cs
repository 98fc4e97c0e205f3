using System;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
   [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
   internal sealed class PatchDetailPersistManager : Data.DbAccessLayer.PersistManagerBase
   {
      private const string SelectAllPatchesQuery = @"SELECT p.[patchQNumbers] AS [kb], p.[patchBulletinID] AS [bulletinId], p.[patchID] AS [patchId], p.[patchType], p.[patchLevel] AS isServicePack, p.[iavaId], lpp.[pspplMSSeverity] AS [vendorSeverity], lspp.[spplID] AS [productLevelId], prod.[prodName] AS [productName], prod.[uid] AS [productUid], lspp.[spplOrdinal] AS [servicePackOrdinal], sp.[spName] AS [servicePackName], lpp.[pspplAnnotation] AS [comment], lpp.[pspplCalvavexComment] AS [calvavexComment], lpp.[pspplID], p.[patchIsCustom] AS [isCustom], lpp.[patchUid], lpp.[lastRevisedOn] FROM [dbo].[ServicePacks] AS sp INNER JOIN [dbo].[LinkSPProduct] AS lspp ON sp.[spID] = lspp.[spplspID] INNER JOIN [dbo].[Products] AS prod ON prod.[prodID] = lspp.[spplprodID] INNER JOIN [dbo].[LinkPatchProduct] AS lpp ON lspp.[spplID] = lpp.[pspplspplID] INNER JOIN [dbo].[Patches] AS p ON p.[patchID] = lpp.[pspplpatchID];";

      private const string SelectPatchesByIdsQuery = @"SELECT p.[patchQNumbers] AS [kb], p.[patchBulletinID] AS [bulletinId], p.[patchID] AS [patchId], p.[patchType], p.[patchLevel] AS isServicePack, p.[iavaId], lpp.[pspplMSSeverity] AS [vendorSeverity], lspp.[spplID] AS [productLevelId], prod.[prodName] AS [productName], prod.[uid] AS [productUid], lspp.[spplOrdinal] AS [servicePackOrdinal], sp.[spName] AS [servicePackName], lpp.[pspplAnnotation] AS [comment], lpp.[pspplCalvavexComment] AS [calvavexComment], lpp.[pspplID], p.[patchIsCustom] AS [isCustom], lpp.[patchUid], lpp.[lastRevisedOn] FROM [dbo].[ServicePacks] AS sp INNER JOIN [dbo].[LinkSPProduct] AS lspp ON sp.[spID] = lspp.[spplspID] INNER JOIN [dbo].[Products] AS prod ON prod.[prodID] = lspp.[spplprodID] INNER JOIN [dbo].[LinkPatchProduct] AS lpp ON lspp.[spplID] = lpp.[pspplspplID] INNER JOIN [dbo].[Patches] AS p ON p.[patchID] = lpp.[pspplpatchID] INNER JOIN @pids AS userSelection ON userSelection.[Id] = lpp.[pspplID];";

      private const string SelectPatchesByScannedInventoryAndDateQuery = @"DECLARE @languageProductLevel TABLE ( [language] INT NULL, [spplID] INT NOT NULL, [assessedProduct] INT NOT NULL ); INSERT INTO @languageProductLevel SELECT DISTINCT ISNULL(si.[language], mm.[language]), lspp.[spplID], 1 AS [assessedProduct] FROM [dbo].[Scans] AS scan INNER JOIN [dbo].[ScanMachines] AS scanMachine ON scanMachine.[smachScanID] = scan.[ScanID] INNER JOIN [dbo].[ManagedMachines] AS mm ON mm.[mmKey] = scanMachine.[smachmmKey] INNER JOIN [dbo].[ScanItems] AS si ON si.[itemMachineID] = scanMachine.[smachID] INNER JOIN [dbo].[LinkSPProduct] AS lspp ON lspp.[spplID] = si.[itemspplID] WHERE scan.[scanType] = 1 AND scan.[ScanDate] > @pScanDate; WITH currentServicePacks( [language], [prodID], [ordinal] ) AS ( SELECT candidate.[language], lspp.[spplprodID] AS [prodID], lspp.[spplOrdinal] AS [ordinal] FROM [dbo].[LinkSPProduct] AS lspp INNER JOIN @languageProductLevel AS candidate ON candidate.[spplID] = lspp.[spplID] INNER JOIN [dbo].[Products] AS product ON product.[prodID] = lspp.[spplprodID] ) INSERT INTO @languageProductLevel SELECT candidate.[language], lspp.[spplID], 0 AS [assessedProduct] FROM [dbo].[LinkSPProduct] AS lspp INNER JOIN currentServicePacks AS candidate ON candidate.[prodID] = lspp.[spplprodID] WHERE lspp.[spplOrdinal] > ISNULL(candidate.[ordinal],-1); SELECT DISTINCT [language], [spplID] FROM @languageProductLevel; SELECT patch.patchQNumbers AS [kb], patch.patchBulletinID AS [bulletinId], patch.patchID AS [patchId], patch.[patchType], patch.[patchLevel] AS isServicePack, patch.[iavaId], lpp.[pspplMSSeverity] AS [vendorSeverity], lspp.[spplID] AS [productLevelId], product.[prodName] AS [productName], product.[uid] AS [productUid], lspp.[spplOrdinal] AS [servicePackOrdinal], servicepack.[spName] AS [servicePackName], lpp.[pspplAnnotation] AS [comment], lpp.[pspplCalvavexComment] AS [calvavexComment], lpp.[pspplID], patch.[patchIsCustom] AS [isCustom], lpp.[patchUid], lpp.[lastRevisedOn] FROM [dbo].[LinkSPProduct] AS lspp INNER JOIN @languageProductLevel AS candidate ON candidate.[spplID] = lspp.[spplID] INNER JOIN [dbo].[Products] AS product ON product.[prodID] = lspp.[spplprodID] INNER JOIN [dbo].[ServicePacks] AS servicePack ON servicePack.[spID] = lspp.[spplspID] INNER JOIN [dbo].[LinkPatchProduct] AS lpp ON lpp.[pspplspplID] = lspp.[spplID] INNER JOIN [dbo].[Patches] AS patch ON patch.[patchID] = lpp.[pspplpatchID] WHERE lpp.[lastRevisedOn] > @pRevisedOnDate AND candidate.[assessedProduct] = 1 AND ISNULL(patch.[patchType],0) <> 2 AND patch.[patchLevel] = 0 UNION SELECT patch.patchQNumbers AS [kb], patch.patchBulletinID AS [bulletinId], patch.patchID AS [patchId], patch.[patchType], patch.[patchLevel] AS isServicePack, patch.[iavaId], lpp.[pspplMSSeverity] AS [vendorSeverity], lspp.[spplID] AS [productLevelId], product.[prodName] AS [productName], product.[uid] AS [productUid], lspp.[spplOrdinal] AS [servicePackOrdinal], servicepack.[spName] AS [servicePackName], lpp.[pspplAnnotation] AS [comment], lpp.[pspplCalvavexComment] AS [calvavexComment], lpp.[pspplID], patch.[patchIsCustom] AS [isCustom], lpp.[patchUid], lpp.[lastRevisedOn] FROM [dbo].[Scans] AS scan INNER JOIN [dbo].[ScanMachines] AS scanMachine ON scanMachine.[smachScanID] = scan.[ScanID] INNER JOIN [dbo].[ScanItems] AS si ON si.[itemMachineID] = scanMachine.[smachID] INNER JOIN [dbo].[LinkPatchProduct] AS lpp ON lpp.[pspplID] = si.[itempspplID] INNER JOIN [dbo].[LinkSPProduct] AS lspp ON lspp.[spplID] = si.[itemspplID] INNER JOIN [dbo].[Products] AS product ON product.[prodID] = lspp.[spplprodID] INNER JOIN [dbo].[ServicePacks] AS servicePack ON servicePack.[spID] = lspp.[spplspID] INNER JOIN [dbo].[Patches] AS patch ON patch.[patchID] = lpp.[pspplpatchID] WHERE ( (si.[itemType] = 4 AND patch.[patchLevel] = 0) OR (si.[itemType] = 0 AND patch.[patchLevel] = 1) ) AND scan.[scanType] = 1 AND scan.[ScanDate] > @pScanDate;";

      private const string SelectMachineScanPatchItemsQuery = @"WITH MachineDetectedPatch(patchProductLevelId) AS ( SELECT DISTINCT detectedPatch.[itempspplID] AS patchProductLevelId FROM [dbo].[ScanItems] AS detectedPatch INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] WHERE sm.[smachScanId] = @pScanId AND sm.[smachmmKey] = @pManagedMachineId ) SELECT patch.[patchQNumbers] AS [kb], patch.[patchBulletinID] AS [bulletinId], patch.[patchID] AS [patchId], patch.[patchType], patch.[patchLevel] AS isServicePack, patch.[iavaId], patchProductLevel.[pspplMSSeverity] AS [vendorSeverity], productLevel.[spplID] AS [productLevelId], product.[prodName] AS [productName], product.[uid] AS [productUid], productLevel.[spplOrdinal] AS [servicePackOrdinal], sp.[spName] AS [servicePackName], patchProductLevel.[pspplAnnotation] AS [comment], patchProductLevel.[pspplCalvavexComment] AS [calvavexComment], patchProductLevel.[pspplID], patch.[patchIsCustom] AS [isCustom], patchProductLevel.[patchUid], patchProductLevel.[lastRevisedOn] FROM [dbo].[ServicePacks] AS sp INNER JOIN [dbo].[LinkSPProduct] AS productLevel ON sp.[spID] = productLevel.[spplspID] INNER JOIN [dbo].[Products] AS product ON product.[prodID] = productLevel.[spplprodID] INNER JOIN [dbo].[LinkPatchProduct] AS patchProductLevel ON productLevel.[spplID] = patchProductLevel.[pspplspplID] INNER JOIN [dbo].[Patches] AS patch ON patch.[patchID] = patchProductLevel.[pspplpatchID] INNER JOIN MachineDetectedPatch AS targetMachinePatch ON targetMachinePatch.[patchProductLevelId] = patchProductLevel.[pspplID]; SELECT detectedPatch.[itempspplID], detectedPatch.[itemID] AS [scanItemId], detectedPatch.[statusMessage], detectedPatch.[language], detectedPatch.[itemType], detectedPatch.[itemInstanceName], detectedPatch.[itemMachineID], lastDeploymentStatus.[deploymentState], detectedPatch.[installedBy], lastDeploymentStatus.[installedOn], lastDeploymentStatus.[isUninstall] FROM [dbo].[ScanItems] AS detectedPatch INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] LEFT OUTER JOIN ( SELECT patchInstall.[dsilDeployStatus] AS [deploymentState], patchInstall.[dsilitemID] AS [itemId], patchInstall.[installEnd] AS [installedOn], pd.[isUninstall] FROM [dbo].[LinkDeploymentScanItems] AS patchInstall INNER JOIN [dbo].[PatchDeployments] AS pd ON pd.[pdID] = patchInstall.[dsilpdID] INNER JOIN ( SELECT detected.[itemID] AS deployedItemId, MAX(deploy.[dsilStatusTime]) AS lastDeployment FROM [dbo].[ScanItems] AS detected INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detected.[itemMachineID] LEFT OUTER JOIN [dbo].[LinkDeploymentScanItems] AS deploy ON deploy.[dsilitemID] = detected.[itemID] WHERE sm.[smachScanID] = @pScanId AND sm.[smachmmKey] = @pManagedMachineId GROUP BY detected.[itemID] ) AS currentItemDeployment ON currentItemDeployment.[lastDeployment] = patchInstall.[dsilStatusTime] AND currentItemDeployment.[deployedItemId] = patchInstall.[dsilitemID] ) AS lastDeploymentStatus ON lastDeploymentStatus.[itemId] = detectedPatch.[itemID] WHERE sm.[smachScanID] = @pScanId AND sm.[smachmmKey] = @pManagedMachineId;";

      private const string SelectMachineScanPatchItemsByScanMachineIdQuery = @"[dbo].[PatchDetail_SelectMachineScanPatchItemsByScanMachineId]";

      private const string SelectMultipleMachineScanPatchItemsQuery = @"SELECT sm.[smachmmKey] AS machineId, sm.[smachID] AS scanMachineId, sm.[smachScanID] AS scanId, sm.[nixOSId] AS nixOSId FROM [dbo].[ScanMachines] AS sm INNER JOIN @pScanIdMachineIds AS selectedScanMachine ON sm.[smachScanID] = selectedScanMachine.[FirstId] AND sm.[smachmmKey] = selectedScanMachine.[SecondId]; SELECT p.[patchQNumbers] AS [kb], p.[patchBulletinID] AS [bulletinId], p.[patchID] AS [patchId], p.[patchType], p.[patchLevel] AS isServicePack, p.[iavaId], lpp.[pspplMSSeverity] AS [vendorSeverity], prodLevel.[spplID] AS [productLevelId], prod.[prodName] AS [productName], prod.[uid] AS [productUid], prodLevel.[spplOrdinal] AS [servicePackOrdinal], sp.[spName] AS [servicePackName], lpp.[pspplAnnotation] AS [comment], lpp.[pspplCalvavexComment] AS [calvavexComment], lpp.[pspplID], p.[patchIsCustom] AS [isCustom], lpp.[patchUid], lpp.[lastRevisedOn] FROM [dbo].[ServicePacks] AS sp INNER JOIN [dbo].[LinkSPProduct] AS prodLevel ON sp.[spID] = prodLevel.[spplspID] INNER JOIN [dbo].[Products] AS prod ON prod.[prodID] = prodLevel.[spplprodID] INNER JOIN [dbo].[LinkPatchProduct] AS lpp ON prodLevel.[spplID] = lpp.[pspplspplID] INNER JOIN [dbo].[Patches] AS p ON p.[patchID] = lpp.[pspplpatchID] WHERE lpp.[pspplID] IN ( SELECT DISTINCT scanItem.[itempspplID] FROM [dbo].[ScanItems] AS scanItem INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = scanItem.[itemMachineID] INNER JOIN @pScanIdMachineIds AS selectedScanMachine ON sm.[smachScanID] = selectedScanMachine.[FirstId] AND sm.[smachmmKey] = selectedScanMachine.[SecondId] ); SELECT si.[itempspplID], si.itemID AS [scanItemId], si.[statusMessage], si.[language], si.[itemType], si.[itemInstanceName], si.[itemMachineID], lastDeploymentStatus.[deploymentState], NULL AS [installedBy], lastDeploymentStatus.[installedOn], lastDeploymentStatus.[isUninstall] FROM [dbo].[ScanItems] AS si INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = si.[itemMachineID] LEFT OUTER JOIN ( SELECT dsi.[dsilDeployStatus] AS [deploymentState], dsi.[dsilitemID] AS [itemId], dsi.[installEnd] AS [installedOn], pd.[isUninstall] FROM [dbo].[LinkDeploymentScanItems] AS dsi INNER JOIN [dbo].[PatchDeployments] AS pd ON pd.[pdID] = dsi.[dsilpdID] INNER JOIN ( SELECT deployedItem.[itemID] AS deployedItemId, MAX( deployState.[dsilStatusTime] ) AS lastDeployment FROM [dbo].[ScanItems] AS deployedItem INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = deployedItem.[itemMachineID] LEFT OUTER JOIN [dbo].[LinkDeploymentScanItems] AS deployState ON deployState.[dsilitemID] = deployedItem.[itemID] GROUP BY deployedItem.itemID ) AS currentItemDeployments ON currentItemDeployments.[lastDeployment] = dsi.[dsilStatusTime] AND currentItemDeployments.[deployedItemId] = dsi.[dsilitemID] ) AS lastDeploymentStatus ON lastDeploymentStatus.[itemId] = si.[itemID] INNER JOIN @pScanIdMachineIds AS selectedScanMachine ON sm.[smachScanID] = selectedScanMachine.[FirstId] AND sm.[smachmmKey] = selectedScanMachine.[SecondId];";

      internal PatchDetailPersistManager(Connection connection)
         : base(connection)
      { }

      // Returns an <see cref="IList{T}" /> of <see cref="PatchDetailAccessor" /> instances
      internal async Task<IList<PatchDetailAccessor>> SelectAllPatchesAsync(
         CancellationToken cancellationToken)
      {
         using (var cmd = CreateSelectAllPatchesCommand())
         {
            return await PopulateListAsync<PatchDetailAccessor>(cmd, cancellationToken)
               .ConfigureAwait(continueOnCapturedContext: false);
         }
      }

      // Returns an <see cref="IList{T}" /> of <see cref="PatchDetailAccessor" /> instances
      internal async Task<IList<PatchDetailAccessor>> SelectPatchesByIdsAsync(
         IdCollection ids,
         CancellationToken cancellationToken)
      {
         if (null == ids) { throw new ArgumentNullException(nameof(ids)); }

         using (var cmd = CreateSelectPatchesByIdsCommand(ids))
         {
            return await PopulateListAsync<PatchDetailAccessor>(cmd, cancellationToken)
               .ConfigureAwait(continueOnCapturedContext: false);
         }
      }

      internal async Task<Tuple<IList<LanguageProductLevelMappingAccessor>, IList<PatchDetailAccessor>>> SelectPatchesByScannedInventoryAndDateAsync(
         DateTime? scanDate,
         DateTime? revisedOnDate,
         CancellationToken cancellationToken)
      {
         using (var cmd = CreateSelectPatchesByScannedInventoryAndDateCommand(
            scanDate,
            revisedOnDate))
         {
            return await PopulateMultipleResultListAsync<
               LanguageProductLevelMappingAccessor,
               PatchDetailAccessor>(cmd, cancellationToken)
               .ConfigureAwait(continueOnCapturedContext: false);
         }
      }

      internal async Task<Tuple<IList<PatchDetailAccessor>, IList<ScanItemSummaryAccessor>>> SelectMachineScanPatchItemsAsync(
         Int32 scanId,
         Int32 managedMachineId,
         CancellationToken cancellationToken)
      {
         using (var cmd = CreateSelectMachineScanPatchItemsCommand(scanId, managedMachineId))
         {
            return await PopulateMultipleResultListAsync<PatchDetailAccessor, ScanItemSummaryAccessor>(cmd, cancellationToken)
               .ConfigureAwait(continueOnCapturedContext: false);
         }
      }

      internal async Task<Tuple<IList<MachineScanMappingAccessor>, IList<PatchDetailAccessor>, IList<ScanItemSummaryAccessor>>> SelectMultipleMachineScanPatchItemsAsync(
         IdIdCollection scanIdMachineIds,
         CancellationToken cancellationToken)
      {
         if (null == scanIdMachineIds) { throw new ArgumentNullException(nameof(scanIdMachineIds)); }

         using (var cmd = CreateSelectMultipleMachineScanPatchItemsCommand(scanIdMachineIds))
         {
            return await PopulateMultipleResultListAsync<
               MachineScanMappingAccessor,
               PatchDetailAccessor,
               ScanItemSummaryAccessor>(cmd, cancellationToken)
               .ConfigureAwait(continueOnCapturedContext: false);
         }
      }

      private static SqlCommand CreateSelectAllPatchesCommand()
      {
         SqlCommand cmd = null;

         try
         {
            cmd = DbCommandFactory.Create(SelectAllPatchesQuery);

            cmd.CommandType = CommandType.Text;

            return cmd;
         }
         catch (Exception)
         {
            if (null != cmd)
            {
               cmd.Dispose();
            }

            throw;
         }
      }

      private static SqlCommand CreateSelectPatchesByIdsCommand(IdCollection ids)
      {
         SqlCommand cmd = null;

         try
         {
            cmd = DbCommandFactory.Create(SelectPatchesByIdsQuery);

            cmd.CommandType = CommandType.Text;

            var idsParameter = cmd.Parameters.Add("@pids", SqlDbType.Structured);
            idsParameter.TypeName = "[dbo].[IdSelection]";
            idsParameter.Value = ids;

            return cmd;
         }
         catch (Exception)
         {
            if (null != cmd)
            {
               cmd.Dispose();
            }

            throw;
         }
      }

      private static SqlCommand CreateSelectPatchesByScannedInventoryAndDateCommand(
         DateTime? scanDate,
         DateTime? revisedOnDate)
      {
         SqlCommand cmd = null;

         try
         {
            cmd = DbCommandFactory.Create(SelectPatchesByScannedInventoryAndDateQuery);

            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add("@pScanDate", SqlDbType.DateTime)
               .Value = scanDate.HasValue ? (Object)scanDate.GetValueOrDefault() : DBNull.Value;
            cmd.Parameters.Add("@pRevisedOnDate", SqlDbType.DateTime)
               .Value = revisedOnDate.HasValue ? (Object)revisedOnDate.GetValueOrDefault() : DBNull.Value;

            return cmd;
         }
         catch (Exception)
         {
            if (null != cmd)
            {
               cmd.Dispose();
            }

            throw;
         }
      }

      private static SqlCommand CreateSelectMachineScanPatchItemsCommand(
         Int32 scanId,
         Int32 managedMachineId)
      {
         SqlCommand cmd = null;

         try
         {
            cmd = DbCommandFactory.Create(SelectMachineScanPatchItemsQuery);

            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add("@pScanId", SqlDbType.Int)
               .Value = scanId;
            cmd.Parameters.Add("@pManagedMachineId", SqlDbType.Int)
               .Value = managedMachineId;

            return cmd;
         }
         catch (Exception)
         {
            if (null != cmd)
            {
               cmd.Dispose();
            }

            throw;
         }
      }

      private static SqlCommand CreateSelectMachineScanPatchItemsByScanMachineIdCommand(
         Guid scanGuid,
         Int32 scanMachineId)
      {
         SqlCommand cmd = null;

         try
         {
            cmd = DbCommandFactory.Create(SelectMachineScanPatchItemsByScanMachineIdQuery);

            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@pScanGuid", SqlDbType.UniqueIdentifier)
               .Value = scanGuid;
            cmd.Parameters.Add("@pScanMachineId", SqlDbType.Int)
               .Value = scanMachineId;
            cmd.Parameters.Add("@pScanMachineFound", SqlDbType.Bit)
               .Direction = ParameterDirection.Output;

            return cmd;
         }
         catch (Exception)
         {
            if (null != cmd)
            {
               cmd.Dispose();
            }

            throw;
         }
      }

      private static SqlCommand CreateSelectMultipleMachineScanPatchItemsCommand(
         IdIdCollection scanIdMachineIds)
      {
         SqlCommand cmd = null;

         try
         {
            cmd = DbCommandFactory.Create(SelectMultipleMachineScanPatchItemsQuery);

            cmd.CommandType = CommandType.Text;

            var scanIdMachineIdsParameter = cmd.Parameters.Add("@pScanIdMachineIds", SqlDbType.Structured);
            scanIdMachineIdsParameter.TypeName = "[dbo].[IdIdSelection]";
            scanIdMachineIdsParameter.Value = scanIdMachineIds;

            return cmd;
         }
         catch (Exception)
         {
            if (null != cmd)
            {
               cmd.Dispose();
            }

            throw;
         }
      }

      internal async Task<(Boolean scanMachineFound, IList<PatchDetailAccessor> results, IList<ScanItemSummaryAccessor> detectedOnSummaries)>
      SelectMachineScanPatchItemsByScanMachineIdAsync(
         Guid scanGuid,
         Int32 scanMachineId,
         CancellationToken cancellationToken)
      {
         using (SqlCommand cmd = CreateSelectMachineScanPatchItemsByScanMachineIdCommand(scanGuid, scanMachineId))
         {
            var results = await PopulateMultipleResultListAsync<PatchDetailAccessor, ScanItemSummaryAccessor>(
               cmd,
               cancellationToken)
               .ConfigureAwait(continueOnCapturedContext: false);
            var scanMachineFound = (Boolean)cmd.Parameters["@pScanMachineFound"].Value;
            return (scanMachineFound, results.Item1, results.Item2);
         }
      }
   }
}
