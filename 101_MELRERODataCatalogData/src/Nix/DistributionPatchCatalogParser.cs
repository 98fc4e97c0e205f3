/*
 * Builds one distribution's patch catalog from a single package file by running several parsers as
 * thread-pool tasks, each opening its own SecurePackageAccessor on the same path. Platforms are
 * parsed first because their filtered ids limit patch parsing. Notifications, products, patches
 * and resources are then parsed concurrently. The filtered patch ids then feed the CVE and
 * replacement-patch parsers. While those two run, the package version is read and the
 * product/platform map and notification binding are built on the calling thread, and all the
 * results are passed to the DistributionPatchCatalog constructor.
 */
namespace MELRERO.Data.CatalogData.Nix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Assessment;
    using MELRERO.Core;
    using MELRERO.Engines.Packaging;

    /// <summary>Defines a patch data catalog parser for a single linux distribution.</summary>
    public static class DistributionPatchCatalogParser
    {
        /// <summary>
        /// Entry name handed to CvePatchCatalog.Parse; the replacement entry below goes to
        /// ParseReplacementPatches in the same way.
        /// </summary>
        private const string CvePatchXmlPath = "cvePatches.xml";
        private const string ReplacementPatchesXmlPath = "replacementPatches.xml";
        /// <summary>
        /// This identity and _securePackageKey are passed with the path to every
        /// SecurePackageAccessor.Open in this class, so a change here affects all parsers together.
        /// </summary>
        private const string SecurePackageIdentity = "Quamenia";

        /// <summary>Asynchronously creates the distribution patch catalog from the patch data catalog file.</summary>
        /// <param name="distribution">The distribution.</param>
        /// <param name="contentNameAbbreviated">The abbreviated content name used to identify the corresponding patch data.</param>
        /// <param name="nixPatchDataCatalogPath">Full pathname of the nix patch data catalog file.</param>
        /// <returns>The linux catalog content <see cref="DistributionPatchCatalog"/>.</returns>
        public static async Task<DistributionPatchCatalog> CreateAsync(
            Distribution distribution,
            string contentNameAbbreviated,
            string nixPatchDataCatalogPath)
        {
            // Only the two strings are validated; distribution is passed straight through to
            // Platform.Parse and the catalog.
            Argument.NotNullOrEmpty(contentNameAbbreviated, nameof(contentNameAbbreviated));
            Argument.NotNullOrEmpty(nixPatchDataCatalogPath, nameof(nixPatchDataCatalogPath));

            // Awaited on its own before anything else starts, because filteredPlatformIds is an
            // input to ParsePatchesAsync.
            var (platforms, filteredPlatformIds) = await ParsePlatformsAsync(distribution, nixPatchDataCatalogPath).ConfigureAwait(false);
            // These four tasks are started without awaiting, so they run concurrently, each with a
            // separate accessor.
            var findNotificationData = ParseNotificationsAsync(nixPatchDataCatalogPath);
            var findProductData = ParseProductsAsync(nixPatchDataCatalogPath);
            var findPatches = ParsePatchesAsync(nixPatchDataCatalogPath, filteredPlatformIds);
            var findResources = ParseResourcesAsync(nixPatchDataCatalogPath);

            // Waiting for all four lets the Result reads below return without blocking; if any
            // task faults, the await throws and no catalog is built.
            await Task.WhenAll(findNotificationData, findProductData, findPatches, findResources).ConfigureAwait(false);

            // Both tasks need the patch ids filtered by NixPatch.Parse, so they can start only
            // now; they keep running while the version and maps are built below.
            var findCveData = ParseCvePatchesAsync(nixPatchDataCatalogPath, findPatches.Result.FilteredPatchIds);
            var findReplacementPatches = ParseReplacementPatchesAsync(nixPatchDataCatalogPath, findPatches.Result.FilteredPatchIds);

            Version version;
            // A short-lived accessor is opened only to read the package version and is disposed
            // right after.
            using (var accessor = SecurePackageAccessor.Open(nixPatchDataCatalogPath, SecurePackageIdentity, _securePackageKey))
            {
                version = accessor.Version;
                Trace.Out().Verbose("Package version: {0}.", version);
            }

            // Products from every vendor hierarchy and every platform in the lookup become
            // ProductPlatform entries; Union drops entries that ProductPlatform equality treats as
            // equal, and any two remaining entries sharing an Id make ToDictionary throw.
            var productPlatformByUid = findProductData.Result
                .SelectMany(j => j.SelectAllProducts())
                .Select(product => new ProductPlatform(product.Uid, product.ProductName, product.EndOfLife))
                .Union(platforms.SelectMany(group => group)
                .Select(platform => new ProductPlatform(platform.Id, platform.Name, platform.EndOfLife)))
                .ToDictionary(item => item.Id);

            // Binds the parsed notifications to the patch objects; done before the final await so
            // it overlaps the CVE and replacement parsing.
            var notificationCatalog = NotificationCatalog.Bind(
                    findNotificationData.Result,
                    findPatches.Result.Patches.Values);

            // Both late tasks must finish before their Result is read for the constructor.
            await Task.WhenAll(findCveData, findReplacementPatches).ConfigureAwait(false);

            return new DistributionPatchCatalog(
                        distribution,
                        contentNameAbbreviated,
                        version,
                        findCveData.Result,
                        platforms,
                        findProductData.Result,
                        notificationCatalog,
                        findPatches.Result.Patches,
                        findResources.Result,
                        findReplacementPatches.Result,
                        productPlatformByUid);
        }

        private static Task<CvePatchCatalog> ParseCvePatchesAsync(string nixPatchDataCatalogPath, ISet<int> filteredPatchIds)
        {
            return Task.Run(() =>
            {
                using var accessor = SecurePackageAccessor.Open(nixPatchDataCatalogPath, SecurePackageIdentity, _securePackageKey);
                return CvePatchCatalog.Parse(accessor, CvePatchXmlPath, filteredPatchIds);
            });
        }

        private static Task<IReadOnlyList<Notification>> ParseNotificationsAsync(string nixPatchDataCatalogPath)
        {
            return Task.Run(() =>
            {
                using var accessor = SecurePackageAccessor.Open(nixPatchDataCatalogPath, SecurePackageIdentity, _securePackageKey);
                return Notification.Parse(accessor);
            });
        }

        /// <summary>
        /// Returns the patches keyed by Guid together with the int id set that CreateAsync forwards
        /// to the CVE and replacement parsers.
        /// </summary>
        private static Task<(IReadOnlyDictionary<Guid, NixPatch> Patches, ISet<int> FilteredPatchIds)> ParsePatchesAsync(string nixPatchDataCatalogPath, ISet<int> filteredPlatformIds)
        {
            return Task.Run(() =>
            {
                using var accessor = SecurePackageAccessor.Open(nixPatchDataCatalogPath, SecurePackageIdentity, _securePackageKey);
                return NixPatch.Parse(accessor, filteredPlatformIds);
            });
        }

        /// <summary>
        /// The tuple element named Patches holds the platform lookup and FilteredPatchIds holds the
        /// set passed on to ParsePatchesAsync.
        /// </summary>
        private static Task<(EditableLookup<Guid, Platform> Patches, ISet<int> FilteredPatchIds)> ParsePlatformsAsync(Distribution distribution, string nixPatchDataCatalogPath)
        {
            return Task.Run(() =>
            {
                using var accessor = SecurePackageAccessor.Open(nixPatchDataCatalogPath, SecurePackageIdentity, _securePackageKey);
                return Platform.Parse(distribution, accessor);
            });
        }

        private static Task<IReadOnlyList<ProductVendorHierarchy>> ParseProductsAsync(string nixPatchDataCatalogPath)
        {
            return Task.Run(() =>
            {
                using var accessor = SecurePackageAccessor.Open(nixPatchDataCatalogPath, SecurePackageIdentity, _securePackageKey);
                return ProductVendorHierarchy.Parse(accessor);
            });
        }

        /// <summary>
        /// The returned map goes to DistributionPatchCatalog, whose FindReplacedBy looks up a patch
        /// id in it and resolves the mapped id against the patch dictionary.
        /// </summary>
        private static Task<IReadOnlyDictionary<Guid, Guid>> ParseReplacementPatchesAsync(string nixPatchDataCatalogPath, ISet<int> filteredPatchIds)
        {
            return Task.Run(() =>
            {
                using var accessor = SecurePackageAccessor.Open(nixPatchDataCatalogPath, SecurePackageIdentity, _securePackageKey);
                return WindowsPatchCatalogReader.ParseReplacementPatches(accessor, ReplacementPatchesXmlPath, filteredPatchIds);
            });
        }

        private static Task<IReadOnlyDictionary<string, string>> ParseResourcesAsync(string nixPatchDataCatalogPath)
        {
            return Task.Run(() =>
            {
                using var accessor = SecurePackageAccessor.Open(nixPatchDataCatalogPath, SecurePackageIdentity, _securePackageKey);
                return Resource.Parse(accessor);
            });
        }

        /// <summary>
        /// Computed once as the bytes of a Guid and shared by every accessor opened in this class.
        /// </summary>
        private static readonly byte[] _securePackageKey = new Guid("00000000000000000000000000000000").ToByteArray();
    }
}
