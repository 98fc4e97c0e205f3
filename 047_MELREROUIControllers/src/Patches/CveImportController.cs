/*
 * Turns a file of CVE identifiers into matching Windows and Linux patches and builds named patch
 * groups from those matches. FindCvesInFileAsync extracts the CVE ids from a file.
 * MapCvesToPatchesAsync runs the Windows and Linux catalog searches side by side and merges them
 * into one batch of matched CVEs and unmatched ids. The two AddOrUpdate methods reuse a group
 * whose name matches case-insensitively, or create a new one, and fill it from the matched
 * patches. Neither method saves the group here; the caller receives it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Patches
{
    /// <summary>
    /// Provides methods for importing and adding CVEs and patches to appropriate patch lists.
    /// </summary>
    public static class CveImportController
    {
        /// <summary>
        /// Adds or updates a Linux patch group from the list of patch items.
        /// </summary>
        /// <returns>Returns the updated or newly created patch group.</returns>
        public static async Task<PatchGroup> AddOrUpdateNixPatchGroupAsync(string patchGroupName,
                                                                           IReadOnlyCollection<PatchItem> patches)
        {
            // Both arguments are checked before any catalog call, so a bad name or a null list
            // never triggers a lookup.
            Argument.NotNullOrEmpty(patchGroupName, nameof(patchGroupName));
            Argument.NotNull(patches, nameof(patches));

            // check to see if there is an existing patch group by the name
            var patchGroup = (await Nix.PatchGroupController.FindAllAsync().ConfigureAwait(true))
                .FirstOrDefault(pg => string.Equals(pg.Name, patchGroupName, StringComparison.OrdinalIgnoreCase));

            PatchGroup result;

            // The group from the list is used only for its Id: an existing group is fetched again
            // by that Id, while a new group exists only in memory.
            if (patchGroup == null)
            {
                result = new PatchGroup(patchGroupName);
            }
            else
            {
                result = await Nix.PatchGroupController.FindPatchGroupAsync(patchGroup.Id)
                                                       .ConfigureAwait(true);
            }

            // Each item contributes its UniqueId. An empty patch list passes the guard and
            // produces an empty id array.
            result.SetPatchIds(patches.Select(patch => patch.UniqueId)
                                      .ToArray());

            return result;
        }

        /// <summary>
        /// Adds or updates a windows patch group from the list of patch items.
        /// </summary>
        /// <returns>Returns the updated or newly created patch group.</returns>
        public static async Task<PatchGroupDetail> AddOrUpdateWindowsPatchGroupAsync(string patchGroupName,
                                                                                     IReadOnlyCollection<PatchComposite> patches,
                                                                                     CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(patchGroupName, nameof(patchGroupName));
            Argument.NotNull(patches, nameof(patches));

            // check to see if there is an existing patch group by the name
            var patchGroup = (await PatchGroupController.FindAllSummariesAsync().ConfigureAwait(true))
                .FirstOrDefault(pg => string.Equals(pg.Name, patchGroupName, StringComparison.OrdinalIgnoreCase));

            PatchGroupDetail result;

            if (patchGroup == null)
            {
                result = new PatchGroupDetail(patchGroupName);
            }
            else
            {
                // The summary list is only used to find the Id; the full PatchGroupDetail is then
                // loaded so that patches can be added to it.
                result = await PatchGroupController.FindPatchGroupAsync(patchGroup.Id).ConfigureAwait(true);
            }

            // The lookup maps each bulletin/KB pair to every catalog entry with that pair, so one
            // pair can stand for several patches.
            var patchLookup = (await PatchGroupController.FindAllBulletinKBPairsAsync(cancellationToken)
                                                          .ConfigureAwait(true))
                .ToLookup(x => new BulletinKBKey(x.Bulletin, x.KB));

            // Each input patch is reduced to its BulletinId and KB. If a pair is not in the
            // catalog, the lookup returns an empty sequence rather than throwing, so that patch is
            // skipped without any notice.
            foreach (var patch in patches.Select(p => new BulletinKBKey(p.BulletinId, p.KB)))
            {
                var foundPatches = patchLookup[patch];

                if (foundPatches.Any())
                {
                    foreach (var foundPatch in foundPatches)
                    {
                        // If a pair has two catalog entries, both are passed to AddPatch for the
                        // single input patch.
                        result.AddPatch(foundPatch);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Parses the file contents then grabs all CVEs from the file contents.
        /// </summary>
        public static async Task<ISet<string>> FindCvesInFileAsync(string fileName)
        {
            Argument.NotNullOrEmpty(fileName, nameof(fileName));

            // The file is opened read-only with FileShare.ReadWrite, so another process that
            // already has the file open for writing does not block the open.
            using (var fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The await sits inside the using block, so the stream is disposed only after the
                // background parse has finished reading it.
                return await ThreadingExtensions.RunOnDefaultAsync(() =>
                                                 {
                                                     return Task.FromResult(CveExtensions.FindCves(fs));
                                                 })
                                                .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Searches both catalogs at once for the given ids and returns both platform results, the
        /// union of matched Cve objects, and the ids that no platform could match to a patch.
        /// </summary>
        public static async Task<CveImportResultBatch> MapCvesToPatchesAsync(IReadOnlyCollection<string> parsedCves,
                                                                             WindowsPatchCatalog windowsCatalog,
                                                                             Func<Guid, PatchComposite> findPatchComposite,
                                                                             NixPatchCatalog linuxCatalog)
        {
            Argument.NotNull(parsedCves, nameof(parsedCves));
            Argument.NotNull(windowsCatalog, nameof(windowsCatalog));
            Argument.NotNull(findPatchComposite, nameof(findPatchComposite));
            Argument.NotNull(linuxCatalog, nameof(linuxCatalog));

            // Both searches are started before either is awaited, so they run at the same time.
            // CancellationToken.None means neither search can be cancelled.
            var findWindowsResult = FindWindowsPatchesByCveAsync(parsedCves, windowsCatalog, findPatchComposite,
                                                                 CancellationToken.None);
            var findLinuxResult = FindLinuxPatchesByCveAsync(parsedCves, linuxCatalog, CancellationToken.None);

            // Once WhenAll completes, reading Result on either task returns at once. With
            // ConfigureAwait(false), the rest of the method may run off the caller's context.
            await Task.WhenAll(findLinuxResult, findWindowsResult)
                      .ConfigureAwait(false);

            // A platform counts an id as invalid if its catalog does not know the id or maps it to
            // no patch. This set is the union of both platforms' invalid ids.
            var allInvalidCves = new HashSet<string>(findWindowsResult.Result.CvesNotAssociatedWithAPatch);
            allInvalidCves.UnionWith(findLinuxResult.Result.CvesNotAssociatedWithAPatch);

            // find all the valid cves, then grab the invalid cveIds, finally ensure none of the valid cves get into the invalid cves collection
            var allValidCves = new HashSet<Cve>(findWindowsResult.Result.CveIdsMappingToPatches);
            allValidCves.UnionWith(findLinuxResult.Result.CveIdsMappingToPatches);
            var allInvalidCveIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // For example, if CVE-A is unknown to Windows but maps to a Linux patch, it appears in
            // the Windows invalid set and in the Linux matches, so it is dropped here. Only ids
            // that neither platform matched are kept.
            foreach (var invalidCve in allInvalidCves.Where(invalidCve => !allValidCves.Select(x => x.CveId)
                                                                                       .Contains(invalidCve)))
            {
                allInvalidCveIds.Add(invalidCve);
            }

            // This union of both platforms' matched Cve objects is what the batch exposes as the
            // CVEs that map to patches.
            var allUniqueCveIdsMappingToPatches = new HashSet<Cve>(findWindowsResult.Result
                                                                                    .CveIdsMappingToPatches);
            allUniqueCveIdsMappingToPatches.UnionWith(findLinuxResult.Result.CveIdsMappingToPatches);

            return new CveImportResultBatch(findWindowsResult.Result,
                                            findLinuxResult.Result,
                                            allUniqueCveIdsMappingToPatches,
                                            allInvalidCveIds);
        }

        /// <summary>
        /// Returns a task that runs the Linux search in the background. allCvesMapping gets every
        /// CVE the catalog knows. uniqueCvesFoundMapping gets only CVEs that produced at least one
        /// PatchItem. Unknown ids and ids without patch ids go to the invalid set.
        /// </summary>
        private static Task<CveImportResult<PatchItem>> FindLinuxPatchesByCveAsync(IReadOnlyCollection<string> cveIds,
                                                                                   NixPatchCatalog nixPatchCatalog,
                                                                                   CancellationToken cancellationToken)
        {
            Argument.NotNull(cveIds, nameof(cveIds));
            Argument.NotNull(nixPatchCatalog, nameof(nixPatchCatalog));

            return ThreadingExtensions.RunOnDefaultAsync(() =>
                                       {
                                           var returnValue = new HashSet<PatchItem>();
                                           var cvesNotAssociatedWithAPatch = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                                           var allCvesMapping = new HashSet<Cve>();
                                           var uniqueCvesFoundMapping = new HashSet<Cve>();

                                           foreach (var cveId in cveIds)
                                           {
                                               var cve = nixPatchCatalog.FindCveById(cveId);

                                               if (cve == null)
                                               {
                                                   // The raw input id is recorded here, because no
                                                   // catalog Cve exists to supply a canonical id.
                                                   cvesNotAssociatedWithAPatch.Add(cveId);
                                                   continue;
                                               }

                                               allCvesMapping.Add(cve);

                                               var patchIds = nixPatchCatalog.FindPatchIdsByCve(cve.CveId);

                                               if (patchIds.Count == 0)
                                               {
                                                   // Here the catalog's own CveId is recorded instead
                                                   // of the input string.
                                                   cvesNotAssociatedWithAPatch.Add(cve.CveId);
                                                   continue;
                                               }

                                               foreach (var patchId in patchIds)
                                               {
                                                   // If Create returns null for every patch id of a
                                                   // CVE, that CVE stays in allCvesMapping but lands in
                                                   // neither the matched set nor the invalid set.
                                                   var patchItem = PatchItem.Create(patchId, nixPatchCatalog);

                                                   if (patchItem == null)
                                                   {
                                                       continue;
                                                   }

                                                   // A patch shared by several CVEs is stored once,
                                                   // because the result collection is a HashSet.
                                                   returnValue.Add(patchItem);
                                                   uniqueCvesFoundMapping.Add(cve);
                                               }
                                           }

                                           return new CveImportResult<PatchItem>(allCvesMapping,
                                                                                 returnValue,
                                                                                 uniqueCvesFoundMapping,
                                                                                 cvesNotAssociatedWithAPatch);
                                       },
                                       cancellationToken);
        }

        /// <summary>
        /// Runs the same search as the Linux method, but patch objects come from the caller's
        /// findPatchComposite callback. Patches the callback does not return, and SecurityTools
        /// patches, are left out.
        /// </summary>
        private static Task<CveImportResult<PatchComposite>> FindWindowsPatchesByCveAsync(IReadOnlyCollection<string> cveIds,
                                                                                          WindowsPatchCatalog windowsPatchCatalog,
                                                                                          Func<Guid, PatchComposite> findPatchComposite,
                                                                                          CancellationToken cancellationToken)
        {
            Argument.NotNull(cveIds, nameof(cveIds));
            Argument.NotNull(windowsPatchCatalog, nameof(windowsPatchCatalog));
            Argument.NotNull(findPatchComposite, nameof(findPatchComposite));

            return ThreadingExtensions.RunOnDefaultAsync(() =>
                                       {
                                           var returnValue = new HashSet<PatchComposite>();
                                           var cvesNotAssociatedWithAPatch = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                                           var allCvesMapping = new HashSet<Cve>();
                                           var uniqueCvesFoundMapping = new HashSet<Cve>();

                                           foreach (var cveId in cveIds)
                                           {
                                               var cve = windowsPatchCatalog.FindCveById(cveId);

                                               if (cve == null)
                                               {
                                                   // The unmatched input id is kept exactly as given.
                                                   // The set's case-insensitive comparer merges ids
                                                   // that differ only by case.
                                                   cvesNotAssociatedWithAPatch.Add(cveId);
                                                   continue;
                                               }

                                               allCvesMapping.Add(cve);
                                               var patchIds = windowsPatchCatalog.FindPatchIdsByCve(cve.CveId);

                                               if (patchIds.Count == 0)
                                               {
                                                   cvesNotAssociatedWithAPatch.Add(cve.CveId);
                                                   continue;
                                               }

                                               foreach (var patchId in patchIds)
                                               {
                                                   var windowsPatch = findPatchComposite(patchId);

                                                   // If a CVE's only patches are SecurityTools or
                                                   // unresolvable, it is counted in allCvesMapping but
                                                   // reported neither as matched nor as invalid.
                                                   if (windowsPatch == null || windowsPatch.PatchType == KnownPatchType.SecurityTools)
                                                   {
                                                       continue;
                                                   }

                                                   returnValue.Add(windowsPatch);
                                                   // The CVE is added once per kept patch, but the
                                                   // HashSet keeps a single entry per CVE.
                                                   uniqueCvesFoundMapping.Add(cve);
                                               }
                                           }

                                           return new CveImportResult<PatchComposite>(allCvesMapping,
                                                                                      returnValue,
                                                                                      uniqueCvesFoundMapping,
                                                                                      cvesNotAssociatedWithAPatch);
                                       },
                                       cancellationToken);
        }
    }
}
