#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Scans;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Patches.Results;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Sorters;

namespace MELRERO.UI.Controllers.Patches
{
    using Patch = MELRERO.Data.Protect.Patches.Patch;
    /// <summary>
    /// Maps objects from service representation to UI representation.
    /// </summary>
    public static class PatchMapper
    {
        /// <summary>
        /// Builds a list of <see cref="PatchDownloadInformation"/> from related <see cref="PatchComposite"/>.
        /// </summary>
        /// <param name="patch">Patch to transform into download information.</param>
        /// <returns>A <see cref="PatchDownloadInformation"/>.</returns>
        public static PatchDownloadInformation CreateDownloadInformation(PatchComposite patch)
        {
            Argument.NotNull(patch, nameof(patch));

            // A composite without a language is downloaded for all languages.
            return new PatchDownloadInformation(patch.Patch, patch.Language ?? ContentCultureInfo.AllLanguages);
        }

        /// <summary>
        /// Builds a lookup of KB number, nullable, to its correspondent collection of <see cref="PatchComposite"/>.
        /// </summary>
        /// <param name="patches">The source patch list.</param>
        /// <returns>An <see cref="ILookup{TKey, TElement}"/> keyed with the patch's KB number and with a collection of related patches for each key.</returns>
        public static ILookup<string,PatchComposite> CreateKbLookup(this IReadOnlyCollection<PatchComposite> patches)
        {
            Argument.NotNull(patches, nameof(patches));

            var lookup = new EditableLookup<string, PatchComposite>();

            // Service packs are skipped and never appear in the lookup.
            foreach (var patch in patches.Where(p => !p.IsServicePack))
            {
                // Patches without a KB cannot be keyed. They are logged and left out rather than
                // added under an empty key.
                if (string.IsNullOrWhiteSpace(patch.KB))
                {
                    // should not happen, but just in case.
                    Trace.Out().Warning("Invalid KB for patch '{0}': Bulletin: '{1}', KB: '{2}'", patch.PatchUid, patch.BulletinId, patch.KB);

                    continue;
                }

                // Several patches can share one KB, so each key can hold more than one patch.
                lookup.Add(patch.KB, patch);
            }

            return lookup;
        }

        /// <summary>
        /// Builds a <see cref="PatchComposite" /> from <see cref="DetectedPatchDetail"/>.
        /// </summary>
        /// <param name="patch">The source <see cref="DetectedPatchDetail"/>.</param>
        /// <param name="model">The Window Patch Catalog to assess patch metadata.</param>
        /// <returns>The built instance.</returns>
        public static PatchComposite CreatePatchComposite(DetectedPatchDetail patch, WindowsPatchCatalog model)
        {
            Argument.NotNull(patch, nameof(patch));
            Argument.NotNull(model, nameof(model));

            return new PatchComposite(
                model,
                CatalogDataController.GetPatchInformation(patch, model),
                model.FindContentCultureInfo(patch.LanguageId.GetValueOrDefault()),
                string.Empty,
                PatchCompositeKeyStyle.Default,
                patch);
        }

        /// <summary>
        /// Asynchronously builds a <see cref="PatchComposite" /> from <see cref="DetectedPatchDetail"/>.
        /// </summary>
        /// <param name="patch">The source <see cref="DetectedPatchDetail"/>.</param>
        /// <param name="downloadPath">The target download path(optional).</param>
        /// <param name="eventAggregator">The event aggregator(optional).</param>
        /// <param name="cancellationToken">Cancellation token(optional).</param>
        /// <returns>The built instance.</returns>
        public static async Task<PatchComposite> CreatePatchCompositeAsync(
            DetectedPatchDetail patch,
            string? downloadPath,
            IEventAggregator? eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(patch, nameof(patch));

            var model = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            var info = CatalogDataController.GetPatchInformation(patch, model);

            DetectedPatch? detected = null;

            // The detection trace is fetched only when no reason for the patch being missing is
            // recorded. Otherwise the composite is built without one.
            if (string.IsNullOrWhiteSpace(patch.ReasonMissing))
            {
                detected = await DetectedPatchesController.FindDetectedPatchTraceAsync(patch).ConfigureAwait(false);
            }

            return new PatchComposite(
                model,
                info,
                model.FindContentCultureInfo(patch.LanguageId.GetValueOrDefault()),
                downloadPath,
                PatchCompositeKeyStyle.Default,
                patch,
                detected);
        }

