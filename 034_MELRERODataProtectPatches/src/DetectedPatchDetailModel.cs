/*
 * Joins scan item rows to patch detail rows through their shared PspplID and adds the matching
 * machine-scan mapping through SmachID, giving one read-only model per scan item that has a patch.
 * The two-list Bind passes no mappings to the three-list Bind, so models it returns carry a null
 * MachineScan.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Scans.DbAccess;


namespace MELRERO.Data.Protect.Patches {

    /// <summary>
    /// A POCO bind model for displaying retrieved <see cref="Patch"/> details.
    /// </summary>
    internal sealed class DetectedPatchDetailModel {

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="patchAccessor">Patch information.</param>
        /// <param name="scanItemAccessor">Scan item information.</param>
        /// <param name="machineScanAccessor">Machine-scan mapping information.</param>
        private DetectedPatchDetailModel(PatchDetailAccessor patchAccessor, ScanItemSummaryAccessor scanItemAccessor,
                                         MachineScanMappingAccessor machineScanAccessor) {
            _patch = patchAccessor;
            _scanItem = scanItemAccessor;
            _machineScan = machineScanAccessor;
        }

        /// <summary>
        /// Machine-scan mapping information.
        /// </summary>
        internal MachineScanMappingAccessor MachineScan { get { return _machineScan; } }

        /// <summary>
        /// Patch information.
        /// </summary>
        internal PatchDetailAccessor Patch { get { return _patch; } }
        
        /// <summary>
        /// Scan item information.
        /// </summary>
        internal ScanItemSummaryAccessor ScanItem { get { return _scanItem; } }


        internal static List<DetectedPatchDetailModel> Bind(IEnumerable<MachineScanMappingAccessor> machineScanMappings,
                                                            IList<PatchDetailAccessor> patchAccessors, IList<ScanItemSummaryAccessor> scanItemAccessors) {

            // ToDictionary throws ArgumentException on a duplicate key, so ScanMachineId must be
            // unique across the mappings and PspplID unique across the patch details.
            var machineScanById = machineScanMappings.ToDictionary(accessor => accessor.ScanMachineId);
            var patchAccessorsById = patchAccessors.ToDictionary(accessor => accessor.PspplID);

            // The scan item count is only an upper bound: items whose PspplID has no patch are
            // skipped. For example, items with PspplID 5 and 9 against patches holding only 5
            // yield one model.
            var resultList = new List<DetectedPatchDetailModel>(scanItemAccessors.Count);
            foreach (var scanItemAccessor in scanItemAccessors) {
                PatchDetailAccessor patchAccessor;
                if (patchAccessorsById.TryGetValue(scanItemAccessor.PspplID, out patchAccessor)) {
                    
                    MachineScanMappingAccessor mscAccessor;
                    // The result of TryGetValue is ignored on purpose. A missing SmachID leaves
                    // mscAccessor null, so the model is still built with no machine-scan data.
                    machineScanById.TryGetValue(scanItemAccessor.SmachID, out mscAccessor);
                    
                    var resultModel = new DetectedPatchDetailModel(patchAccessor, scanItemAccessor, mscAccessor);
                    resultList.Add(resultModel);
                }
            }

            return resultList;
        }

        internal static List<DetectedPatchDetailModel> Bind(IList<PatchDetailAccessor> patchDetails, IList<ScanItemSummaryAccessor> scanItems) {
            // With an empty mapping sequence every lookup misses, so each returned model has a
            // null MachineScan.
            return Bind(Enumerable.Empty<MachineScanMappingAccessor>(), patchDetails, scanItems);
        }

        #region Fields
        private readonly MachineScanMappingAccessor _machineScan; 
        private readonly PatchDetailAccessor _patch;
        private readonly ScanItemSummaryAccessor _scanItem;
        #endregion
    }
    
}
