/*
 * Turns request lists of bulletin ids, KB numbers and CVE ids into a de-duplicated list of
 * bulletin/KB pairs, and also returns the input strings that matched nothing. The entry method
 * loads the patch catalog and the bulletin/KB model once. It resolves each non-null list against
 * them in a fixed order: bulletins, then KBs, then CVEs. It passes its invalid-items list into the
 * CVE helper, which records misses there directly, and duplicates in both outputs are removed only
 * at the end.
 */
namespace MELRERO.Services.Api.Protect.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.CatalogData;
    using MELRERO.Data.CatalogData;

    internal static class BulletinKbSpecificationBuilder
    {
        internal static async Task<(IReadOnlyList<BulletinKBKey> BulletinKbSpecification, IReadOnlyList<string> InvalidItems)> CreateBulletinKbSpecAsync(
                IReadOnlyList<string> bulletinIds,
                IReadOnlyList<string> kbs,
                IReadOnlyList<string> cves,
                CancellationToken cancellationToken)
        {
            var windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(null, cancellationToken).ConfigureAwait(false);
            var bulletinKbModel = await CatalogDataController.FindBulletinKBModelAsync(null, cancellationToken).ConfigureAwait(false);

            var invalidItems = new List<string>();
            var bulletinKb = new List<BulletinKBKey>();
            if (bulletinIds != null)
            {
                // The value returned by ToTrimmedArray is used for the lookup, for the invalid
                // report and for the key.
                foreach (var bulletin in bulletinIds.ToTrimmedArray())
                {
                    var bulletinData = windowsPatchData.FindBulletin(bulletin);
                    if (bulletinData == null)
                    {
                        invalidItems.Add(bulletin);
                    }
                    else
                    {
                        // A found bulletin expands to one key per patch-metadata entry, so a
                        // bulletin with three patches yields three bulletin/KB pairs.
                        bulletinKb.AddRange(
                                bulletinData.PatchMetadata.Values.Select(patchMetadata => new BulletinKBKey(bulletin, patchMetadata.KB)));
                    }
                }
            }

            if (kbs != null)
            {
                // Lookups use the normalized Id, while an invalid report keeps the OriginalValue
                // the caller sent.
                var normalizedKb = NormalizedKb.CreateNormalizedKb(kbs.ToTrimmedArray());
                foreach (var normalized in normalizedKb)
                {
                    if (!bulletinKbModel.IsKBValid(normalized.Id))
                    {
                        invalidItems.Add(normalized.OriginalValue);
                    }
                    else
                    {
                        bulletinKb.AddRange(bulletinKbModel.FindBulletinKBKey(normalized.Id));
                    }
                }
            }

            if (cves != null)
            {
                // CVEs skip ToTrimmedArray; the helper trims and upper-cases each one itself.
                bulletinKb.AddRange(FindBulletinKbByCve(cves, windowsPatchData, invalidItems));
            }

            // Distinct collapses pairs reached through more than one input, e.g. a bulletin and
            // one of its KBs both requested.
            return (bulletinKb.Distinct().ToArray(), invalidItems.Distinct().ToArray());
        }

        /// <summary>
        /// Looks up each trimmed, upper-cased CVE. If no patch id matches, it adds the untouched
        /// input string to invalidItems; otherwise it maps every matching patch to a bulletin/KB
        /// key.
        /// </summary>
        private static IReadOnlyList<BulletinKBKey> FindBulletinKbByCve(
                IEnumerable<string> cves,
                WindowsPatchCatalog windowsPatchData,
                ICollection<string> invalidItems)
        {
            var result = new List<BulletinKBKey>();

            foreach (string cve in cves)
            {
                var patchByCve = windowsPatchData.FindPatchIdsByCve(cve.Trim().ToUpperInvariant());
                if (patchByCve.Count == 0)
                {
                    invalidItems.Add(cve);
                }
                else
                {
                    // The key takes the bulletin id from each patch, so one CVE can yield keys for
                    // several bulletins.
                    result.AddRange(
                            patchByCve.Select(windowsPatchData.FindPatch)
                                      .Select(patch => new BulletinKBKey(patch.Bulletin.BulletinId, patch.KB)));
                }
            }

            return result;
        }
    }
}