        /// <summary>
        /// Builds a list of <see cref="PatchComposite"/>.
        /// </summary>
        /// <param name="allPatches">The list of all selected <see cref="Patch"/>.</param>
        /// <param name="downloadPath">The directory to download patches.</param>
        /// <param name="userConfiguredDefaultPatchLanguage">The application configuration to select language.</param>
        /// <param name="windowsPatchData">The Windows patch catalog.</param>
        /// <param name="keyStyle">Identifies whether to use predefined style or customized one.</param>
        /// <param name="eventAggregator">The event aggregator(optional).</param>
        /// <returns>A list of <see cref="PatchComposite"/>.</returns>
        public static IReadOnlyList<PatchComposite> CreatePatchComposites(
            IReadOnlyList<Patch> allPatches,
            string downloadPath,
            ContentCultureInfo userConfiguredDefaultPatchLanguage,
            WindowsPatchCatalog windowsPatchData,
            PatchCompositeKeyStyle keyStyle,
            IEventAggregator? eventAggregator)
        {
            Argument.NotNull(allPatches, nameof(allPatches));
            Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

            // Any recoverable failure while building or grouping returns an empty list instead of
            // a partial one.
            try
            {
                return allPatches
                    .Select(patch =>
                    {
                        return new PatchComposite(
                            windowsPatchData,
                            CatalogDataController.GetPatchInformation(patch, windowsPatchData),
                            userConfiguredDefaultPatchLanguage,
                            downloadPath,
                            keyStyle,
                            patch);
                    })
                    .Where(pc => pc is not null)
                    .GroupBy(pc => pc.UniqueId)
                    .Select(CreateCompositeRepresentative)
                    .ToArray();
            }
            catch (Exception ex)
            {
                var exceptionResult = RecoverableExceptionChecker.Check(ex);

                if (exceptionResult.Recoverable)
                {
                    RecoverableExceptionChecker.PublishError(exceptionResult, eventAggregator);

                    // Returning an empty list to notify the caller that there are no more patches to be downloaded.
                    return Array.Empty<PatchComposite>();
                }

                // Failures that are not recoverable are rethrown with their original stack.
                throw;
            }
        }

        /// <summary>
        /// Selects information about patches to download.
        /// </summary>
        /// <param name="patches">The source patch list.</param>
        /// <returns>The information about patches to download.</returns>
        /// <remarks>Prefer to use async method overload if possible.</remarks>
        public static IReadOnlyList<PatchDownloadInformation> SelectPatchDownloadInformation(IReadOnlyCollection<PatchComposite> patches)
        {
            Argument.NotNull(patches, nameof(patches));

            // Unlike the async overload, the language comes from each composite as it is. No
            // catalog lookup is made.
            return patches
                .Where(pc => pc is not null)
                .Select(patch => new PatchDownloadInformation(patch.Patch, patch.Language))
                .AsReadOnlyList();
        }

        /// <summary>
        /// Selects information about patches to download.
        /// </summary>
        /// <param name="patches">The source patch list.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The information about patches to download.</returns>
        public static async Task<IReadOnlyList<PatchDownloadInformation>> SelectPatchDownloadInformationAsync(
            IReadOnlyCollection<DetectedPatchDetailComposite> patches,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(patches, nameof(patches));

            // The catalog is loaded without an event aggregator, so failures here are not
            // published through one.
            var model = await CatalogDataController.FindWindowsPatchCatalogAsync(
                null,
                cancellationToken).ConfigureAwait(false);

            return patches
                .Select(patch => new PatchDownloadInformation(
                    patch.Patch,
                    model.FindContentCultureInfo(patch.Patch.LanguageId.GetValueOrDefault())))
                .AsReadOnlyList();
        }

