/*
 * Groups detected Linux patch records into one composite per deployment key, so catalog lookups
 * run once per key rather than once per record.
 */
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect.Nix;
using MELRERO.UI.Controllers.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.UI.Controllers.Nix
{
    using Protect = MELRERO.UI.Controllers.Configuration.Protect;
    internal static class DetectedPatchDetailCompositeStore
    {
        #region Methods

        internal static IReadOnlyCollection<DetectedPatchDetailComposite> Build(
            IReadOnlyCollection<MELRERO.Data.Protect.Nix.DetectedPatchDetail> detectedPatches,
            NixPatchCatalog catalog)
        {
            // No input returns a shared empty array without touching the catalog.
            if (detectedPatches.Count == 0)
            {
                return Array.Empty<DetectedPatchDetailComposite>();
            }

            var detectedPatchDetailItems = new Dictionary<DetectedPatchDeploymentKey, DetectedPatchDetailComposite>();
            // Records in the Informational install state are dropped unless the
            // ShowPatchInformationalItems setting is on.
            var detectedPatchItems = Protect.ShowPatchInformationalItems
                ? detectedPatches
                : detectedPatches.Where(p => p.DetectedPatch.InstallState != InstallState.Informational);

            foreach (var detectedPatch in detectedPatchItems)
            {
                var key = DetectedPatchDeploymentKey.Create(detectedPatch);

                // A repeated key only adds its machine to the existing composite. For example,
                // three records where two share a key give two composites, and one of them has an
                // AffectedMachineCount of two.
                if (detectedPatchDetailItems.TryGetValue(key, out var detectedPatchDetailItem))
                {
                    detectedPatchDetailItem.Associate(detectedPatch);
                    continue;
                }

                detectedPatchDetailItems[key] = new DetectedPatchDetailComposite(detectedPatch, catalog);
            }

            return detectedPatchDetailItems.Values;
        }

        #endregion
    }
}
