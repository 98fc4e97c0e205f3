/*
 * Exposes patch groups from the repository as `PatchGroup` objects, each carrying its approved
 * patches enriched with catalog data. The two internal methods block on private async counterparts
 * and unwrap any `AggregateException`, so callers see the original exception. Both async paths
 * load group details, then hand each one to `BuildPatchAsync`. That method reads the Windows patch
 * catalog and the bulletin/KB model, then builds one `Patch` per approved bulletin. Every await
 * uses `ConfigureAwait(false)` so continuations never need the caller's thread, which is blocked
 * waiting on the result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.PSModule.Protect.Properties;

namespace MELRERO.PSModule.Protect.Patches
{
    internal static class PatchGroupApi
    {
        internal static PatchGroup GetPatchGroup(String name)
        {
            try
            {
                // The name must be non-null because it is trimmed before lookup. An unknown name
                // faults the task with the `InvalidOperationException` raised in
                // `GetPatchGroupAsync`.
                using (var t = GetPatchGroupAsync(name.Trim(), CancellationToken.None))
                    return t.Result;
            }
            catch (AggregateException ex)
            {
                Trace.Error(ex.InnerException);

                // Rethrows the inner exception with its original stack trace instead of the
                // `AggregateException` wrapper. The return below is never reached and exists only
                // so every path returns a value.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                return null;
            }
        }

        internal static IReadOnlyList<PatchGroup> GetPatchGroups()
        {
            try
            {
                using (var t = GetPatchGroupsAsync(CancellationToken.None))
                    return t.Result;
            }
            catch (AggregateException ex)
            {
                Trace.Error(ex.InnerException);

                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                return Array.Empty<PatchGroup>();
            }
        }

        /// <summary>
        /// Looks up CVE identifiers by the patch's bulletin and KB pair.
        /// </summary>
        private static Task<IReadOnlyList<string>> BuildCveAsync(ApprovedPatch p, CancellationToken cancellationToken)
        {
            return
                CatalogDataController.FindCveIdsAsync(
                    new BulletinKBKey(p.Bulletin, p.KB),
                    cancellationToken);
        }

        /// <summary>
        /// The catalog and the replacement model are fetched once per call and shared by every
        /// bulletin in the detail. However, when called per group from `GetPatchGroupsAsync`, they
        /// are fetched again for each group.
        /// </summary>
        private static async Task<List<Patch>> BuildPatchAsync(PatchGroupDetail detail, CancellationToken cancellationToken)
        {
            var patches = new List<Patch>();
            var catalog =
                await CatalogDataController.FindWindowsPatchCatalogAsync(
                        eventAggregator: null,
                        cancellationToken: cancellationToken)
                    .ConfigureAwait(false);
            var revisedList =
                await CatalogDataController.FindBulletinKBModelAsync(
                        eventAggregator: null,
                        cancellationToken: cancellationToken)
                    .ConfigureAwait(false);

            foreach (var item in detail.Bulletins)
            {
                var bulletin = catalog.FindBulletin(item.Bulletin);
                var iava = catalog.IavaModel.Find(item.Bulletin, item.KB);
                // CVE lookups run one at a time, so a group with N bulletins makes N sequential
                // catalog calls.
                var cveIds = await BuildCveAsync(item, cancellationToken).ConfigureAwait(false);

                patches.Add(
                    new Patch(
                        (KnownPatchType)(item.PatchTypeId ?? 0),
                        item.KB,
                        item.Bulletin,
                        iava == null ? null : iava.IavaId,
                        revisedList.FindReplacedBy(new BulletinKBKey(item.Bulletin, item.KB)),
                        bulletin?.Posted,
                        bulletin?.Revised,
                        cveIds));
            }

            return patches;
        }

        private static async Task<PatchGroup> GetPatchGroupAsync(String name, CancellationToken cancellationToken)
        {
            var detail =
                await RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>()
                    .FindDetailAsync(name, cancellationToken)
                    .ConfigureAwait(false);

            // Turns a missing group into a localized error naming the requested group.
            if (detail == null)
            {
                throw new InvalidOperationException(
                    String.Format(
                        CultureInfo.CurrentCulture,
                        Resources.InvalidPatchGroupName_1,
                        name));
            }

            var patches = await BuildPatchAsync(detail, cancellationToken).ConfigureAwait(false);

            return new PatchGroup(detail.UniqueId, detail.Name, detail.Path, patches);
        }

        private static async Task<IReadOnlyList<PatchGroup>> GetPatchGroupsAsync(CancellationToken cancellationToken)
        {
            var patchGroups =
                await RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>()
                    .FindDetailsAsync(
                        count: null,
                        start: null,
                        currentUser: null,
                        name: null,
                        path: null,
                        cancellationToken: cancellationToken)
                    .ConfigureAwait(false);
            var groups = new List<PatchGroup>();

            foreach (var detail in patchGroups)
            {
                var patches = await BuildPatchAsync(detail, cancellationToken).ConfigureAwait(false);

                groups.Add(new PatchGroup(detail.UniqueId, detail.Name, detail.Path, patches));
            }

            // Copied to an array so callers receive a fixed list typed only as read-only.
            return groups.ToArray();
        }
    }
}
