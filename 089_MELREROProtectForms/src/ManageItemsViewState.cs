/*
 * Holds the five item lists for a manage-items view: patch scans, deployments, asset scans, power
 * status scans and script run results. The constructor checks each list with Argument.NotNull and
 * keeps the references it receives. The read-only properties hand those same references back.
 */
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Scans;
using Deploy = MELRERO.UI.Controllers.Deploy;

namespace MELRERO.Protect.Forms
{
    internal sealed class ManageItemsViewState
    {
        private readonly IReadOnlyList<ScanItem> _assetScanItems;
        private readonly IReadOnlyList<MELRERO.UI.Controllers.Deploy.DeploymentItem> _deploymentItems;
        private readonly IReadOnlyList<ScanItem> _patchScanItems;
        private readonly IReadOnlyList<ScanItem> _powerStatusItems;
        private readonly IReadOnlyList<PowerShellResultItem> _scriptRunItems;

        /// <summary>
        /// Three parameters share the type IReadOnlyList of ScanItem, so passing the patch, asset
        /// and power status lists in the wrong order still compiles and silently swaps them. The
        /// parameter order here also differs from the property order below.
        /// </summary>
        internal ManageItemsViewState(
            IReadOnlyList<ScanItem> patchScanItems,
            IReadOnlyList<MELRERO.UI.Controllers.Deploy.DeploymentItem> deploymentItems,
            IReadOnlyList<ScanItem> assetScanItems,
            IReadOnlyList<ScanItem> powerStatusItems,
            IReadOnlyList<PowerShellResultItem> scriptRunItems)
        {
            // All five checks run before any field is assigned, so a null list never leaves a
            // half-built object.
            Argument.NotNull(patchScanItems, nameof(patchScanItems));
            Argument.NotNull(deploymentItems, nameof(deploymentItems));
            Argument.NotNull(assetScanItems, nameof(assetScanItems));
            Argument.NotNull(powerStatusItems, nameof(powerStatusItems));
            Argument.NotNull(scriptRunItems, nameof(scriptRunItems));

            _patchScanItems = patchScanItems;
            _deploymentItems = deploymentItems;
            _assetScanItems = assetScanItems;
            _powerStatusItems = powerStatusItems;
            _scriptRunItems = scriptRunItems;
        }

        internal IReadOnlyList<ScanItem> AssetScanItems => _assetScanItems;
        internal IReadOnlyList<MELRERO.UI.Controllers.Deploy.DeploymentItem> DeploymentItems => _deploymentItems;
        internal IReadOnlyList<ScanItem> PatchScanItems => _patchScanItems;
        internal IReadOnlyList<ScanItem> PowerStatusItems => _powerStatusItems;
        internal IReadOnlyList<PowerShellResultItem> ScriptRunItems => _scriptRunItems;
    }
}
