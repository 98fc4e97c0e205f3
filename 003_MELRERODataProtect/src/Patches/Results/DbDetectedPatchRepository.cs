/*
 * Reads detected patch data from the database. It returns a single detected patch, the language
 * ids of detected products, or a full patch export model. Each method takes its own connection
 * from the dispenser, opens it, runs its selects one after another, and disposes it before
 * binding. The two FindModelAsync overloads differ only in how they select machine deployment
 * information: one uses document ids, the other scan machine ids. Both then fill the export model
 * in CreatePatchExportModel. That method builds each part from the parts before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Patches.Results.DbAccess;
using MELRERO.Data.Protect.Scans.DbAccess;
using IDetectedPatchRepository = MELRERO.Data.Protect.Patches.Results.IDetectedPatchRepository;

namespace MELRERO.Data.Protect.Patches.Results
{
    public sealed class DbDetectedPatchRepository : IDetectedPatchRepository
    {
        /// <summary>
        /// Gives each public method a connection that it acquires, opens and disposes itself.
        /// </summary>
        readonly ConnectionDispenser _conn;

        /// <summary>
        /// Uses the connection string from the shared database configuration.
        /// </summary>
        public DbDetectedPatchRepository()
            : this(Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        public DbDetectedPatchRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Wraps an existing connection in the dispenser instead of building one from a connection
        /// string.
        /// </summary>
        public DbDetectedPatchRepository(DbAccessLayer.Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        public async Task<DetectedPatch> FindAsync(long id, CancellationToken cancellationToken)
        {
            ScanItemsAccessor accessor;
            PatchTraceAccessor traceAccessor;
            bool ignoreDetection;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                // The manager returns the ignore flag, the scan item and its trace together as one
                // tuple.
                var manager = new ScanItemsPersistManager(conn);
                (ignoreDetection, accessor, traceAccessor)  = await manager.SelectDetectedPatchByIdAsync(id, cancellationToken).ConfigureAwait(false);
            }
            // A missing scan item means no such detected patch, so the method returns null; the
            // trace accessor is passed on as returned.
            return accessor != null
                ? DetectedPatch.Bind(ignoreDetection, accessor, traceAccessor)
                : null;
        }

        public async Task<IReadOnlyList<int>> FindDetectedProductCulturesAsync(CancellationToken cancellationToken)
        {
            IReadOnlyList<int> langIds;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new ScanItemsPersistManager(conn);
                langIds = await manager.SelectDetectedProductLanguagesAsync(cancellationToken).ConfigureAwait(false);
            }
            // Returned as the manager produced it, with no filtering or sorting.
            return langIds;
        }

        public async Task<PatchExportModel> FindModelAsync(
            IEnumerable<Services.ImportExport.ResultImportExport> resultImportExports,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(resultImportExports, nameof(resultImportExports));
            // Each record adds its DocumentId; all four queries below are keyed by this set.
            var uids = new UidCollection(resultImportExports.Select(id => id.DocumentId));
            // Returns null rather than an empty model when there are no document ids.
            if (uids.Count == 0)
                return null; // Nothing to query, return early

            (IList<MachineDeploymentInformationAccessor>, IList<MachineDeploymentStatusAccessor>) machineDeploymentAccessors;
            PatchProductLevelModel productLevelAccessors;
            Tuple<IList<ScanItemsAccessor>, IList<PatchTraceAccessor>> scanItemsAccessors;
            Tuple<IList<LinkDeploymentScanItemsAccessor>, IList<ScanMachinesAccessor>, IList<PatchDeploymentsAccessor>> patchDeployResultAccessors;
            // All four selects run in turn on the same open connection, and their results are
            // bound into models only after it is disposed.
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var deploymentManager = new MachineDeploymentInformationPersistManager(conn);
                machineDeploymentAccessors = await deploymentManager.SelectByDocumentIdsAsync(uids, cancellationToken).ConfigureAwait(false);
                productLevelAccessors = await PatchProductLevelModel.SelectAsync(conn, uids, cancellationToken).ConfigureAwait(false);
                var scanItemsManager = new ScanItemsPersistManager(conn);
                scanItemsAccessors = await scanItemsManager.SelectByDocumentIdsAsync(uids, cancellationToken).ConfigureAwait(false);
                var linkManager = new LinkDeploymentScanItemsPersistManager(conn);
                patchDeployResultAccessors = await linkManager.SelectByDocumentIdsAsync(uids, cancellationToken).ConfigureAwait(false);
            }

            // Deployment information rows and status rows are combined into per-machine models
            // before the export model is built.
            IReadOnlyList<MachineDeploymentModel> machineDeploymentModels =
                    MachineDeploymentModel.Bind(machineDeploymentAccessors.Item1, machineDeploymentAccessors.Item2);

            return CreatePatchExportModel(resultImportExports, machineDeploymentModels, productLevelAccessors, scanItemsAccessors, patchDeployResultAccessors);
        }

        public async Task<PatchExportModel> FindModelAsync(
            IReadOnlyCollection<Services.ImportExport.MachineStateKey> machineStateKeys,
            IReadOnlyCollection<Services.ImportExport.ResultImportExport> resultImportExportAudits,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(machineStateKeys, nameof(machineStateKeys));
            Argument.NotNull(resultImportExportAudits, nameof(resultImportExportAudits));
            // Only an empty key set ends early; an empty audit list still runs the queries, with
            // no document ids.
            if (machineStateKeys.Count == 0)
                return null; // Nothing to query, return early

            var uids = new UidCollection(resultImportExportAudits.Select(importAudits => importAudits.DocumentId));
            // Machine state ids select the deployment information, and the audit document ids
            // drive the other three queries.
            var ids = new IdCollection(machineStateKeys.Select(bookmark => bookmark.MachineStateId));
            (IList<MachineDeploymentInformationAccessor>, IList<MachineDeploymentStatusAccessor>) machineDeploymentAccessors;
            PatchProductLevelModel productLevelAccessors;
            Tuple<IList<ScanItemsAccessor>, IList<PatchTraceAccessor>> scanItemsAccessors;
            Tuple<IList<LinkDeploymentScanItemsAccessor>, IList<ScanMachinesAccessor>, IList<PatchDeploymentsAccessor>> patchDeployResultAccessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var deploymentManager = new MachineDeploymentInformationPersistManager(conn);
                // Unlike the other overload, deployment information is selected by scan machine
                // ids, not by document ids.
                machineDeploymentAccessors = await deploymentManager.SelectByScanMachineIdsAsync(ids, cancellationToken).ConfigureAwait(false);
                productLevelAccessors = await PatchProductLevelModel.SelectAsync(conn, uids, cancellationToken).ConfigureAwait(false);
                var scanItemsManager = new ScanItemsPersistManager(conn);
                scanItemsAccessors = await scanItemsManager.SelectByDocumentIdsAsync(uids, cancellationToken).ConfigureAwait(false);
                var linkManager = new LinkDeploymentScanItemsPersistManager(conn);
                patchDeployResultAccessors = await linkManager.SelectByDocumentIdsAsync(uids, cancellationToken).ConfigureAwait(false);
            }

            IReadOnlyList<MachineDeploymentModel> machineDeploymentModels =
                    MachineDeploymentModel.Bind(machineDeploymentAccessors.Item1, machineDeploymentAccessors.Item2);
            return CreatePatchExportModel(resultImportExportAudits, machineDeploymentModels, productLevelAccessors, scanItemsAccessors, patchDeployResultAccessors);
        }

        static PatchExportModel CreatePatchExportModel(
            IEnumerable<Services.ImportExport.ResultImportExport> resultImportExports,
            IReadOnlyList<MachineDeploymentModel> machineDeploymentModels,
            PatchProductLevelModel patchProductLevelModel,
            Tuple<IList<ScanItemsAccessor>, IList<PatchTraceAccessor>> scanItemsAccessors,
            Tuple<IList<Deployments.DbAccess.LinkDeploymentScanItemsAccessor>, IList<Scans.DbAccess.ScanMachinesAccessor>, IList<Deployments.DbAccess.PatchDeploymentsAccessor>> patchDeployResultAccessors)
        {
            // Starts from the import/export records and the machine deployment models, then fills
            // the rest in dependency order.
            var patchExportModel = new PatchExportModel(resultImportExports, machineDeploymentModels);
            // Product levels come first, because the next call reads
            // patchExportModel.ProductLevels.
            patchExportModel.CreateProductLevels(patchProductLevelModel);
            patchExportModel.CreatePatchProductLevels(patchProductLevelModel, patchExportModel.ProductLevels);
            // Detected patches are linked to the patch-product levels built just before.
            patchExportModel.CreateDetectedPatchs(scanItemsAccessors.Item1, scanItemsAccessors.Item2, patchExportModel.PatchProductLevels);
            // This step comes last because it reads both PatchProductLevels and DetectedPatches;
            // moving it earlier would pass collections the model has not filled yet.
            patchExportModel.CreateIndividualPatchDeployResults(
                    patchDeployResultAccessors.Item1,
                    patchDeployResultAccessors.Item2,
                    patchDeployResultAccessors.Item3,
                    patchExportModel.PatchProductLevels,
                    patchExportModel.DetectedPatches);
            return patchExportModel;
        }
    }
}
