/*
 * Loads hypervisor scan results from the hypervisor repository and turns detected bulletins into
 * display items, each paired with a deployment where one exists. The single-id lookups wrap the id
 * in a one-element array and reuse the batch query, so every result lookup reaches the repository
 * through FindHypervisorResultsAsync. Supported hypervisors are read from the catalog instead.
 */
namespace MELRERO.UI.Controllers.Patches
{
    using MELRERO.UI.Controllers.Virtual;
    using System.Collections.Generic;
    using System.Linq;
    using BusinessObjects;
    using BusinessObjects.FileDownload;
    using BusinessObjects.Patch;
    using BusinessObjects.Scans;
    using Core;
    using Data;
    using Data.Protect.Patches;
    using Data.Protect.Virtual;
    using Engines.HypervisorPatch.Data;

    public static class HypervisorPatchController
    {
        public static async System.Threading.Tasks.Task<IReadOnlyList<DetectedHypervisorBulletinItem>> FindDetectedBulletinItemsAsync(int hypervisorId, System.Threading.CancellationToken cancellationToken)
        {
            var result = await FindHypervisorResultAsync(hypervisorId, cancellationToken).ConfigureAwait(false);

            // When no result is stored, the caller gets an empty list rather than null.
            return result is null ? System.Array.Empty<DetectedHypervisorBulletinItem>() : MapToItems(result);
        }

        public static async System.Threading.Tasks.Task<HypervisorResult> FindHypervisorResultAsync(int hypervisorId, System.Threading.CancellationToken cancellationToken)
        {
            var hypervisorIdList = new[] { hypervisorId };

            // Returns the first result, or null when the repository returns none for this id.
            return (await FindHypervisorResultsAsync(hypervisorIdList, cancellationToken).ConfigureAwait(false)).FirstOrDefault();
        }

        public static System.Threading.Tasks.Task<IReadOnlyList<HypervisorResult>> FindHypervisorResultsAsync(ICollection<int> hypervisorIds, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(hypervisorIds, nameof(hypervisorIds));

            // The repository instance is created inside the delegate passed to RunOnDefaultAsync,
            // and the cancellation token is handed on to the query.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IHypervisorRepository>().FindResultByIdsAsync(hypervisorIds, cancellationToken));
        }

        public static IList<SupportedHypervisor> FindSupportedHypervisors()
        {
            return HypervisorScanInputBuilder.BuildHypervisorModelFromCatalog(ProtectCatalog.SupportedHypervisorsPath);
        }

        public static IReadOnlyList<DetectedHypervisorBulletinItem> MapToItems(this HypervisorResult result)
        {
            Argument.NotNull(result, nameof(result));

            var items = new List<DetectedHypervisorBulletinItem>();

            foreach (var detectedBulletin in result.DetectedBulletins)
            {
                // Produces one item per detected bulletin in source order. Only the first
                // deployment recorded for the bulletin is used, and a bulletin with no entry, or
                // with an empty list, gets null.
                items.Add(result.BulletinDeployments.TryGetValue(detectedBulletin.Bulletin, out var deployments)
                              ? new DetectedHypervisorBulletinItem(result.Hypervisor, detectedBulletin, deployments.FirstOrDefault())
                              : new DetectedHypervisorBulletinItem(result.Hypervisor, detectedBulletin, null));
            }

            return items;
        }
    }
}
