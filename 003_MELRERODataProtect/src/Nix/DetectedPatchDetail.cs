/*
 * Joins detected patches to the scan-machine mapping they belong to and, where one exists, to the
 * deployment model recorded for them. Bind groups the patches by ScanMachineId, looks up the
 * mapping for each group and attaches the model keyed by the patch's Id. The result is a flat list
 * of details whose other properties read through to the mapping.
 */
namespace MELRERO.Data.Protect.Nix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MELRERO.Data.Protect.Nix.DbAccess;

    public sealed class DetectedPatchDetail
    {
        private readonly DetectedPatch _detectedPatch;
        private readonly MachineScanMappingAccessor _machineScanMappingAccessor;
        private readonly PatchDeploymentDetectedPatchModel _patchDeploymentDetectedPatchModel;

        /// <summary>
        /// Used when no deployment model matches the patch, which leaves
        /// PatchDeploymentDetectedPatchModel null.
        /// </summary>
        private DetectedPatchDetail(
            MachineScanMappingAccessor machineScanMappingAccessor,
            DetectedPatch detectedPatchAccessor)
        {
            _machineScanMappingAccessor = machineScanMappingAccessor;
            _detectedPatch = detectedPatchAccessor;
        }

        internal DetectedPatchDetail(
            MachineScanMappingAccessor machineScanMappingAccessor,
            DetectedPatch detectedPatchAccessor,
            PatchDeploymentDetectedPatchModel model)
            : this(machineScanMappingAccessor, detectedPatchAccessor)
        {
            _patchDeploymentDetectedPatchModel = model;
        }

        public DetectedPatch DetectedPatch => _detectedPatch;

        public int MachineId => _machineScanMappingAccessor.MachineId;

        public PatchDeploymentDetectedPatchModel PatchDeploymentDetectedPatchModel => _patchDeploymentDetectedPatchModel;

        public Guid? PlatformId => _machineScanMappingAccessor.NixOSId;

        public int ScanId => _machineScanMappingAccessor.ScanId;

        public int ScanMachineId => _machineScanMappingAccessor.ScanMachineId;

        internal static IReadOnlyList<DetectedPatchDetail> Bind(
            IList<MachineScanMappingAccessor> machineScanMappings,
            IList<DetectedPatchAccessor> detectedPatchAccessors,
            IEnumerable<PatchTraceAccessor> patchTraceAccessors,
            IReadOnlyList<PatchDeploymentDetectedPatchModel> models)
        {
            // ToDictionary throws if two mappings share a ScanMachineId.
            var mappingById = machineScanMappings.ToDictionary(accessor => accessor.ScanMachineId);
            var detectedPatchByMachineId = DetectedPatch.Bind(detectedPatchAccessors, patchTraceAccessors).ToLookup(item => item.ScanMachineId);
            // With no detected patches there is nothing to join, so the models and mappings are
            // ignored and an empty array is returned.
            if (detectedPatchByMachineId.Count == 0)
            {
                return new DetectedPatchDetail[0];
            }

            // Several models may share a DetectedPatchId, and only the first in input order is
            // kept. For example, models for patch 10 from deployments A and then B leave only A's
            // model.
            var modelsByDetectedPatchId = models.GroupBy(item => item.PatchDeploymentDetectedPatch.DetectedPatchId).ToDictionary(modelGroup => modelGroup.Key, modelGroup => modelGroup.First());
            var items = new List<DetectedPatchDetail>(detectedPatchByMachineId.Count);
            foreach (var detectedPatches in detectedPatchByMachineId)
            {
                // The indexer throws KeyNotFoundException if the patches name a ScanMachineId that
                // has no mapping.
                var scanMachineMapping = mappingById[detectedPatches.Key];
                var convertedItems = detectedPatches.Select(detectedPatch => BuildDetectedPatchDetail(detectedPatch, scanMachineMapping, modelsByDetectedPatchId));
                items.AddRange(convertedItems);
            }

            return items;
        }

        /// <summary>
        /// Example: patches 10 and 11 on one machine, with a model only for 10, give a detail
        /// holding that model and a detail whose model is null.
        /// </summary>
        private static DetectedPatchDetail BuildDetectedPatchDetail(DetectedPatch detectedPatch, MachineScanMappingAccessor scanMachineMapping, IReadOnlyDictionary<long, PatchDeploymentDetectedPatchModel> deployModelsByPatchId)
        {
            return deployModelsByPatchId.TryGetValue(detectedPatch.Id, out var model) 
                       ? new DetectedPatchDetail(scanMachineMapping, detectedPatch, model) 
                       : new DetectedPatchDetail(scanMachineMapping, detectedPatch);
        }
    }
}
