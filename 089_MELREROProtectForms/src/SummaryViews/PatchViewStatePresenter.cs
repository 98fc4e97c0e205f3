/*
 * Static helpers that turn a patch view state and selected patch composites into what a summary
 * view needs: end-of-life links, a capped list of affected product names, downloadable files, the
 * view state itself, and a download run. Patches are expanded into their products through the
 * catalog model. The download paths first look up the detected product cultures, then pass those
 * cultures and the patch download information on to download presenters. Every async call here
 * passes CancellationToken.None, so callers cannot cancel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.CatalogData;
using MELRERO.Engines.Catalog;
using MELRERO.Protect.Forms.Download;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;

namespace MELRERO.Protect.Forms.SummaryViews
{
    internal static class PatchViewStatePresenter
    {
        /// <summary>
        /// Products shared by several patches are deduplicated before their locations are read.
        /// Locations are deduplicated again because different products can share one. Null or empty
        /// locations are dropped, and each remaining string becomes an absolute Uri through
        /// UriPool.
        /// </summary>
        internal static HashSet<Uri> BuildDistinctEndOfLifeLocations(PatchViewState patchState, IReadOnlyCollection<PatchComposite> patches)
        {
            return patches
    .SelectMany(patch => patch.SelectProducts(patchState.Model))
    .Distinct()
    .Select(product => product.EndOfLifeLocation)
    .Where(item => !string.IsNullOrEmpty(item))
    .Distinct()
    .Select(x => UriPool.Select(x, UriKind.Absolute))
    .ToHashSet();
        }
        internal static Task<List<string>> BuildDistinctProductListAsync(WindowsPatchCatalog model, IEnumerable<PatchComposite> patches)
        {
            return ThreadingExtensions.Run(() =>
            {
                // Take(200) runs before OrderBy, so with more than 200 names the kept ones are the
                // first 200 in product order, not alphabetically. Null results from
                // BuildAffectedProducts are skipped.
                List<string> list = (from product in patches.SelectMany(patch => patch.SelectProducts(model)).Distinct()
                        select product.BuildAffectedProducts()
                                                                          into item
                                                                          where item != null
                                                                          select item).Distinct().Take(200).OrderBy(s => s, LogicalStringComparer.Default).ToList();
                // Exactly 200 names counts as hitting the cap, even when no more existed. The
                // warning and a newline entry are then prepended, giving 202 entries.
                if (list.Count == 200)
                {
                    list.Insert(0, string.Format(CultureInfo.CurrentCulture, FormResources.DistinctProductListCapWarning_1, 200));
                    list.Insert(1, Environment.NewLine);
                }

                return list;
            });
        }
        internal static async Task<IReadOnlyCollection<DownloadableFile>> BuildDownloadableFilesAsync(IReadOnlyCollection<PatchComposite> selected)
        {
            ISet<ContentCultureInfo> cultures = await DetectedPatchesController.FindDetectedProductCulturesAsync(CancellationToken.None).ConfigureAwait(true);
            return PatchDownloadPresenter.BuildDownloadableFiles(
                                PatchMapper.SelectPatchDownloadInformation(selected),
                                cultures.AsReadOnlyCollection());
        }
        internal static async Task<PatchViewState> CreateCveImportViewStateAsync()
        {
            using (TelemetryTracker.StartOperation("load.data.cveImportState"))
            {
                ContentCultureInfo cultureInfo = await ConsoleOptionsController.FindPatchDownloadStatusCultureAsync().ConfigureAwait(true);
                // The key style is PatchVersionProductLocale here and PatchVersion in
                // CreatePatchViewStateAsync. The telemetry operation is disposed only after the
                // awaited creation finishes, so it times the whole load.
                return await PatchViewState.CreateAsync(SummaryPresenter.DownloadPath, cultureInfo, PatchCompositeKeyStyle.PatchVersionProductLocale, CancellationToken.None).ConfigureAwait(true);
            }
        }
        internal static async Task<PatchViewState> CreatePatchViewStateAsync()
        {
            using (TelemetryTracker.StartOperation("load.data.patchViewState"))
            {
                ContentCultureInfo cultureInfo = await ConsoleOptionsController.FindPatchDownloadStatusCultureAsync().ConfigureAwait(true);
                return await PatchViewState.CreateAsync(SummaryPresenter.DownloadPath, cultureInfo, PatchCompositeKeyStyle.PatchVersion, CancellationToken.None).ConfigureAwait(true);
            }
        }
        internal static async Task DownloadPatchesBasedOnDetectionAsync(IWin32Window owner, IReadOnlyList<PatchComposite> selected)
        {
            ISet<ContentCultureInfo> cultures = await DetectedPatchesController.FindDetectedProductCulturesAsync(CancellationToken.None).ConfigureAwait(true);
            // The download target comes from ConsoleOptionsController.FindLocalDownloadPath, not
            // SummaryPresenter.DownloadPath, which is what the view states use.
            await AsyncDownloadPresenter.DownloadAsync(
                                owner,
                                PatchMapper.SelectPatchDownloadInformation(selected),
                                ConsoleOptionsController.FindLocalDownloadPath(),
                                cultures.AsReadOnlyCollection()).ConfigureAwait(true);
        }
    }
}
