/*
 * Read-only view of a Linux patch catalog: its content version, its distribution, all its CVEs,
 * notifications, patches and platforms, and the CVEs tied to one patch uid. Cve and
 * DetectableProduct are aliased to the Assessment types.
 */
using System;
using System.Collections.Generic;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines;
using Cve = MELRERO.Data.CatalogData.Assessment.Cve;
using DetectableProduct = MELRERO.Data.CatalogData.Assessment.DetectableProduct;

namespace MELRERO.Data.CatalogData.Nix
{
    public interface ILinuxCatalogPatchModel
    {
        Version ContentVersion { get; }

        IReadOnlyCollection<Cve> Cves { get; }

        Distribution Distribution { get; }

        IReadOnlyCollection<Cve> FindCvesByPatchId(Guid patchUid);

        IReadOnlyCollection<Notification> SelectAllNotifications();

        IReadOnlyCollection<NixPatch> SelectAllPatches();

        IReadOnlyCollection<Platform> SelectAllPlatforms();
    }
}