        /// <summary>
        /// Selects patches that match specified <paramref name="filter"/> criteria.
        /// </summary>
        /// <param name="filter">The source patch filter.</param>
        /// <param name="model">The vendor catalog.</param>
        /// <param name="patches">The source patch list.</param>
        /// <returns>A filtered patch list.</returns>
        public static IReadOnlyList<PatchComposite> SelectPatches(
            PatchSearchInput filter,
            WindowsPatchCatalog model,
            IReadOnlyCollection<PatchComposite> patches)
        {
            Argument.NotNull(filter, nameof(filter));
            Argument.NotNull(model, nameof(model));
            Argument.NotNull(patches, nameof(patches));

            // The id set is computed once per call and then tested against every composite.
            var onlyPatchIds = SelectOnlyPatchIds(filter, model);
            var includeServicePacks = filter.IncludeServicePacks;

            var selected = new List<PatchComposite>(patches.Count);

            foreach (var pc in patches)
            {
                if (pc is null)
                {
                    continue;
                }

                // Service packs are added by this flag regardless of the id set. The id check
                // below is skipped for them, so they are not added twice.
                if (includeServicePacks && pc.IsServicePack)
                {
                    selected.Add(pc);

                    continue;
                }

                if (pc.IsAssociatedWithAny(onlyPatchIds))
                {
                    selected.Add(pc);
                }
            }

            return selected;
        }

        /// <summary>
        /// Converts the patch type to its corresponding patch category.
        /// </summary>
        /// <param name="knownPatchType">The patch type to convert.</param>
        /// <returns>Returns a patch category value.</returns>
        public static PatchCategory ToPatchCategory(this KnownPatchType knownPatchType)
        {
            // Any patch type not listed maps to (PatchCategory)(-1). In SelectOnlyPatchIds such
            // patches can only match a pair whose type value is -1.
            return knownPatchType switch
            {
                KnownPatchType.Hotfix             => PatchCategory.Misc,
                KnownPatchType.ServicePack        => PatchCategory.ServicePack,
                KnownPatchType.FeaturePack or KnownPatchType.SecurityRollup => PatchCategory.SecurityPatches,
                KnownPatchType.Definition         => PatchCategory.C3rdParty,
                KnownPatchType.SoftwareDiagnostic => PatchCategory.ManageabilityTools,
                _                                 => (PatchCategory)(-1),
            };
        }

        /// <summary>
        /// Processes the service packs.
        /// </summary>
        /// <param name="source">The source of service packs.</param>
        /// <param name="productWithServicePacks">The processed service packs.</param>
        /// <returns>The list of <see cref="ServicePackEntity"/>.</returns>
        private static List<ServicePackEntity> ExtractServicePacks(
            PatchComposite source,
            ProductWithServicePacks productWithServicePacks)
        {
            var servicePacks = new List<ServicePackEntity>();

            // A service pack is kept if any affected product of the source lists its Uid among its
            // applicable levels.
            foreach (var servicePack in productWithServicePacks.ServicePacks)
            {
                // All service packs available for all applicable products for a specific product version :/
                // So, here we check if the current product is really applicable for the service pack.

                foreach (var affectedProduct in source.AffectedProducts)
                {
                    if (!affectedProduct.ApplicableProductLevelIds.Contains(servicePack.Uid))
                    {
                        continue;
                    }

                    servicePacks.Add(servicePack);

                    // A service pack is added once even when several affected products match.
                    break;
                }
            }

            return servicePacks;
        }

        /// <summary>
        /// Picks one patch per group of duplicates and attaches the others to it as related. A
        /// candidate replaces the current pick only if its mapped severity and its mapped type are
        /// each at least as high, and it also covers strictly more products. Otherwise it goes into
        /// the related list. Example: the pick has severity 2, type 1 and 3 products, and a
        /// candidate has 2, 1 and 5. The candidate becomes the pick and the old pick is moved to
        /// related. A candidate with 3, 1 and 3 does not replace it, because the product count is
        /// not strictly greater.
        /// </summary>
        private static PatchComposite CreateCompositeRepresentative(IGrouping<PatchCompositeKey, PatchComposite> grouping)
        {
            var representative = grouping.First();
            var comparisonBasis = PatchStatisticsSorter.MapToComparableInt32(representative.VendorSeverityValue);
            var comparisonType = PatchStatisticsSorter.MapToComparableInt32(representative.PatchType);
            var productCount = representative.AffectedProducts.Count;

            var related = new List<PatchComposite>();

            // The first element is already the starting pick, so only the rest of the group is
            // compared against it.
            foreach (var candidate in grouping.Skip(1))
            {
                var candidateComparisonBasis = PatchStatisticsSorter.MapToComparableInt32(candidate.VendorSeverityValue);
                var candidateComparisonType = PatchStatisticsSorter.MapToComparableInt32(candidate.PatchType);
                var candidateProductCount = candidate.AffectedProducts.Count;

                // Greater or equal because we have already taken the first as the representative, so, it first time will be excluded

                if (candidateComparisonBasis >= comparisonBasis
                    && candidateComparisonType >= comparisonType
                    && candidateProductCount > productCount)
                {
                    comparisonBasis = candidateComparisonBasis;
                    comparisonType = candidateComparisonType;
                    productCount = candidateProductCount;

                    // The pick being replaced is kept as related, so every member of the group
                    // except the final pick ends up in the related list.
                    related.Add(representative);

                    representative = candidate;

                    continue;
                }

                related.Add(candidate);
            }

            // Related patches are bound only after the loop, once the final pick is known.
            representative.BindRelated(related);

            return representative;
        }

