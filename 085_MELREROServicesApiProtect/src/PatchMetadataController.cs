/*
 * Serves administrator-only HTTP GET queries for patch metadata from the Windows patch catalog,
 * either one patch by uuid or a filtered, paged list. The list action picks a path. Vendor, family
 * or product version IDs expand to products and then to their associated patches. Patch IDs, IAVA
 * IDs, or KB, bulletin and CVE values map straight to patch uids, and with no selector the whole
 * catalog is sorted and paged. Each path yields patch uids, unresolved inputs and page starts,
 * which CreatePatchMetadataAsync and ToResult turn into the response. Paging is keyed by uid:
 * Start names the first uid of a page, and PagePositionMonitor, fed by SkipWhile, remembers where
 * the previous page begins.
 */
using MELRERO.CatalogData;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Services.Api.Protect.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Resources = MELRERO.Services.Api.Protect.Properties.Resources;

namespace MELRERO.Services.Api.Protect
{
    using ErrorPolicyOption = MELRERO.Services.Api.Protect.Models.ErrorPolicy;
    /// <summary>
    ///     Controller for Patch metadata
    /// </summary>
    [RoutePrefix("v1.0/patch/patchmetadata")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class PatchMetadataController : ApiController
    {
        internal const string IdRouteName = "v1.0_PatchMetadata_Id";
        internal const string RouteName = "v1.0_PatchMetadata";

        /// <summary>
        ///     Gets a patch associated with the patch uuid.
        /// </summary>
        /// <param name="id">Patch uuid.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>The patch metadata for the patch uuid, or not found when no such patch exists.</returns>
        /// <p>
        ///     This API Returns a patch with detailed attributes for an associated patch uuid.
        /// </p>

        [Route("{id}", Name = IdRouteName)]
        [HttpGet]
        public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            // Any exception is traced and then rethrown unchanged, so logging does not alter what
            // the framework returns to the caller.
            try
            {
                WindowsPatchCatalog windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                // A uuid absent from the catalog yields null here and becomes a 404 rather than an
                // exception.
                PatchInformation patchInformation = windowsPatchData.FindPatchInformation(id);
                if (patchInformation == null)
                {
                    return NotFound();
                }

                Models.PatchMetadata patchMetadata = Models.PatchMetadata.CreatePatch(this, patchInformation, windowsPatchData);

                // Even a single patch is wrapped in a one-item Results collection rather than
                // returned bare.
                Results<Models.PatchMetadata> searchResult = Results.Create(new[] { patchMetadata });
                return Ok(searchResult);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// A null query, as when no query-string values are bound, is replaced by a default
        /// PatchMetadataQueryInput before any branch reads it.
        /// </summary>
        [Route(Name = RouteName)]
        [HttpGet]
        public async Task<IHttpActionResult> FindAsync([FromUri] PatchMetadataQueryInput query, CancellationToken cancellationToken)
        {
            // Binding and validation errors are reported before any catalog data is loaded.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            PatchMetadataQueryInput actualQuery = query ?? new PatchMetadataQueryInput();
            try
            {
                // Vendor, family or product version criteria take priority, and any other
                // selectors in the same query are then not consulted.
                if (VendorFamilyProductCriteriaSpecified(actualQuery))
                {
                    (IReadOnlyList<int> missingIds, string property, IReadOnlyList<Guid> patchUids, Guid? nextPageStart, Guid? previousPageStart) = await CreateHierarchySpecificationAsync(actualQuery, cancellationToken).ConfigureAwait(continueOnCapturedContext: true);

                    // Under Strict any unknown hierarchy ID fails the whole request, otherwise
                    // unknown IDs are dropped silently. For example, requesting vendors 1 and 2
                    // when only 1 exists gives a message naming the property and "2".
                    if (missingIds.Count > 0 && actualQuery.ErrorPolicy == ErrorPolicyOption.Strict)
                    {
                        string message = string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2,
                            property, string.Join(",", missingIds));
                        return BadRequest(message);
                    }

                    List<Models.PatchMetadata> patchMetadata = await CreatePatchMetadataAsync(this, patchUids, cancellationToken).ConfigureAwait(continueOnCapturedContext: true);

                    return Ok(Models.PatchMetadata.ToResult(actualQuery, this, nextPageStart, previousPageStart, patchMetadata));
                }
                else
                {
                    (IReadOnlyList<Guid> patchUids, IReadOnlyList<string> invalidIds, Guid? nextPageStart, Guid? previousPageStart) = await CreateInputSpecification(actualQuery, cancellationToken)
                        .ConfigureAwait(continueOnCapturedContext: true);
                    // The same Strict rule covers patch, IAVA, KB, bulletin or CVE values that
                    // could not be resolved; the full-catalog path reports none.
                    if (invalidIds.Count > 0 && actualQuery.ErrorPolicy == ErrorPolicyOption.Strict)
                    {
                        string message = string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, string.Join(",", invalidIds));
                        return BadRequest(message);
                    }

                    List<Models.PatchMetadata> metaData = await CreatePatchMetadataAsync(this, patchUids, cancellationToken).ConfigureAwait(continueOnCapturedContext: true);
                    return Ok(Models.PatchMetadata.ToResult(actualQuery, this, nextPageStart, previousPageStart, metaData));
                }
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }
        private static bool IsSelectionCriteriaSpecified(PatchMetadataQueryInput query)
            => query.IdItems != null || query.KBItems != null ||
                query.BulletinIdItems != null || query.CveItems != null || query.IavaIdItems != null;

        /// <summary>
        /// Gathers the products under the requested vendors, families or product versions, finds
        /// their patches, and pages the sorted uids. It also reports which requested IDs were not
        /// found.
        /// </summary>
        private static async Task<(IReadOnlyList<int> MissingIds, string Property, IReadOnlyList<Guid> PatchUids, Guid? NextPageStart, Guid? PreviousPageStart)>
            CreateHierarchySpecificationAsync(PatchMetadataQueryInput query, CancellationToken cancellationToken)
        {
            // A set, so a product reached through several vendors, families or versions is
            // collected once.
            var productsOfInterest = new HashSet<ProductWithServicePacks>();
            WindowsPatchCatalog windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            int[] missingHierarchyIds;
            if (query.VendorIdItems != null)
            {
                ProductVendorHierarchy[] vendors = await CatalogDataController.FindVendorsAsync(query.VendorIdItems, eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                // Except yields distinct leftovers, so an unknown ID requested twice is reported
                // once.
                missingHierarchyIds = query.VendorIdItems.Except(vendors.Select(v => v.Id)).ToArray();
                foreach (ProductVendorHierarchy vendor in vendors)
                {
                    foreach (Family family in vendor.Families)
                    {
                        productsOfInterest.UnionWith(family.SelectAllProducts());
                    }
                }
            }
            else if (query.FamilyIdItems != null)
            {
                IReadOnlyList<Family> families = await CatalogDataController.FindFamiliesAsync(query.FamilyIdItems, eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                missingHierarchyIds = query.FamilyIdItems.Except(families.Select(v => v.Id)).ToArray();
                foreach (Family family in families)
                {
                    productsOfInterest.UnionWith(family.SelectAllProducts());
                }
            }
            else
            {
                ProductVersion[] productVersions = await CatalogDataController.FindProductVersionAsync(query.ProductVersionIdItems, eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                missingHierarchyIds = query.ProductVersionIdItems.Except(productVersions.Select(v => v.Id)).ToArray();
                foreach (ProductVersion productVersion in productVersions)
                {
                    productsOfInterest.UnionWith(productVersion.Products);
                }
            }

            // One item beyond Count is fetched: its presence proves another page exists, and it
            // becomes that page's start.
            int takeLimit = query.Count + 1;
            var pagePositionMonitor = new PagePositionMonitor(pageSize: takeLimit, query.Start);

            // Uids are sorted so page boundaries stay stable between requests. SkipWhile drops
            // items until it reaches Start, passing each to the monitor, and with no products the
            // catalog is not queried.
            Guid[] patchUids =
                // linq to objects for sorting
                (productsOfInterest.Count > 0
                ? windowsPatchData.FindAllAssociatedPatches(productsOfInterest).Select(item => item.PatchUid).ToArray()
                : Array.Empty<Guid>())
                    .OrderBy(uid => uid)
                    .SkipWhile(pagePositionMonitor.IsNotAtPageStart)
                    .Take(takeLimit)
                    .ToArray();
            // With Count 2 and sorted uids A to F, Start D takes D, E, F. Three items equal
            // takeLimit, so F starts the next page and D, E are returned; fewer items would mean
            // this is the last page.
            Guid? nextPageStart = (patchUids.Length != takeLimit) ? null : (Guid?)patchUids[takeLimit - 1];

            // The previous page start is read only after ToArray has run the lazy SkipWhile,
            // because the monitor's queue fills during that enumeration.
            return (missingHierarchyIds,
                VendorFamilyProductPropertyName(query),
                patchUids.Take(query.Count).AsReadOnlyList(),
                nextPageStart,
                pagePositionMonitor.GetPreviousPageStart());
        }

        private static async Task<(IReadOnlyList<Guid> PatchUids, IReadOnlyList<string> InvalidIds, Guid? NextPageStart, Guid? PreviousPageStart)>
            CreateInputSpecification(PatchMetadataQueryInput query, CancellationToken cancellationToken)
        {
            if (IsSelectionCriteriaSpecified(query))
            {
                // Precedence is non-empty IdItems, then non-empty IavaIdItems, then KB, bulletin
                // and CVE values. Selection results are not paged, so both page starts stay null.
                if (query.IdItems != null && query.IdItems.Length > 0)
                {
                    var queryResult = await FindUidsBySelectionAsync(query, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                    return (queryResult.Items, queryResult.InvalidIds, NextPageStart: default, PreviousPageStart: default);
                }
                else if (query.IavaIdItems != null && query.IavaIdItems.Length > 0)
                {
                    var queryResult = await FindPatchUidsByIavaIdAsync(query, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                    return (queryResult.Items, queryResult.InvalidIds, NextPageStart: default, PreviousPageStart: default);
                }

                var result = await FindPatchUidsByKbBulletinCveAsync(query, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return (result.Items, result.InvalidIds, NextPageStart: default, PreviousPageStart: default);
            }
            else
            {
                // With no selector at all, the entire catalog is paged instead, and nothing can be
                // invalid.
                var (Items, NextPageStart, PreviousPageStart) = await FindPatchUidsAsync(query, cancellationToken).ConfigureAwait(continueOnCapturedContext: true);
                return (Items, Array.Empty<string>(), NextPageStart, PreviousPageStart);
            }
        }

        /// <summary>
        /// Distinct drops uids reached through several keys or products while keeping first-seen
        /// order, so the sorted order from the paging paths survives.
        /// </summary>
        private static async Task<List<Models.PatchMetadata>> CreatePatchMetadataAsync(
            ApiController controller, IReadOnlyCollection<Guid> patchUids, CancellationToken cancellationToken)
        {
            WindowsPatchCatalog windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            Guid[] requestedPatches = patchUids.Distinct().ToArray();

            var patchMetaData = new List<Models.PatchMetadata>(requestedPatches.Length);
            foreach (var uid in requestedPatches)
            {
                PatchInformation patchInformation = windowsPatchData.FindPatchInformation(uid);
                patchMetaData.Add(Models.PatchMetadata.CreatePatch(controller, patchInformation, windowsPatchData));
            }

            return patchMetaData;
        }

        /// <summary>
        /// Pages through every catalog patch in the caller's chosen field and sort order, using the
        /// same Count + 1 look-ahead and previous-page tracking as the hierarchy path.
        /// </summary>
        private static async Task<(IReadOnlyList<Guid> Items, Guid? NextPageStart, Guid? PreviousPageStart)>
            FindPatchUidsAsync(PatchMetadataQueryInput queryInput, CancellationToken cancellationToken)
        {
            WindowsPatchCatalog windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            int takeLimit = queryInput.Count + 1;
            var pagePositionMonitor = new PagePositionMonitor(pageSize: takeLimit, queryInput.Start);

            var patchUids = windowsPatchData.Patches
                .OrderByMetaDataField(windowsPatchData, queryInput.OrderBy, queryInput.SortOrder)
                .Select(uid => uid.PatchUid)
                .SkipWhile(pagePositionMonitor.IsNotAtPageStart)
                .Take(takeLimit)
                .ToArray();
            Guid? nextPageStart = (patchUids.Length != takeLimit) ? null : (Guid?)patchUids[takeLimit - 1];

            return (patchUids.Take(queryInput.Count).AsReadOnlyList(),
                    nextPageStart,
                    pagePositionMonitor.GetPreviousPageStart());
        }

        private static async Task<(IReadOnlyList<Guid> Items, IReadOnlyList<string> InvalidIds)> 
            FindPatchUidsByKbBulletinCveAsync(PatchMetadataQueryInput query, CancellationToken cancellationToken)
        {
            // With all three selectors null there is nothing to resolve, so the builder and the
            // bulletin model are skipped.
            if (query.KBItems == null && query.BulletinIdItems == null && query.CveItems == null)
            {
                return (Array.Empty<Guid>(), Array.Empty<string>());
            }

            (IReadOnlyList<BulletinKBKey> Keys, IReadOnlyList<string> InvalidIdentifiers) 
                bulletinSpecification = await Api.Protect.Models.BulletinKbSpecificationBuilder
                .CreateBulletinKbSpecAsync(query.BulletinIdItems, query.KBItems, query.CveItems, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: true);

            BulletinKBModel bulletinKBModel = await CatalogDataController.FindBulletinKBModelAsync(eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            // A key can map to several patches, and several keys to one patch. Duplicates remain
            // here and the list is not capped by Count.
            Guid[] patchUids = bulletinSpecification.Keys.SelectMany(key => bulletinKBModel.FindPatchUids(key)).ToArray();
            return (patchUids, bulletinSpecification.InvalidIdentifiers);
        }

        private static async Task<(IReadOnlyList<Guid> Items, IReadOnlyList<string> InvalidIds)> 
            FindPatchUidsByIavaIdAsync(PatchMetadataQueryInput query, CancellationToken cancellationToken)
        {
            if (query.IavaIdItems == null)
            {
                return (Array.Empty<Guid>(), Array.Empty<string>());
            }

            WindowsPatchCatalog windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            var invalidIavaIds = new List<string>(query.IavaIdItems.Length);
            var matchingIavaItems = new List<IavaItem>();

            // An IAVA ID with no catalog entries is reported as invalid, and the rest of the list
            // is still processed.
            foreach (string iavaId in query.IavaIdItems)
            {
                var items = windowsPatchData.FindIavaItemByIavaId(iavaId);
                if (items.Length == 0)
                {
                    invalidIavaIds.Add(iavaId);
                    continue;
                }

                matchingIavaItems.AddRange(items);
            }

            BulletinKBModel bulletinKBModel = await CatalogDataController.FindBulletinKBModelAsync(eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            // Each matching IAVA item is resolved through its bulletin and KB pair, the same key
            // type the KB, bulletin and CVE path uses.
            Guid[] patchUids = matchingIavaItems.SelectMany(item => bulletinKBModel.FindPatchUids(new BulletinKBKey(item.BulletinId, item.KB))).ToArray();
            return (patchUids, invalidIavaIds);
        }

        private static async Task<(IReadOnlyList<Guid> Items, IReadOnlyList<string> InvalidIds)>
            FindUidsBySelectionAsync(PatchMetadataQueryInput queryInput, CancellationToken cancellationToken)
        {
            WindowsPatchCatalog windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator: null, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            // The set removes repeated IDs, and unknown IDs are returned as strings for the Strict
            // error message.
            var uids = new HashSet<Guid>();
            var missingIds = new List<string>(queryInput.Count);
            foreach (Guid uid in queryInput.IdItems)
            {
                var patchMeta = windowsPatchData.FindPatch(uid);
                if (patchMeta == null)
                {
                    missingIds.Add(uid.ToString());
                    continue;
                }

                uids.Add(uid);
            }

            // Found uids are sorted and cut to Count. With Count 2 and three found IDs, only the
            // two lowest uids are returned, and the rest are not reported anywhere.
            Guid[] retUids = uids.OrderBy(uid => uid).ToArray();
            return (retUids.Take(queryInput.Count).AsReadOnlyList(), missingIds);
        }

        /// <summary>
        /// Only these three properties choose the hierarchy path, and any one of them being
        /// non-null is enough.
        /// </summary>
        private static bool VendorFamilyProductCriteriaSpecified(PatchMetadataQueryInput query)
            => query.VendorIds != null || query.FamilyIds != null || query.ProductVersionIds != null;
        /// <summary>
        /// Names the property for the Strict error message, checking vendor, then family, then
        /// product version, like the branch order in CreateHierarchySpecificationAsync.
        /// </summary>
        private static string VendorFamilyProductPropertyName(PatchMetadataQueryInput query) =>
            query.VendorIds != null ? nameof(query.VendorIds) : (query.FamilyIds != null ? nameof(query.FamilyIds) : nameof(query.ProductVersionIds));

        /// <summary>
        /// Tracks a sliding window of the last Count + 1 items seen while SkipWhile searches for
        /// Start. Once Start is found, the window's oldest item is the uid that starts the previous
        /// page.
        /// </summary>
        private sealed class PagePositionMonitor
        {
            private bool _isInFirstPage;
            private readonly int _pageSize;
            private readonly Queue<Guid> _previousPagePosition;
            private readonly Guid? _start;

            internal PagePositionMonitor(int pageSize, Guid? start)
            {
                _isInFirstPage = true;
                _pageSize = pageSize;
                _start = start;
                _previousPagePosition = new Queue<Guid>();
            }

            /// <summary>
            /// Null when nothing was seen or fewer than Count items preceded Start. With Count 2
            /// and uids A to D, Start D gives B, Start C gives A, and Start B gives null.
            /// </summary>
            internal Guid? GetPreviousPageStart() => _previousPagePosition.Count == 0 || _isInFirstPage ? default : (Guid?)_previousPagePosition.ElementAt(0);

            internal bool IsNotAtPageStart(Guid itemAtCurrentPosition)
            {
                _previousPagePosition.Enqueue(itemAtCurrentPosition);
                // Once the window reaches pageSize items, at least Count items precede the current
                // one, so a full previous page exists.
                _isInFirstPage = _previousPagePosition.Count < _pageSize;
                if (_previousPagePosition.Count > _pageSize)
                {
                    _ = _previousPagePosition.Dequeue();
                }
                // With no Start, GetValueOrDefault returns the current item itself, so the first
                // item ends the skip. If Start is never found, every item is skipped and the page
                // is empty.
                return itemAtCurrentPosition != _start.GetValueOrDefault(itemAtCurrentPosition);
            }
        }
    }
}
