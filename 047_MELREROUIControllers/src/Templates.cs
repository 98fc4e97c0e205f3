/*
 * Holds, as one read-only result, the patch scan, asset scan and power state template lists that
 * FavoritesController loads together.
 */
using System.Collections.Generic;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;

namespace MELRERO.UI.Controllers
{
    public sealed class Templates
    {
        private readonly IReadOnlyList<AssetScanTemplateItem> _assetScanTemplates;
        private readonly IReadOnlyList<PatchScanTemplateItem> _patchScanTemplates;
        private readonly IReadOnlyList<PowerStateTemplateItem> _powerStateTemplates;

        /// <summary>
        /// Only code in this assembly can build instances; the parameters run patch, asset, power,
        /// which differs from the field order.
        /// </summary>
        internal Templates(
            IReadOnlyList<PatchScanTemplateItem> patchScanTemplates,
            IReadOnlyList<AssetScanTemplateItem> assetScanTemplates,
            IReadOnlyList<PowerStateTemplateItem> powerStateTemplates)
        {
            // Null lists are replaced by empty arrays, so each property always returns a non-null
            // list that callers can enumerate without checking.
            _patchScanTemplates = patchScanTemplates ?? new PatchScanTemplateItem[0];
            _assetScanTemplates = assetScanTemplates ?? new AssetScanTemplateItem[0];
            _powerStateTemplates = powerStateTemplates ?? new PowerStateTemplateItem[0];
        }

        public IReadOnlyList<AssetScanTemplateItem> AssetScanTemplates
        {
            get { return _assetScanTemplates; }
        }

        public IReadOnlyList<PatchScanTemplateItem> PatchScanTemplates
        {
            get { return _patchScanTemplates; }
        }

        public IReadOnlyList<PowerStateTemplateItem> PowerStateTemplates
        {
            get { return _powerStateTemplates; }
        }
    }
}