        /// <summary>
        /// Returns the ids of catalog patches that match the product scope and the severity and
        /// type filter. Versions, families and vendors are combined as a union, not an
        /// intersection. If none of them is given, the whole catalog is in scope.
        /// </summary>
        private static ISet<Guid> SelectOnlyPatchIds(
            PatchSearchInput filter,
            WindowsPatchCatalog model)
        {
            // This is a set, so a product reached through more than one version, family or vendor
            // is counted once.
            var versions = new HashSet<ProductWithServicePacks>();

            if (filter.Versions.AnyFast())
            {
                foreach (var version in filter.Versions)
                {
                    versions.UnionWith(version.Products);
                }
            }

            if (filter.Families.AnyFast())
            {
                foreach (var family in filter.Families)
                {
                    versions.UnionWith(family.SelectAllProducts());
                }
            }

            if (filter.Vendors.AnyFast())
            {
                foreach (var vendor in filter.Vendors)
                {
                    versions.UnionWith(vendor.SelectAllProducts());
                }
            }

            ISet<PatchMetadata> allPatchesMatchingProduct;

            if (versions.Count > 0)
            {
                allPatchesMatchingProduct = model.FindAllAssociatedPatches(versions);
            }
            else
            {
                allPatchesMatchingProduct = model.Patches.ToHashSet();
            }

            // If we have no severity/patch type combination, just select the ids from all patches.
            var vendorSeverities = VendorSeveritiesAdapter.BuildForWindows(filter.SecurityPatches, filter.NonSecurityPatches, filter.IncludeSoftwareDistribution, filter.PatchTypeMask);

            // With no severity or type pairs given, every patch in the product scope is returned.
            if (vendorSeverities.Count == 0)
            {
                return allPatchesMatchingProduct.Select(pm => pm.PatchUid).ToHashSet();
            }

            // Otherwise, find the matching severity/patch type.
            var severityMatchingPatchIds = new HashSet<Guid>();

            // Each pair adds to the result as a union. A patch is kept when both its severity id
            // and its mapped category equal the pair's values.
            foreach (var patchType in vendorSeverities)
            {
                severityMatchingPatchIds.UnionWith(
                    allPatchesMatchingProduct
                        .Where(pm => pm.SeverityId == (int)patchType.VendorSeverity && (int)pm.PatchType.ToPatchCategory() == patchType.PatchType)
                        .Select(pm => pm.PatchUid));
            }

            return severityMatchingPatchIds;
        }

        internal static IReadOnlyList<AssociatedPatchWithProductWithServicePacks> SelectProducts(
            PatchComposite patch,
            IReadOnlyList<PatchComposite> related,
            WindowsPatchCatalog model)
        {
            // When related patches exist, products are built from them only. The patch itself is
            // used only when there are none.
            if (related is not null && related.Count > 0)
            {
                var patches = new List<AssociatedPatchWithProductWithServicePacks>(related.Count);

                foreach (var pc in related)
                {
                    patches.AddRange(SelectProductsAndItsServicePacks(pc));
                }

                return patches;
            }

            return SelectProductsAndItsServicePacks(patch).AsReadOnlyList();

            IEnumerable<AssociatedPatchWithProductWithServicePacks> SelectProductsAndItsServicePacks(PatchComposite patchComposite)
            {
                return patchComposite.AffectedProducts
                    .Select(product => model.FindProduct(product.ProductUid))
                    .Where(item => item is not null)
                    .Select(product => new AssociatedPatchWithProductWithServicePacks(patchComposite, product, ExtractServicePacks(patchComposite, product)));
            }
        }
    }
}
