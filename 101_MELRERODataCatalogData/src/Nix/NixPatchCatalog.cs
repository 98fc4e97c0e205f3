namespace MELRERO.Data.CatalogData.Nix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Assessment;
    using Core;

    /// <summary>Defines the nix patch data catalog.</summary>
    public sealed class NixPatchCatalog
    {
        /// <summary>
        /// Holds each CVE once across all distributions, while patch keys and platforms below are
        /// simply concatenated and may repeat.
        /// </summary>
        private readonly IReadOnlyList<Cve> _cves;
        private readonly IReadOnlyList<DistributionPatchCatalog> _distributionPatchCatalogs;
        private readonly IReadOnlyList<Guid> _patchKeys;
        private readonly IReadOnlyList<Platform> _platforms;

        /// <summary>
        /// Keeps the given list as is, so distribution order decides which catalog answers first in
        /// the per-patch lookups.
        /// </summary>
        internal NixPatchCatalog(IReadOnlyList<DistributionPatchCatalog> distributionPatchCatalogs)
        {
            _distributionPatchCatalogs = distributionPatchCatalogs;
            _cves = distributionPatchCatalogs
                .SelectMany(catalog => catalog.Cves)
                .Distinct()
                .ToArray();
            // Patch keys are not de-duplicated, so a key present in two distribution catalogs
            // appears twice.
            _patchKeys = distributionPatchCatalogs
                .SelectMany(catalog => catalog.Patches.Select(patch => patch.Key))
                .ToArray();
            _platforms = distributionPatchCatalogs
                .SelectMany(catalog => catalog.Platforms.SelectMany(platformGrouping => platformGrouping))
                .ToArray();
        }

        /// <summary>Gets cves.</summary>
        /// <value>The cves.</value>
        public IReadOnlyList<Cve> Cves { get => _cves; }

        /// <summary>Gets the patch keys.</summary>
        /// <value>The patch keys.</value>
        public IReadOnlyList<Guid> PatchKeys { get => _patchKeys; }

        /// <summary>Get all platforms.</summary>
        /// <value>The platforms.</value>
        public IReadOnlyList<Platform> Platforms { get => _platforms; }

        /// <summary>Gets the cve URL format.</summary>
        /// <param name="distribution">The distribution.</param>
        /// <returns>The string.</returns>
        public string CveUrlFormat(Distribution distribution)
        {
            // SingleOrDefault throws if two catalogs share a distribution, so the list must hold
            // at most one catalog per distribution.
            var catalog = _distributionPatchCatalogs.SingleOrDefault(c => c.Distribution == distribution);
            if (catalog == null)
            {
                Trace.Out()
                    .Error("{0} was not found in the resources.", "cveUrlFormat");
                // An unknown distribution yields an empty string rather than null.
                return string.Empty;
            }

            return catalog.CveUrlFormat();
        }

        /// <summary>
        /// Finds a linux catalog patch model by distribution.
        /// </summary>
        /// <param name="distribution">The distribution.</param>
        /// <returns>The <see cref="DistributionPatchCatalog"/>.</returns>
        public DistributionPatchCatalog FindCatalogByDistribution(Distribution distribution)
        {
            return _distributionPatchCatalogs.SingleOrDefault(catalog => catalog.Distribution == distribution);
        }

        /// <summary>Finds the cves.</summary>
        /// <param name="patchUid">The patch uid.</param>
        /// <returns>The read only collection.</returns>
        public IReadOnlyCollection<Cve> FindCvesByPatchId(Guid patchUid)
        {
            Argument.NotEmpty(patchUid, nameof(patchUid));

            // Returns the first catalog with a non-empty result; CVEs for the same patch in later
            // catalogs are not merged in.
            foreach (var catalog in _distributionPatchCatalogs)
            {
                var cves = catalog.FindCvesByPatchId(patchUid);
                if (cves.Count > 0)
                {
                    return cves;
                }
            }

            // An unknown patch gives an empty collection, never null.
            return Array.Empty<Cve>();
        }

        /// <summary>
        /// Finds notifications by patch.
        /// </summary>
        /// <param name="patchUid">The patch unique identifier.</param>
        /// <returns>the <see cref="IReadOnlyCollection{Notification}"/>.</returns>
        public IReadOnlyCollection<Notification> FindNotificationsIdsByPatchId(Guid patchUid)
        {
            Argument.NotEmpty(patchUid, nameof(patchUid));
            // First non-empty match wins, in the same order as the CVE lookup above.
            foreach (var catalog in _distributionPatchCatalogs)
            {
                var notifications = catalog.FindNotificationsIdsByPatchId(patchUid);
                if (notifications.Count > 0)
                {
                    return notifications;
                }
            }

            return Array.Empty<Notification>();
        }

        /// <summary>
        /// Finds the patch.
        /// </summary>
        /// <param name="patchUid">The patch uid.</param>
        /// <returns>The <see cref="NixPatch"/> and <see cref="DistributionPatchCatalog"/>.</returns>
        public (NixPatch, DistributionPatchCatalog) FindPatch(Guid patchUid)
        {
            Argument.NotEmpty(patchUid, nameof(patchUid));
            foreach (var distributionPatchCatalog in _distributionPatchCatalogs)
            {
                // Passes false so a miss in one distribution is not traced, since the patch is
                // expected to live in just one of them.
                var patch = distributionPatchCatalog.FindPatch(patchUid, false);
                if (patch != null)
                {
                    return (patch, distributionPatchCatalog);
                }
            }

            // Both tuple parts are null when no catalog holds the patch.
            return (null, null);
        }

        /// <summary>Finds the IDs of the patches required to remediate the CVE.</summary>
        /// <param name="cveId">The Red Hat CVE ID (the name, e.g. CVE-1999-0199).</param>
        /// <returns>The list of patch IDs.</returns>
        /// <remarks><para>The list will be empty if the CVE could not be found.</para></remarks>
        public IReadOnlyCollection<Guid> FindPatchIdsByCve(string cveId)
        {
            Argument.NotNullOrEmpty(cveId, nameof(cveId));

            // The ID is trimmed and upper-cased once per catalog, so " cve-2020-1 " and
            // "CVE-2020-1" match the same key; a patch shared by catalogs appears once.
            return _distributionPatchCatalogs
                .SelectMany(catalog => catalog.FindPatchIdsByCve(cveId.Trim().ToUpperInvariant(), false))
                .Distinct()
                .ToArray();
        }

        /// <summary>Finds the IDs of the patches required to remediate the CVE.</summary>
        /// <param name="cveIds">The Red Hat CVE ID (the name, e.g. CVE-1999-0199).</param>
        /// <remarks><para>The list will be empty if the CVE could not be found.</para></remarks>
        public (IReadOnlyCollection<Guid> PatchKeys, IReadOnlyList<string> InvalidItems) FindPatchIdsByCves(IReadOnlyCollection<string> cveIds)
        {
            // Input IDs are not de-duplicated, so a repeated unknown CVE is listed once per
            // occurrence.
            Argument.NotNullOrEmpty(cveIds, nameof(cveIds));

            var patchIds = new HashSet<Guid>();
            var cves = new List<string>();
            foreach (var cveId in cveIds)
            {
                var patches = FindPatchIdsByCve(cveId);
                if (patches.Count == 0)
                {
                    // Unmatched IDs are kept in their original, untrimmed form so callers can
                    // report them as given.
                    cves.Add(cveId);
                    continue;
                }

                // The set keeps patch IDs unique when several CVEs map to the same patch.
                patchIds.UnionWith(patches);
            }

            return (patchIds, cves);
        }

        /// <summary>Create an instance of <see cref="NixPatchCatalog"/> class.</summary>
        public static NixPatchCatalog Create(IReadOnlyList<DistributionPatchCatalog> distributionCatalogs)
        {
            // Rejects a null or empty list here; the internal constructor performs no checks.
            Argument.NotNullOrEmpty(distributionCatalogs, nameof(distributionCatalogs));
            return new NixPatchCatalog(distributionCatalogs);
        }
    }
}
