namespace MELRERO.Data.CatalogData.Nix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Assessment;
    using Core;
    using Core.Collections.Generic;

    /// <summary>Defines a patch data catalog for a single linux distribution.</summary>
    public sealed class DistributionPatchCatalog : ILinuxCatalogPatchModel
    {
        private readonly CvePatchCatalog _cvePatchCatalog;
        private readonly Distribution _distribution;
        private readonly string _nameAbbreviated;
        private readonly NotificationCatalog _notificationCatalog;
        /// <summary>
        /// Patches keyed by patch Guid; replacement targets are resolved against this same map.
        /// </summary>
        private readonly IReadOnlyDictionary<Guid, NixPatch> _patches;
        private readonly EditableLookup<Guid, Platform> _platforms;
        private readonly Dictionary<Guid, ProductPlatform> _productPlatformByUid;
        private readonly IReadOnlyList<ProductVendorHierarchy> _productVendorHierarchy;
        /// <summary>
        /// Maps a replaced patch ID to the ID of the patch that replaces it.
        /// </summary>
        private readonly IReadOnlyDictionary<Guid, Guid> _replacementPatches;
        private readonly IReadOnlyDictionary<string, string> _resources;
        private readonly Version _version;

        internal DistributionPatchCatalog(
            Distribution distribution,
            string nameAbbreviated,
            Version version,
            CvePatchCatalog cvePatchCatalog,
            EditableLookup<Guid, Platform> platforms,
            IReadOnlyList<ProductVendorHierarchy> productVendorHierarchy,
            NotificationCatalog notificationCatalog,
            IReadOnlyDictionary<Guid, NixPatch> patches,
            IReadOnlyDictionary<string, string> resources,
            IReadOnlyDictionary<Guid, Guid> replacementPatches,
            Dictionary<Guid, ProductPlatform> productPlatformByUid)
        {
            _distribution = distribution;
            _nameAbbreviated = nameAbbreviated;
            _cvePatchCatalog = cvePatchCatalog;
            _version = version;
            _platforms = platforms;
            _productVendorHierarchy = productVendorHierarchy;
            _notificationCatalog = notificationCatalog;
            _replacementPatches = replacementPatches;
            _patches = patches;
            _productPlatformByUid = productPlatformByUid;
            _resources = resources;
        }

        /// <summary>Gets the name abbreviated.</summary>
        /// <value>The name abbreviated.</value>
        public string NameAbbreviated { get => _nameAbbreviated; }

        /// <summary>Gets the notification catalog.</summary>
        /// <value>The notification catalog.</value>
        public IReadOnlyList<Notification> Notifications { get => _notificationCatalog.Notifications; }

        /// <summary>Gets the patches.</summary>
        /// <value>The patches.</value>
        public IReadOnlyDictionary<Guid, NixPatch> Patches { get => _patches; }

        /// <summary>Gets the platforms.</summary>
        /// <value>The platforms.</value>
        public EditableLookup<Guid, Platform> Platforms { get => _platforms; }

        /// <summary>Gets the product platform by unique identifier.</summary>
        /// <value>The product platform by unique identifier.</value>
        public Dictionary<Guid, ProductPlatform> ProductPlatformByUid { get => _productPlatformByUid; }

        /// <summary>Gets the product vendor hierarchy.</summary>
        /// <value>The product vendor hierarchy.</value>
        public IReadOnlyList<ProductVendorHierarchy> ProductVendorHierarchy { get => _productVendorHierarchy; }

        /// <summary>Gets the replacement patches.</summary>
        /// <value>The replacement patches.</value>
        public IReadOnlyDictionary<Guid, Guid> ReplacementPatches { get => _replacementPatches; }

        /// <summary>Gets the resources.</summary>
        /// <value>The resources.</value>
        public IReadOnlyDictionary<string, string> Resources { get => _resources; }

        /// <summary>Gets the cve URL format string.</summary>
        /// <returns>The cve URL format as a string.</returns>
        public string CveUrlFormat()
        {
            // A missing key is logged but not thrown; the out variable is then null, so callers
            // may receive null here.
            if (!_resources.TryGetValue("cveUrlFormat", out var cvePatchSourceRegex))
            {
                Trace.Out()
                    .Error("{0} was not found in the resources.", "cveUrlFormat");
            }

            return cvePatchSourceRegex;
        }

        /// <summary>
        /// Finds notifications by patch id.
        /// </summary>
        /// <param name="patchUid">The patch unique identifier.</param>
        /// <returns>The <see cref="IReadOnlyCollection{Notification}"/>.</returns>
        public IReadOnlyCollection<Notification> FindNotificationsIdsByPatchId(Guid patchUid)
        {
            // Indexes the lookup directly and relies on it yielding an empty group for an unknown
            // patch rather than throwing.
            return _notificationCatalog.NotificationByPatchId[patchUid].AsReadOnlyCollection();
        }

        /// <summary>Finds the specified patch.</summary>
        /// <param name="patchUid">The patch uid.</param>
        /// <returns>The patch or null if not found.</returns>
        public NixPatch FindPatch(Guid patchUid)
        {
            // The public overload always traces a miss; the cross-catalog search uses the silent
            // internal overload.
            return FindPatch(patchUid, true);
        }

        /// <summary>Finds the IDs of the patches required to remediate the CVE.</summary>
        /// <param name="cveId">The Red Hat CVE ID (the name, e.g. CVE-1999-0199).</param>
        /// <returns>The list of patch IDs.</returns>
        /// <remarks><para>The list will be empty if the CVE could not be found.</para></remarks>
        public IReadOnlyCollection<Guid> FindPatchIdsByCve(string cveId)
        {
            // This public overload does no normalisation, so the ID must already match the stored
            // form exactly.
            Argument.NotNullOrEmpty(cveId, nameof(cveId));

            return FindPatchIdsByCve(cveId, true);
        }

        /// <summary>
        /// Finds a new patch that replaces the specified patch.
        /// </summary>
        /// <param name="patch">The patch.</param>
        /// <returns>The replacement patch, or null if not found.</returns>
        public NixPatch FindReplacedBy(NixPatch patch)
        {
            // Only patches marked as replaced are resolved; a null patch or one not replaced
            // returns null without tracing.
            if (patch == null || !patch.IsReplaced)
            {
                return null;
            }

            // A replaced patch without a mapping entry is logged as inconsistent data and yields
            // null.
            if (!_replacementPatches.TryGetValue(patch.Id, out var replacementPatchId))
            {
                Trace.Out()
                    .Warning("Invalid replaced patch, id {0}, missing replacement patch id", patch.Id);
                return null;
            }

            // The mapped ID must also exist in this distribution's patches; a dangling target
            // yields null.
            if (!_patches.TryGetValue(replacementPatchId, out var replacedByPatch))
            {
                Trace.Out()
                    .Warning("Replaced patch, id {0}, has an invalid replacement patch id {1}", patch.Id, replacementPatchId);
                return null;
            }

            return replacedByPatch;
        }

        /// <summary>Gets the linux security definition version.</summary>
        public Version ContentVersion { get => _version; }

        /// <summary>Gets cves.</summary>
        /// <value>The cves.</value>
        public IReadOnlyCollection<Cve> Cves { get => _cvePatchCatalog.Cves; }

        /// <summary>Gets a distribution.</summary>
        /// <value>The distribution.</value>
        public Distribution Distribution { get => _distribution; }

        /// <summary>Finds the cves.</summary>
        /// <param name="patchUid">The patch uid.</param>
        /// <returns>The read only collection.</returns>
        public IReadOnlyCollection<Cve> FindCvesByPatchId(Guid patchUid)
        {
            // Like the notification lookup, this depends on an unknown patch producing an empty
            // group.
            return _cvePatchCatalog.CveRatingsByPatchId[patchUid].AsReadOnlyCollection();
        }

        /// <summary>Selects all notifications.</summary>
        /// <returns>An array of notifications.</returns>
        public IReadOnlyCollection<Notification> SelectAllNotifications()
        {
            return _notificationCatalog.Notifications;
        }

        /// <summary>Selects all patches.</summary>
        /// <returns>An array of select patches.</returns>
        public IReadOnlyCollection<NixPatch> SelectAllPatches()
        {
            // Copies the values, so later callers cannot see or alter the dictionary's state
            // through the result.
            return _patches.Values.ToArray();
        }

        /// <summary>Selects all platforms.</summary>
        /// <returns>An array of select platforms.</returns>
        public IReadOnlyCollection<Platform> SelectAllPlatforms()
        {
            return _platforms.SelectMany(g => g).ToArray();
        }

        internal NixPatch FindPatch(Guid patchUid, bool traceWarning)
        {
            // GetValueOrDefault gives null for an unknown ID, so no exception on a miss.
            var patch = _patches.GetValueOrDefault(patchUid);
            // When tracing is off the null falls through to the final return, so both paths return
            // null on a miss.
            if (patch == null && traceWarning)
            {
                Trace.Out()
                    .Warning("Patch not found with ID {0}.", patchUid);
                return null;
            }

            return patch;
        }

        internal IReadOnlyCollection<Guid> FindPatchIdsByCve(string cveId, bool traceWarning)
        {
            // Exact, case-sensitive key match against the CVE map; callers normalise beforehand
            // when needed.
            if (_cvePatchCatalog.PatchIdsByCve.TryGetValue(cveId, out var patchIds))
            {
                return patchIds.AsReadOnlyCollection();
            }

            if (traceWarning)
            {
                Trace.Out()
                    .Warning("CVE not found with ID {0}.", cveId);
            }

            // A missing CVE always returns an empty array, with or without tracing.
            return Array.Empty<Guid>();
        }
    }
}
