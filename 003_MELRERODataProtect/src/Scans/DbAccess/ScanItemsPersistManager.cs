using System;
using System.Linq;

namespace MELRERO.Data.Protect.Scans.DbAccess {
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ScanItemsPersistManager : MELRERO.Data.DbAccessLayer.PersistManagerBase {
        // Query to execute when executing the method BulkMergeAndSelect.
        private const string BulkMergeAndSelectQuery = "[dbo].[ScanItems_MergeAndSelect]";

        // Query to execute when executing the method SelectByDocumentIds.
        private const string SelectByDocumentIdsQuery = "DECLARE @detectedPatchesToExport AS [dbo].[IdSelection]; INSERT INTO @detectedPatchesToExport ( [Id] ) SELECT detectedPatch.[itemID] AS [Id] FROM [dbo].[ScanItems] AS detectedPatch INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId] WHERE importAudit.[entityId2] IS NULL; INSERT INTO @detectedPatchesToExport ( [Id] ) SELECT detectedPatch.[itemID] AS [Id] FROM [dbo].[ScanItems] AS detectedPatch INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = detectedPatch.[itemMachineID] INNER JOIN [dbo].[ResultImportExport] AS importAudit ON importAudit.[entityId1] = sm.[smachID] INNER JOIN [dbo].[LinkDeploymentScanItems] AS individualPatchDeploy ON detectedPatch.[itemID] = individualPatchDeploy.[dsilitemID] INNER JOIN [dbo].[PatchDeployments] AS deployment ON deployment.[pdID] = individualPatchDeploy.[dsilpdID] AND deployment.[pdID] = importAudit.[entityId2] INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId]; SELECT DISTINCT detectedPatch.[itemID], detectedPatch.[itempspplID], detectedPatch.[itemType], detectedPatch.[itemMachineID], detectedPatch.[statusMessage], detectedPatch.[statusMessageId], detectedPatch.[itemInstanceName], detectedPatch.[itemspplID], detectedPatch.[expectedTrace], detectedPatch.[actualTrace], detectedPatch.[patchTraceId], detectedPatch.[language], detectedPatch.[installedOn], detectedPatch.[installedBy], detectedPatch.[evidenceRule], detectedPatch.[installState] FROM [dbo].[ScanItems] AS detectedPatch INNER JOIN @detectedPatchesToExport AS toExport ON toExport.[Id] = detectedPatch.[itemID]; SELECT DISTINCT trace.[id], trace.[isFile], trace.[name], trace.[path] FROM [dbo].[PatchTrace] AS trace INNER JOIN [dbo].[ScanItems] AS detectedPatch ON detectedPatch.[patchTraceId] = trace.[id] INNER JOIN @detectedPatchesToExport AS toExport ON toExport.[Id] = detectedPatch.[itemID]";

        // Query to execute when executing the method SelectDetectedPatchById.
        private const string SelectDetectedPatchByIdQuery = "SELECT [itemID], [itempspplID], [itemType], [itemMachineID], [statusMessage], [statusMessageId], [itemInstanceName], [itemspplID], [expectedTrace], [actualTrace], [patchTraceId], [language], [installedOn], [installedBy], [evidenceRule], [installState] FROM [dbo].[ScanItems] WHERE [itemID] = @pid; SELECT trace.[id], trace.[isFile], trace.[name], trace.[path] FROM [dbo].[PatchTrace] AS trace INNER JOIN [dbo].[ScanItems] AS detectedPatch ON detectedPatch.[patchTraceId] = trace.[id] WHERE detectedPatch.[itemID] = @pid; SET @pIsServicePack = ( SELECT patch.[patchLevel] AS isServicePack FROM [dbo].[ScanItems] AS detectedPatch INNER JOIN [dbo].[LinkPatchProduct] AS patchAppliesTo ON detectedPatch.[itempspplID] = patchAppliesTo.[pspplID] INNER JOIN [dbo].[Patches] AS patch ON patch.[patchID] = patchAppliesTo.[pspplpatchID] WHERE detectedPatch.[itemID] = @pid )";

        // Query to execute when executing the method SelectDetectedProductLanguages.
        private const string SelectDetectedProductLanguagesQuery = "SELECT DISTINCT [language] FROM [dbo].[ScanItems] WHERE [language] IS NOT NULL";

        // An IEqualityComparer<ScanItemsAccessor> to compare the fields
        // corresponding to the columns [itemMachineID], [itempspplID], [itemInstanceName].
        private sealed class ScanItemsComparer : System.Collections.Generic.IEqualityComparer<ScanItemsAccessor> {

            /// <summary>
            /// Gets a value indicating whether two <see cref="ScanItemsAccessor"/> are equal with respect to the fields corresponding to the columns
            /// <c>[itemMachineID]</c>, <c>[itempspplID]</c>, <c>[itemInstanceName]</c>.
            /// </summary>
            /// <param name="x">One of the objects to compare.</param>
            /// <param name="y">The other of the objects to compare.</param>
            /// <returns>
            /// <see langword="true" /> if the objects are equal; otherwise, <see langword="false" />.
            /// </returns>
            public bool Equals(ScanItemsAccessor x, ScanItemsAccessor y) {
                if (ReferenceEquals(x, y)) {
                    return true;
                }

                if (x == null) {
                    return false;
                }

                if (y == null) {
                    return false;
                }

                return x.ItemMachineID == y.ItemMachineID
                    && x.ItempspplID == y.ItempspplID
                    && string.Equals(x.ItemInstanceName, y.ItemInstanceName, StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// Gets a hash code for a <see cref="ScanItemsAccessor"/>, based on the fields corresponding to the columns
            /// <c>[itemMachineID]</c>, <c>[itempspplID]</c>, <c>[itemInstanceName]</c>.
            /// </summary>
            /// <param name="obj">The object for which to retrieve a hash code.</param>
            /// <returns>A hash code for the object.</returns>
            /// <exception cref="ArgumentNullException">
            /// <paramref name="obj" /> is <see langword="null" />.
            /// </exception>
            public int GetHashCode(ScanItemsAccessor obj) {
                MELRERO.Core.Argument.NotNull(obj, "obj");
                return obj.ItemMachineID
                    ^ obj.ItempspplID
                    ^ (obj.ItemInstanceName != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(obj.ItemInstanceName) : 0);
            }
        } // ScanItemsComparer

        /// <summary>
        /// Executes the stored procedure [dbo].[ScanItems_MergeAndSelect].
        /// </summary>
        internal async System.Threading.Tasks.Task BulkMergeAsync(System.Collections.Generic.IEnumerable<ScanItemsAccessor> accessors, System.Threading.CancellationToken cancellationToken) {
            var scanItems = accessors.ToDictionary(
              accessor => accessor,
              new ScanItemsComparer());

            var output = await this.BulkMergeAndSelectAsync(
              scanItems.Values,
              cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            foreach (var o in output) {
                scanItems[o].ItemID = o.ItemID;
            }
        }

        /// <summary>
        /// Executes the SQL query <c>SELECT * FROM [dbo].[ScanItems] WHERE [itemID] = @pid</c>.
        /// </summary>
        internal async System.Threading.Tasks.Task<System.Tuple<bool, ScanItemsAccessor, MELRERO.Data.Protect.Patches.Results.DbAccess.PatchTraceAccessor>> SelectDetectedPatchByIdAsync(long id, System.Threading.CancellationToken cancellationToken) {
            bool isServicePack;
            System.Tuple<System.Collections.Generic.IList<ScanItemsAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Patches.Results.DbAccess.PatchTraceAccessor>> listOfTwo;
            using (var cmd = CreateSelectDetectedPatchByIdCommand(id)) {
                listOfTwo = await this.PopulateMultipleResultListAsync<ScanItemsAccessor, MELRERO.Data.Protect.Patches.Results.DbAccess.PatchTraceAccessor>(
                  cmd,
                  cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                isServicePack = cmd.Parameters["@pIsServicePack"].Value != DBNull.Value
                  ? (bool)cmd.Parameters["@pIsServicePack"].Value
                  : false;
            }

            return System.Tuple.Create(
              isServicePack,
              listOfTwo.Item1.Count == 0 ? null : listOfTwo.Item1[0],
              listOfTwo.Item2.Count == 0 ? null : listOfTwo.Item2[0]);
        }

        /// <summary>
        /// Executes the SQL query <c>SELECT DISTINCT [language] FROM [dbo].[ScanItems] WHERE [language] IS NOT NULL</c>.
        /// </summary>
        internal async System.Threading.Tasks.Task<System.Collections.Generic.IReadOnlyList<int>> SelectDetectedProductLanguagesAsync(System.Threading.CancellationToken cancellationToken) {
            using (var cmd = CreateSelectDetectedProductLanguagesCommand()) {
                return await this.PopulateTListAsync<int>(
                  cmd,
                  cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>Initializes a new instance of the <see cref="ScanItemsPersistManager" /> class.</summary>
        /// <param name="connection">The <see cref="MELRERO.Data.DbAccessLayer.Connection" />.</param>
        internal ScanItemsPersistManager(MELRERO.Data.DbAccessLayer.Connection connection)
            : base(connection) {
        }

        /// <summary>
        /// Executes the stored procedure [dbo].[ScanItems_MergeAndSelect].
        /// </summary>
        internal async System.Threading.Tasks.Task<System.Collections.Generic.IList<ScanItemsAccessor>> BulkMergeAndSelectAsync(System.Collections.Generic.IEnumerable<ScanItemsAccessor> scanItems, System.Threading.CancellationToken cancellationToken) {
            if (scanItems == null) {
                throw new ArgumentNullException("scanItems");
            }

            using (var cmd = CreateBulkMergeAndSelectCommand(scanItems)) {
                return await this.PopulateListAsync<ScanItemsAccessor>(
                  cmd,
                  cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Executes the query selecting the detected patches and their traces linked to the given documents.
        /// </summary>
        internal async System.Threading.Tasks.Task<System.Tuple<System.Collections.Generic.IList<ScanItemsAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Patches.Results.DbAccess.PatchTraceAccessor>>> SelectByDocumentIdsAsync(MELRERO.Data.DbAccessLayer.UidCollection documentIds, System.Threading.CancellationToken cancellationToken) {
            if (ReferenceEquals(documentIds, null)) {
                throw new ArgumentNullException("documentIds");
            }

            using (var cmd = CreateSelectByDocumentIdsCommand(documentIds)) {
                return await this.PopulateMultipleResultListAsync<ScanItemsAccessor, MELRERO.Data.Protect.Patches.Results.DbAccess.PatchTraceAccessor>(
                  cmd,
                  cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        #region Command creation methods

        /// <summary>
        /// Creates a <see cref="System.Data.SqlClient.SqlCommand"/> that can be
        /// used to execute the stored procedure [dbo].[ScanItems_MergeAndSelect].
        /// </summary>
        private static System.Data.SqlClient.SqlCommand CreateBulkMergeAndSelectCommand(System.Collections.Generic.IEnumerable<ScanItemsAccessor> scanItems) {
            System.Data.SqlClient.SqlCommand cmd = null;
            try {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Add parameter @pScanItems
                var __pscanItems=new System.Data.SqlClient.SqlParameter(
                "@pScanItems", System.Data.SqlDbType.Structured) { TypeName="[dbo].[ScanItems]" };
                cmd.Parameters.Add(__pscanItems).Value = !scanItems.Any() ? null : scanItems.Select(acc => acc.ToSqlDataRecord());

                return cmd;
            } catch (Exception) {
                if (cmd != null) {
                    cmd.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Creates a <see cref="System.Data.SqlClient.SqlCommand"/> that can be
        /// used to execute the query of the method SelectByDocumentIds.
        /// </summary>
        private static System.Data.SqlClient.SqlCommand CreateSelectByDocumentIdsCommand(MELRERO.Data.DbAccessLayer.UidCollection documentIds) {
            System.Data.SqlClient.SqlCommand cmd = null;
            try {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByDocumentIdsQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                // Add parameter @pdocumentIds
                var __pdocumentIds=new System.Data.SqlClient.SqlParameter(
                "@pdocumentIds", System.Data.SqlDbType.Structured) { TypeName="[dbo].[UidSelection]" };
                cmd.Parameters.Add(__pdocumentIds).Value = documentIds;

                return cmd;
            } catch (Exception) {
                if (cmd != null) {
                    cmd.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Creates a <see cref="System.Data.SqlClient.SqlCommand"/> that can be
        /// used to execute the query <c>SELECT * FROM [dbo].[ScanItems] WHERE [itemID] = @pid</c>.
        /// </summary>
        private static System.Data.SqlClient.SqlCommand CreateSelectDetectedPatchByIdCommand(long id) {
            System.Data.SqlClient.SqlCommand cmd = null;
            try {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectDetectedPatchByIdQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                // Add parameter @pid
                cmd.Parameters.Add("@pid", System.Data.SqlDbType.BigInt).Value = id;
                cmd.Parameters.Add("@pIsServicePack", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
                return cmd;
            } catch (Exception) {
                if (cmd != null) {
                    cmd.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Creates a <see cref="System.Data.SqlClient.SqlCommand"/> that can be
        /// used to execute the query <c>SELECT DISTINCT [language] FROM [dbo].[ScanItems] WHERE [language] IS NOT NULL</c>.
        /// </summary>
        private static System.Data.SqlClient.SqlCommand CreateSelectDetectedProductLanguagesCommand() {
            System.Data.SqlClient.SqlCommand cmd = null;
            try {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectDetectedProductLanguagesQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                return cmd;
            } catch (Exception) {
                if (cmd != null) {
                    cmd.Dispose();
                }

                throw;
            }
        }

        #endregion // Command creation methods
    }
}
