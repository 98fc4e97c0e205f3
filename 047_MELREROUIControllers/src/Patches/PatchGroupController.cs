/*
 * Gives the UI static entry points for patch groups, and most of them hand repository calls to the
 * default background scheduler through RunOnDefaultAsync. Group contents are tied to patches by KB
 * string. FilterByPatchGroup maps a group's bulletins onto the available patches, and
 * AddPatchesToGroupWithoutPersistenceAsync maps selected patches onto every stored bulletin that
 * shares their KB, changing the group only in memory. SaveAsync writes the group through one
 * committable transaction. IsNameInUseAsync checks a name against the sorted summary list that
 * FindAllSummariesAsync returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Patch;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Sorters;

namespace MELRERO.UI.Controllers.Patches
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    public static class PatchGroupController
    {

        /// <summary>
        /// patchGroup is not checked here, because a null group is replaced by a new empty-named
        /// one inside the internal method.
        /// </summary>
        public static Task<PatchGroupDetail> AddPatchesToGroupWithoutPersistenceAsync(
            IReadOnlyCollection<PatchBase> selectedPatches, PatchGroupDetail patchGroup)
        {
            Argument.NotNull(selectedPatches, nameof(selectedPatches));

            return ThreadingExtensions.RunOnDefaultAsync(() =>
                {
                    return AddPatchesToGroupWithoutPersistenceInternalAsync(selectedPatches, patchGroup);
                });
        }

        public static Task DeleteAsync(PatchGroupSummary patchGroup, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));

            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>().DeleteAsync(patchGroup.Id, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Collects the available patches that match each group bulletin's KB, and falls back to a
        /// patch built from the group's own bulletin data when none match.
        /// </summary>
        public static IReadOnlyCollection<PatchComposite> FilterByPatchGroup(
            PatchGroupDetail patchGroup, ILookup<string, PatchComposite> available)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));
            Argument.NotNull(available, nameof(available));

            // A set, so a KB shared by several bulletins adds its matching patches only once, as
            // judged by PatchComposite equality.
            HashSet<PatchComposite> result = new HashSet<PatchComposite>();

            foreach (var approvedPatch in patchGroup.Bulletins)
            {
                // Blank KBs are skipped, because they cannot match any lookup key.
                if (string.IsNullOrWhiteSpace(approvedPatch.KB))
                {
                    Trace.Verbose("Invalid KB '{0}'", approvedPatch.KB);
                    continue;
                }

                // An ILookup indexer returns an empty sequence for an unknown key, so a missing KB
                // reaches the else branch instead of throwing.
                IEnumerable<PatchComposite> patches = available[approvedPatch.KB];
                if (patches.AnyFast())
                {
                    result.UnionWith(patches);
                }
                else
                {
                    // Keeps group members that are absent from the available set visible, built
                    // from the bulletin, KB, title, date and type stored with the group.
                    result.Add(new PatchComposite(approvedPatch.Bulletin, approvedPatch.KB,
                        approvedPatch.BulletinTitle, approvedPatch.PatchBulletinDate,
                        approvedPatch.PatchTypeId));
                }
            }

            return result.AsReadOnlyCollection();
        }

        public static async Task<IReadOnlyCollection<PatchComposite>> FilterByPatchGroupAsync(IPatchGroup patchGroup,
            ILookup<string, PatchComposite> available)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));
            Argument.NotNull(available, nameof(available));

            // Reloads the stored group by ID, so the filter uses the persisted bulletins rather
            // than those on the passed object.
            PatchGroupDetail patchGroupDetail = await FindPatchGroupAsync(patchGroup.UniqueId).ConfigureAwait(continueOnCapturedContext: false);
            // The group may have been deleted since the caller got it; in that case the result is
            // empty.
            if (patchGroupDetail == null)
            {
                Trace.Verbose("Patch Group with ID {0} is no longer defined", patchGroup.UniqueId);
                return Array.Empty<PatchComposite>();
            }

            return FilterByPatchGroup(patchGroupDetail, available);
        }

        public static async Task<IReadOnlyList<ApprovedPatch>> FindAllBulletinKBPairsAsync(
            ISet<string> kbs, CancellationToken cancellationToken = default)
        {
            Argument.NotNull(kbs, nameof(kbs));

            IReadOnlyList<ApprovedPatch> result = await FindAllBulletinKBPairsAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            // Filters in memory after loading every bulletin, and the match uses the set's own
            // comparer.
            return result.Where(v => kbs.Contains(v.KB)).ToArray();
        }

        /// <summary>
        ///   Gets the collection of all patches. W/o filtering them by the user's configuration.
        /// </summary>
        /// <returns>
        ///   The task which returns the read-only collection.
        /// </returns>
        public static Task<IReadOnlyList<ApprovedPatch>> FindAllBulletinKBPairsAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IBulletinRepository>().FindAsync(null, null, cancellationToken));
        }

        /// <summary>
        ///   Gets the collection of all patch groups.
        /// </summary>
        /// <returns>
        ///   The task which returns the read-only collection.
        /// </returns>
        public static Task<IReadOnlyList<PatchGroupItem>> FindAllSummariesAsync()
        {
            // The lambda form is skipped because the method group already matches the expected
            // delegate.
            return ThreadingExtensions.RunOnDefaultAsync(FindAllSummariesInternalAsync);
        }

        public static Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(int patchGroupId,
            CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>()
                                       .FindEntitiesAffectedByDeleteAsync(patchGroupId, cancellationToken));
        }

        public static Task<PatchGroupDetail> FindPatchGroupAsync(int id)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>()
                                 .FindDetailAsync(id, CancellationToken.None));
        }

        /// <summary>
        ///   Finds policies that refer to the provided patch group.
        /// </summary>
        /// <param name="patchGroupId">
        ///   The ID of the patch group.
        /// </param>
        /// <param name="cancellationToken">
        ///   The cancellation token.
        /// </param>
        /// <returns>
        ///   Task, which returns collection of policies assigned to the specified patch group.
        /// </returns>
        public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int patchGroupId, CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IPolicyRepository>().FindByPatchGroupAsync(patchGroupId, cancellationToken));
        }

        /// <summary>
        ///   Checks whether a patch group name is already used for any existing patch group.
        /// </summary>
        /// <param name="baseName">
        ///   The base name.
        /// </param>
        /// <param name="baseId">
        ///   The ID of existing patch group, or <see langword="null"/> to check against all patch groups.
        /// </param>
        /// <returns>
        ///   The task that returns <see langword="true"/> if the name is already used; otherwise, <see langword="false"/>.
        /// </returns>
        public static async Task<bool> IsNameInUseAsync(string baseName, int? baseId)
        {
            // Each call reloads and re-sorts all summaries, so the check reflects the current
            // store.
            IReadOnlyList<PatchGroupItem> summaries = await FindAllSummariesAsync().ConfigureAwait(continueOnCapturedContext: false);
            if (summaries == null)
                return false;

            var entity = summaries.FirstOrDefault(i => string.Equals(i.Name, baseName, StringComparison.OrdinalIgnoreCase));
            // Only the first case-insensitive match counts. A match whose ID equals baseId is the
            // group being renamed, so it is not "in use". For example, with an existing "critical"
            // of ID 5, the name "Critical" gives false when baseId is 5, true when it is 7, and
            // true when baseId is null.
            return (entity != null && (!baseId.HasValue || entity.Id != baseId.GetValueOrDefault()));
        }

        /// <summary>
        ///   Puts patch group into persistence store.
        /// </summary>
        /// <param name="patchGroup">
        ///   The object which represents the content of persistence storage.
        /// </param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        ///   The task which saves the patch group.
        /// </returns>
        public static Task SaveAsync(PatchGroupDetail patchGroup, IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));

            return ThreadingExtensions.RunOnDefaultAsync(
                () => SaveInternalAsync(patchGroup, eventAggregator, cancellationToken),
                cancellationToken);
        }

        private static async Task<PatchGroupDetail> AddPatchesToGroupWithoutPersistenceInternalAsync(
            IReadOnlyCollection<PatchBase> selectedPatches, PatchGroupDetail patchGroup)
        {
            // Lets callers build a new group from a selection without creating one first.
            if (patchGroup == null)
            {
                patchGroup = new PatchGroupDetail(string.Empty);
            }

            // An empty selection returns early and skips the bulletin query entirely.
            if (selectedPatches.Count == 0)
            {
                return patchGroup;
            }

            ILookup<string, ApprovedPatch> bulletins = await FindPatchGroupMembersGroupedByQNumberAsync(CancellationToken.None)
                .ConfigureAwait(continueOnCapturedContext: false);

            ILookup<string, ApprovedPatch> allAvailable = bulletins;
            // Each selected patch adds every stored bulletin with the same KB, so one selection
            // can add several bulletins. A KB with no stored bulletin adds nothing. The passed
            // group is changed in place and the same instance is returned.
            foreach (var member in selectedPatches.SelectMany(patch => allAvailable[patch.KB]))
            {
                patchGroup.AddPatch(member);
            }

            return patchGroup;
        }

        private static async Task<IReadOnlyList<PatchGroupItem>> FindAllSummariesInternalAsync()
        {
            IReadOnlyList<PatchGroupSummary> groups = await RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>()
                .FindSummariesAsync(Configuration.Protect.UserNameForCreatedItems, CancellationToken.None)
                .ConfigureAwait(continueOnCapturedContext: false);
            // Wraps each summary for display and returns them in the order SortEntities produces.
            return groups.Select(p => new PatchGroupItem(p)).SortEntities();
        }

        /// <summary>
        ///   Finds all bulletins which are stored in DB.
        /// </summary>
        /// <param name="cancellationToken">
        ///   The cancellation token that is signalled when the get operation should be cancelled.
        /// </param>
        /// <returns>
        ///   The read-only, lookup collection of approved patches with KB numbers as keys.
        /// </returns>
        private static async Task<ILookup<string, ApprovedPatch>> FindPatchGroupMembersGroupedByQNumberAsync(CancellationToken cancellationToken)
        {
            IReadOnlyList<ApprovedPatch> dbPatches = await RepositoryFactory.Current.CreateInstance<IBulletinRepository>()
                .FindAsync(null, null, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);

            List<ApprovedPatch> approvedPatches =  new List<ApprovedPatch>();

            foreach (var dbPatch in dbPatches)
            {
                // Rows with a blank KB are logged and dropped, so the lookup never has a blank key
                // and such rows can never be added to a group.
                if (string.IsNullOrWhiteSpace(dbPatch.KB))
                {
                    Trace.Warning("Invalid data for DB patch '{0}': Bulletin: '{1}', KB: '{2}'", dbPatch.Id, dbPatch.Bulletin, dbPatch.KB);
                }
                else
                {
                    approvedPatches.Add(dbPatch);
                }
            }

            return approvedPatches.ToLookup(p => p.KB);
        }

        private static async Task SaveInternalAsync(PatchGroupDetail patchGroup, IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // The bulletin count is reported before the save is attempted; a null aggregator skips
            // reporting.
            eventAggregator?.Publish(new TelemetryMetricMessage("win.patchGroupItemCount", patchGroup.Bulletins.Count));

            // The connection enlists in this transaction when it opens, so the group's writes
            // commit together. If any awaited step throws, the transaction is disposed without
            // CommitAsync, and System.Transactions rolls it back.
            using (System.Transactions.CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                    await patchGroup.SaveAsync(connection, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                    await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
                }
            }
        }
    }
}
