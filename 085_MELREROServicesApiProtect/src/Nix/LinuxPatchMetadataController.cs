/*
 * Serves Linux patch metadata through two GET actions: one looks up a single patch by its GUID,
 * the other answers a query. For a query, CreateInputSpecification picks exactly one selection
 * mode. Patch ids win over CVEs, and CVEs win over the distribution and type/severity filter. Only
 * that last mode is paged, and it reports the next page's start id. Unknown ids or CVEs either
 * fail the request or are dropped, depending on the query's ErrorPolicy. Every lookup fetches the
 * patch catalog through CatalogDataController, and every action logs exceptions and rethrows them
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.CatalogData;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.Nix;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Nix
{
    using ProcessErrorPolicy = MELRERO.Services.Api.Protect.Models.ErrorPolicy;
    /// <summary>
    /// MELRERO v1.0 api controller class for working with linux patch metadata.
    /// </summary>
    [RoutePrefix("v1.0/linux/patchmetadata")]
    [WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public sealed class LinuxPatchMetadataController : ApiController
    {
        /// <summary>
        /// Route names given to the Route attributes of the two FindAsync actions.
        /// </summary>
        internal const string IdRouteName = "v1.0_LinuxPatchMetadata_Id";
        internal const string RouteName = "v1.0_LinuxPatchMetadata";

        /// <summary>
        /// Get linux patch metadata associated with the given Id.
        /// </summary>
        /// <param name="id">A GUID indicating the patch Id.</param>
        /// <param name="cancellationToken">A token object to allow for cooperative cancellation between threads.</param>
        /// <returns>The action result of the asynchronous operation.</returns>
        /// <remarks>100 = Success.</remarks>
        [HttpGet]
        [Route("{id}", Name = LinuxPatchMetadataController.IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(Guid id, System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                // Resumes on the captured request context, because the controller's own response
                // helpers are used after the await.
                var result = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator: null, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: true);
                // FindPatch returns the patch together with the distribution catalog that holds
                // it; a null patch means the id is not in any distribution.
                var (nixPatch, distributionCatalog) = result.FindPatch(id);
                if (nixPatch is null)
                {
                    return NotFound();
                }

                Models.Nix.LinuxPatchMetadata linuxPatchInfo = Models.Nix.LinuxPatchMetadata.ToModel(nixPatch, distributionCatalog, this);
                return Ok(linuxPatchInfo);
            }
            catch (Exception error)
            {
                // The error is only traced here; the bare throw rethrows it with its original
                // stack trace.
                Trace.Out().Error(error);
                throw;
            }
        }

        /// <summary>
        /// Get linux patch metadata from the given input.
        /// </summary>
        /// <param name="inputQuery">A <see cref="LinuxPatchMetadataQueryInput"/> object with input.</param>
        /// <param name="cancellationToken">A token object to allow for cooperative cancellation between threads.</param>
        /// <returns>The action result of the asynchronous operation.</returns>
        /// <remarks>100 = Success.</remarks>
        [HttpGet]
        [Route(Name = LinuxPatchMetadataController.RouteName)]
        public async Task<IHttpActionResult> FindAsync([FromUri] LinuxPatchMetadataQueryInput inputQuery, System.Threading.CancellationToken cancellationToken)
        {
            // Binding or validation failures on the query input return 400 with the model state,
            // before any catalog lookup is made.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                // A request with no query string can bind a null input, so a default instance is
                // used for the selection logic.
                LinuxPatchMetadataQueryInput actualQuery = inputQuery ?? new LinuxPatchMetadataQueryInput();
                // Invalid items come only from the id and CVE modes; the type mode always returns
                // an empty list.
                var (patches, invalidIditems, nextPageId) = await CreateInputSpecification(actualQuery, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: true);

                // With ids A (known) and B (unknown), TerminateOnError returns 400 naming B. Any
                // other policy, including the enum default used when ErrorPolicy is null, returns
                // A alone.
                if ((invalidIditems.Count > 0) && (actualQuery.ErrorPolicy.GetValueOrDefault() == ProcessErrorPolicy.TerminateOnError))
                {
                    // The rejected ids or CVEs are joined with commas into the localized message.
                    return BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, string.Join(",", invalidIditems)));
                }

                // nextPageId is non-null only when the type mode filled a full page and more
                // patches remain.
                var results = Models.Nix.LinuxPatchMetadata.ToResult(inputQuery, nextPageId, patches, this);
                return Ok(results);
            }
            catch (Exception error)
            {
                Trace.Out().Error(error);
                throw;
            }
        }

        /// <summary>
        /// Maps CVE strings to patch keys through the catalog, then resolves those keys to patches.
        /// InvalidItems holds the CVE entries the catalog could not match.
        /// </summary>
        internal static async Task<(IReadOnlyList<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)> Patches, IReadOnlyList<string> InvalidIdItems)> FindIdsByCveSelectionAsync(IReadOnlyCollection<string> cveItems, CancellationToken cancellationToken)
        {
            NixPatchCatalog allPatches = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator: null, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
            var patchIdResult = allPatches.FindPatchIdsByCves(cveItems);
            // When no CVE matched, no patches are returned, but the unmatched CVEs are still
            // reported so the error policy can act on them.
            if (patchIdResult.PatchKeys.Count == 0)
            {
                return (Array.Empty<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>(), patchIdResult.InvalidItems);
            }

            var patchesResult = await FindIdsByPatchIdSelectionAsync(patchIdResult.PatchKeys, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);

            // Only the patch list is kept; the keys came from the catalog itself, so the second
            // call's invalid list is not used.
            return (patchesResult.Item1.ToArray(), patchIdResult.InvalidItems);
        }

        /// <summary>
        /// Keeps the patches whose combined type and severity is set in the query's
        /// PatchTypeSeverity flags. With flags SecurityCritical and BugFix, patches mapping to
        /// SecurityCritical, Enhancement and BugFix keep the first and the third.
        /// </summary>
        private static List<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)> AddByPatchTypePatchSeverity(LinuxPatchMetadataQueryInput queryInput, IReadOnlyList<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)> patches)
        {
            var filterIdItems = new List<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>();
            // The flag tests are evaluated once, before the loop, instead of once per patch.
            bool securityCriticalContained = ContainsPatchTypeSeverity(queryInput, PatchTypeSeverities.SecurityCritical);
            bool securityImportantContained = ContainsPatchTypeSeverity(queryInput, PatchTypeSeverities.SecurityImportant);
            bool securityLowContained = ContainsPatchTypeSeverity(queryInput, PatchTypeSeverities.SecurityLow);
            bool securityModerateContained = ContainsPatchTypeSeverity(queryInput, PatchTypeSeverities.SecurityModerate);
            bool securityUnassignedContained = ContainsPatchTypeSeverity(queryInput, PatchTypeSeverities.SecurityUnassigned);
            bool bugFixContained = ContainsPatchTypeSeverity(queryInput, PatchTypeSeverities.BugFix);
            bool enhancementContained = ContainsPatchTypeSeverity(queryInput, PatchTypeSeverities.Enhancement);
            foreach (var item in patches)
            {
                PatchTypeSeverities metaData = PatchTypeSeveritiesExtensions.FromTypeAndSeverity(item.NixPatch.PatchType, item.NixPatch.Severity);
                switch (metaData)
                {
                    case PatchTypeSeverities.SecurityCritical:
                        if (securityCriticalContained)
                        {
                            filterIdItems.Add(item);
                        }
                        break;
                    case PatchTypeSeverities.SecurityImportant:
                        if (securityImportantContained)
                        {
                            filterIdItems.Add(item);
                        }
                        break;
                    case PatchTypeSeverities.SecurityLow:
                        if (securityLowContained)
                        {
                            filterIdItems.Add(item);
                        }
                        break;
                    case PatchTypeSeverities.SecurityModerate:
                        if (securityModerateContained)
                        {
                            filterIdItems.Add(item);
                        }
                        break;
                    case PatchTypeSeverities.SecurityUnassigned:
                        if (securityUnassignedContained)
                        {
                            filterIdItems.Add(item);
                        }
                        break;
                    case PatchTypeSeverities.BugFix:
                        if (bugFixContained)
                        {
                            filterIdItems.Add(item);
                        }
                        break;
                    case PatchTypeSeverities.Enhancement:
                        if (enhancementContained)
                        {
                            filterIdItems.Add(item);
                        }
                        break;
                    default:
                        // A patch whose type and severity map to a value other than the seven
                        // listed ones throws, and this fails the whole request.
                        throw new ArgumentOutOfRangeException("queryInput");
                }
            }

            return filterIdItems;
        }

        private static bool ContainsPatchTypeSeverity(LinuxPatchMetadataQueryInput queryInput, PatchTypeSeverities patchTypeSeverity)
        {
            // HasFlag is true only when every bit of the tested value is set in the query; a null
            // PatchTypeSeverity selects nothing.
            return queryInput.PatchTypeSeverity?.HasFlag(patchTypeSeverity) ?? false;
        }

        private static async Task<(IReadOnlyList<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>, IReadOnlyList<string>, Guid?)> CreateInputSpecification(LinuxPatchMetadataQueryInput query, System.Threading.CancellationToken cancellationToken)
        {
            // Only one input selection filter could be provided in the input.
            // Perform scanning by processing Ids, if the input contains Ids.
            if ((query.IdItems is not null) && (query.IdItems.Count > 0))
            {
                // Id and CVE selections return every match and ignore Count and Start, so they
                // never produce a next page id.
                var (patches, invalidIdItems) = await FindIdsByPatchIdSelectionAsync(query.IdItems, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
                return (patches, invalidIdItems, NextPageId: default(Guid?));
            }

            // Reached only when no ids were given, so CVEs are ignored whenever ids are also
            // present.
            if ((query.CveItems is not null) && (query.CveItems.Count > 0))  // Perform scanning, if the input contains Cves.
            {
                var (patches, invalidIdItems) = await FindIdsByCveSelectionAsync(query.CveItems, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
                return (patches, invalidIdItems, NextPageId: default(Guid?));
            }

            {
                // Fallback mode: distribution and type/severity filtering with paging.
                var (patches, nextPageId) = await FindIdsByTypeAsync(query, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
                // This mode never reports invalid items, so the error policy cannot reject it.
                return (patches, Array.Empty<string>(), nextPageId);
            }
        }

        private static Task<DistributionPatchCatalog> FindDistributionPatchCatalogAsync(LinuxPatchMetadataQueryInput queryInput, System.Threading.CancellationToken cancellationToken)
        {
            // Converts the model Distribution enum to the data-layer enum by its numeric value, so
            // the two enums must keep matching values. The caller only comes here when
            // Distribution has a value.
            return CatalogDataController.FindLinuxPatchCatalogAsync((MELRERO.Data.CatalogData.Nix.Distribution)queryInput.Distribution.GetValueOrDefault(), eventAggregator: null, cancellationToken);
        }

        /// <summary>
        /// Resolves each id in input order and records unknown ids as strings. Duplicate ids are
        /// not collapsed, so each occurrence adds its own entry.
        /// </summary>
        private static async Task<(IReadOnlyList<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>, IReadOnlyList<string>)> FindIdsByPatchIdSelectionAsync(IReadOnlyCollection<Guid> idItems, System.Threading.CancellationToken cancellationToken)
        {
            NixPatchCatalog allPatches = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator: null, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);

            var filteredPatches = new List<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>();
            var invalidIdItems = new List<string>();
            foreach (Guid patchId in idItems)
            {
                var (nixPatch, distributionCatalog) = allPatches.FindPatch(patchId);
                if (nixPatch is null)
                {
                    invalidIdItems.Add(patchId.ToString());
                    continue;
                }

                filteredPatches.Add((nixPatch, distributionCatalog));
            }

            return (filteredPatches, invalidIdItems);
        }

        /// <summary>
        /// Returns one page of the filtered patches, sorted by Id. The page starts at the patch
        /// whose Id equals Start, or at the first patch when Start is null.
        /// </summary>
        private static async Task<(IReadOnlyList<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>, Guid?)> FindIdsByTypeAsync(LinuxPatchMetadataQueryInput inputQuery, System.Threading.CancellationToken cancellationToken)
        {
            IReadOnlyList<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)> filteredIdItems = await GetFilteredPatchesAsync(inputQuery, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);

            // With nothing left after filtering, there is no page and no next page id.
            if (filteredIdItems.Count == 0)
            {
                return (Array.Empty<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>(), default(Guid?));
            }

            // skip is one more than the page size; the extra element only signals that a next page
            // exists.
            int skip = inputQuery.Count + 1;
            // If Start matches no patch, SkipWhile consumes everything and the page comes back
            // empty with no next id.
            var idItems = filteredIdItems
                .OrderBy(p => p.NixPatch.Id)
                .SkipWhile(p => p.NixPatch.Id != (inputQuery.Start ?? p.NixPatch.Id))
                .Take(skip)
                .ToArray();

            // With Count 2, sorted ids a, b, c, d and Start b: the take yields b, c, d, and its
            // length equals skip (3), so nextPageId is d. A later request with Start d yields only
            // d, so nextPageId is null.
            Guid? nextPageId = (idItems.Length != skip)
                ? null
                : idItems[skip - 1].NixPatch.Id;

            // Drops the extra look-ahead item so that at most Count patches are returned.
            return (idItems.Take(inputQuery.Count).AsReadOnlyList(), nextPageId);
        }

        /// <summary>
        /// Builds a (patch, distribution catalog) pair for every key in the combined catalog. It
        /// then applies the type/severity filter only when the query sets one.
        /// </summary>
        private static async Task<IReadOnlyList<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>> GetAllDistributionsFilteredPatchesAsync(LinuxPatchMetadataQueryInput inputQuery, System.Threading.CancellationToken cancellationToken)
        {
            NixPatchCatalog nixCatalog = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator: null, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
            var allIdItems = nixCatalog.PatchKeys.Select(key => nixCatalog.FindPatch(key)).ToArray();
            return inputQuery.PatchTypeSeverity.HasValue
                ? AddByPatchTypePatchSeverity(inputQuery, allIdItems).ToArray()
                : allIdItems.ToArray();
        }

        private static async Task<IReadOnlyList<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>> GetFilteredPatchesAsync(LinuxPatchMetadataQueryInput inputQuery, System.Threading.CancellationToken cancellationToken)
        {
            // A given Distribution limits the search to that distribution's catalog; otherwise
            // every distribution is searched.
            if (inputQuery.Distribution.HasValue)
            {
                return await GetSingleDistributionFilteredPatchesAsync(inputQuery, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }

            return await GetAllDistributionsFilteredPatchesAsync(inputQuery, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        private static async Task<IReadOnlyList<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>> GetSingleDistributionFilteredPatchesAsync(LinuxPatchMetadataQueryInput inputQuery, System.Threading.CancellationToken cancellationToken)
        {
            DistributionPatchCatalog distributionCatalog = await FindDistributionPatchCatalogAsync(inputQuery, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
            // A distribution with no catalog yields an empty list, so the caller returns an empty
            // page with no next id.
            if (distributionCatalog is null)
            {
                return Array.Empty<(NixPatch NixPatch, DistributionPatchCatalog DistributionPatchCatalog)>();
            }

            // Pairs each patch with its own catalog, giving the same shape as the
            // all-distributions path for the shared filtering and paging.
            var allIdItems = distributionCatalog.Patches.Values.Select(patch => (patch, distributionCatalog)).ToArray();
            return inputQuery.PatchTypeSeverity.HasValue
                ? AddByPatchTypePatchSeverity(inputQuery, allIdItems).ToArray()
                : allIdItems.ToArray();
        }
    }
}
