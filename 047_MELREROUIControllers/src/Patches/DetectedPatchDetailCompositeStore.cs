/*
 * Groups detected patch rows into one composite per distinct DetectedPatchKey. Informational and
 * product-level-missing rows are dropped unless the Protect settings ask to show them. Each
 * remaining row either joins the composite already stored for its key or starts a new one. Only
 * the first row of a key pays for catalog lookups: the CVE list, highest CVSS score, patch
 * information and content culture. Later rows with the same key only call Associate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect.Patches;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Patches;
    using Protect = MELRERO.UI.Controllers.Configuration.Protect;

/// <summary>Reduces a list of patches from which endpoint to which patch is applied/missing.</summary>
internal static class DetectedPatchDetailCompositeStore
{
    internal static IReadOnlyCollection<DetectedPatchDetailComposite> Build(IReadOnlyCollection<DetectedPatchDetail> patches, string downloadFolderPath, WindowsPatchCatalog model)
    {
        // Empty input returns a shared empty array before the settings or the catalog are read.
        if (patches.Count == 0)
            return Array.Empty<DetectedPatchDetailComposite>();

        var details = new Dictionary<DetectedPatchKey, DetectedPatchDetailComposite>();

        var allOfTheScanState = Protect.ShowPatchInformationalItems
            ? patches
            : patches.Where(p => p.ScanState != ItemType.Informational);

        foreach (var patch in Protect.ShowMissingProductLevelItems
            ? allOfTheScanState
            : allOfTheScanState.Where(p => p.ScanState != ItemType.ProductLevelMissing))
        {
            // The key copies the row's language id now, so a row with no language is keyed under a
            // null language even after SetCulture below.
            var key = DetectedPatchKey.Create(patch);
            if (details.TryGetValue(key, out var detail))
            {
                // A repeat key adds this row to the composite built from the first row, so that
                // first row's CVE, CVSS and culture data are used for all of them.
                detail.Associate(patch);
            }
            else
            {
                var cvesFormatted = CatalogDataController.FindCvesFormatted(patch.PatchUid, model.FindCveIdsByPatchId);
                var cvssHighest = CatalogDataController.FindHighestCvssScore(patch.PatchUid, model.FindCveIdsByPatchId);
                var information = CatalogDataController.GetPatchInformation(patch, model);
                // A row with no language is stamped with the en-US LCID before the culture lookup,
                // so every such row resolves a culture.
                if (!patch.LanguageId.HasValue)
                {
                    patch.SetCulture(new CultureInfo("en-US").LCID);
                }
                var productCulture = model.FindContentCultureInfo(patch.LanguageId ?? 0);
                details[key] = new DetectedPatchDetailComposite(key, patch, downloadFolderPath, information, cvesFormatted, cvssHighest, productCulture);
            }
        }

        // Returns the dictionary's value collection, one composite per key, with no promised
        // order.
        return details.Values;
    }
}
