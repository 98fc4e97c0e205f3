/*
 * Gives the UI asynchronous access to favorites and to the patch scan, asset scan and power
 * templates, reading through an IFavoriteRepository taken from RepositoryFactory.Current on each
 * call. The public async entry points pass their work to ThreadingExtensions.RunOnDefaultAsync,
 * which runs the private internal methods that make the repository calls. Favorite details are
 * reached in two steps: a summary is found first, then its details are loaded from it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Favorites;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Sorters;

// ReSharper disable once CheckNamespace
namespace MELRERO.UI.Controllers
{
    public static class FavoritesController
    {
        public static Task<Templates> FindAllTemplatesAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllTemplatesInternalAsync(cancellationToken));
        }

        public static Task<IReadOnlyList<FavoriteItem>> FindSummariesAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => FindSummariesInternalAsync(cancellationToken));
        }

        /// <summary>
        /// Returns one machine group key per FavoriteGroupList entry, in list order, with
        /// duplicates kept; ToArray copies them, so later changes to the list do not show through.
        /// </summary>
        public static IReadOnlyList<int> GetMachineGroupIdsFromFavorite(FavoriteDetails favorite)
        {
            Argument.NotNull(favorite, nameof(favorite));

            return favorite.FavoriteGroupList.Select(mg => mg.MachineGroupKey).ToArray();
        }

        /// <summary>
        /// Unlike LoadFavoriteByIdAsync, this passes CancellationToken.None, so the caller cannot
        /// cancel the details load.
        /// </summary>
        public static Task<FavoriteDetails> LoadFavoriteAsync(FavoriteSummary summary)
        {
            Argument.NotNull(summary, nameof(summary));

            return summary.FindFavoriteDetailsAsync(CancellationToken.None);
        }

        public static Task<FavoriteDetails> LoadFavoriteByIdAsync(int favoriteId, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => LoadFavoriteByIdInternalAsync(favoriteId, cancellationToken));
        }

        internal static Task<FavoriteSummary> FindFavoriteSummaryAsync(int favoriteId, CancellationToken cancellationToken)
        {
            return RepositoryFactory.Current.CreateInstance<IFavoriteRepository>()
                                    .FindSummaryAsync(favoriteId, cancellationToken);
        }

        private static async Task<Templates> FindAllTemplatesInternalAsync(CancellationToken cancellationToken)
        {
            // All three queries start before any is awaited, so they run concurrently; after
            // WhenAll completes, reading Result does not block, and a failure in any one query
            // faults the whole call.
            var patch = PatchScanTemplateController.FindAllAsync(cancellationToken);
            var asset = AssetScanTemplateController.FindAllAsync(cancellationToken);
            var power = PowerTemplateController.FindAllPowerTemplatesAsync(cancellationToken);
            await Task.WhenAll(patch, asset, power).ConfigureAwait(false);
            return new Templates(patch.Result, asset.Result, power.Result);
        }

        private static async Task<IReadOnlyList<FavoriteItem>> FindSummariesInternalAsync(CancellationToken cancellationToken)
        {
            // Only summaries for the configured Configuration.Protect.UserNameForCreatedItems are
            // requested.
            var summaries = await RepositoryFactory
                .Current
                .CreateInstance<IFavoriteRepository>()
                .FindSummariesAsync(Configuration.Protect.UserNameForCreatedItems, cancellationToken)
                .ConfigureAwait(false);
            
            // Each summary is wrapped in a FavoriteItem before SortEntities orders the list.
            return summaries.Select(f => new FavoriteItem(f)).SortEntities();
        }

        private static async Task<FavoriteDetails> LoadFavoriteByIdInternalAsync(int favoriteId, CancellationToken cancellationToken)
        {
            var summary = await RepositoryFactory
                                .Current
                                .CreateInstance<IFavoriteRepository>()
                                .FindSummaryAsync(favoriteId, cancellationToken)
                                .ConfigureAwait(false);

            // If the repository returns no summary, the result is null rather than an exception,
            // so callers must check for null.
            return summary == null
                       ? null
                       : await summary.FindFavoriteDetailsAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
