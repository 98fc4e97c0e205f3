/*
 * Collects the entities needed to export patch scan and deployment results, filled in step by step
 * by internal Create methods that bind raw accessor rows into entities. Each step takes the output
 * of an earlier one through its parameters: product levels feed CreatePatchProductLevels, patch
 * product levels feed CreateDetectedPatchs, and detected patches plus patch product levels feed
 * CreateIndividualPatchDeployResults. Until its Create method has run, each list property returns
 * null, and calling a Create method again replaces its list.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Patches.Results.DbAccess;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Protect.ServicePacks.DbAccess;
using MELRERO.Data.Services.ImportExport;

namespace MELRERO.Data.Protect.Patches.Results
{
    public sealed class PatchExportModel
    {
        private readonly IReadOnlyList<MachineDeploymentModel> _machineDeploymentModels;
        /// <summary>
        /// A HashSet, so duplicate import/export records passed to the constructor are kept once,
        /// using that type's own equality.
        /// </summary>
        private readonly HashSet<ResultImportExport> _resultImportExports;

        private IReadOnlyList<DetectedPatch> _detectedPatches;
        private IReadOnlyList<IndividualPatchDeployResult> _individualPatchDeployResults;
        private IReadOnlyList<PatchDeployment> _patchDeployments;
        private IReadOnlyList<PatchProductLevel> _patchProductLevels;
        private IReadOnlyList<ProductLevel> _productLevels;
        /// <summary>
        /// Filled by CreateProductLevels and used there to bind product levels; no property exposes
        /// it.
        /// </summary>
        private IReadOnlyList<ServicePack> _servicePacks;

        internal PatchExportModel(
            IEnumerable<ResultImportExport> resultImportExports,
            IReadOnlyList<MachineDeploymentModel> machineDeploymentModels)
        {
            _resultImportExports = new HashSet<ResultImportExport>(resultImportExports);
            _machineDeploymentModels = machineDeploymentModels;
        }

        public IReadOnlyList<DetectedPatch> DetectedPatches
        {
            get { return _detectedPatches; }
        }

        public IReadOnlyList<IndividualPatchDeployResult> IndividualPatchDeployResults
        {
            get { return _individualPatchDeployResults; }
        }

        public IReadOnlyList<MachineDeploymentModel> MachineDeploymentModels
        {
            get { return _machineDeploymentModels; }
        }

        public IReadOnlyList<PatchDeployment> PatchDeployments
        {
            get { return _patchDeployments; }
        }

        public IReadOnlyList<PatchProductLevel> PatchProductLevels
        {
            get { return _patchProductLevels; }
        }

        public IReadOnlyList<ProductLevel> ProductLevels
        {
            get { return _productLevels; }
        }

        public IReadOnlyList<ResultImportExport> ResultImportExports
        {
            // Copies the set into a new array on each call; the order follows the HashSet, not the
            // input order.
            get { return _resultImportExports.ToArray(); }
        }

        internal void CreateDetectedPatchs(
            IList<ScanItemsAccessor> scanItemsAccessors,
            IList<PatchTraceAccessor> patchTraceAccessors,
            IReadOnlyList<PatchProductLevel> patchProductLevels)
        {
            _detectedPatches = DetectedPatch.Bind(scanItemsAccessors, patchTraceAccessors, patchProductLevels);
        }

        internal void CreateIndividualPatchDeployResults(
            IList<LinkDeploymentScanItemsAccessor> linkDeploymentScanItemsAccessors,
            IList<ScanMachinesAccessor> scanMachinesAccessors,
            IList<PatchDeploymentsAccessor> patchDeploymentsAccessors,
            IReadOnlyList<PatchProductLevel> patchProductLevels,
            IReadOnlyList<DetectedPatch> detectedPatches)
        {
            // Scan machines are bound here only to resolve references and are not kept on the
            // model.
            var scanMachines = ScanMachine.Bind(scanMachinesAccessors);

            // Deployments are stored before the results are bound, so PatchDeployments is set even
            // if IndividualPatchDeployResult.Bind then throws.
            _patchDeployments = PatchDeployment.Bind(patchDeploymentsAccessors);

            // The product levels passed in must include every level a detected patch or a deployed
            // service pack refers to; otherwise Bind throws InvalidDataException.
            _individualPatchDeployResults = IndividualPatchDeployResult.Bind(
                linkDeploymentScanItemsAccessors,
                _patchDeployments,
                detectedPatches,
                scanMachines,
                patchProductLevels);
        }

        internal void CreatePatchProductLevels(
            PatchProductLevelModel patchProductLevelModel,
            IReadOnlyList<ProductLevel> productLevels)
        {
            // Patches are bound from the same model whose link rows join them to product levels.
            var patches = Patch.Bind(patchProductLevelModel.PatchAccessors);

            // The product levels passed in are used as given, so callers normally pass the
            // ProductLevels built by CreateProductLevels.
            _patchProductLevels = PatchProductLevel.Bind(
                patchProductLevelModel.LinkPatchProductLevelAccessors,
                patches,
                productLevels);
        }

        internal void CreateProductLevels(PatchProductLevelModel patchProductLevelModel)
        {
            // Service packs are bound first because ProductLevel.Bind combines them with products
            // through the link rows.
            _servicePacks = ServicePack.Bind(patchProductLevelModel.ServicePacksAccessors);

            var products = Product.Bind(patchProductLevelModel.ProductAccessors);

            _productLevels = ProductLevel.Bind(
                patchProductLevelModel.LinkSpProductAccessors,
                products,
                _servicePacks);
        }
    }
}
