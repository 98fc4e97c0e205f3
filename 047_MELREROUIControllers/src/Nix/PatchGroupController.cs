/*
 * Operations on patch groups: merging patch ids into a group in memory, finding groups, related
 * policies and templates affected by a delete, checking for name clashes, and saving and deleting.
 * Repository work goes through RepositoryFactory.Current and
 * ThreadingExtensions.RunOnDefaultAsync. FindAllAsync wraps the groups in PatchGroupItem and sorts
 * them, and IsNameInUseAsync searches that list. SaveAsync first publishes a telemetry metric with
 * the group's patch count, then saves the group inside a committable transaction over a newly
 * opened database connection.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Sorters;
using MELRERO.BusinessObjects;

namespace MELRERO.UI.Controllers.Nix
{
    public static class PatchGroupController
    {
        public static PatchGroup AddPatchesToGroupWithoutPersistence(IReadOnlyCollection<Guid> patchIds, PatchGroup patchGroup)
        {
            Argument.NotNull(patchIds, nameof(patchIds));
            // A null group is replaced with a new one that has an empty name, so the caller always
            // gets a group back.
            patchGroup ??= new PatchGroup(string.Empty);

            // With no ids to add, the group is returned untouched and SetPatchIds is not called.
            if (patchIds.Count == 0)
            {
                return patchGroup;
            }

            // Union yields the new ids first and then the existing ones, dropping duplicates. New
            // {B, C} with existing {A, B} gives [B, C, A].
            patchGroup.SetPatchIds(patchIds.Union(patchGroup.PatchIds).ToArray());
            return patchGroup;
        }

        public static Task DeleteAsync(PatchGroup patchGroup, CancellationToken cancellationToken)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));
            // Only the group's Id reaches the repository. The token is passed both to
            // RunOnDefaultAsync and to the delete call.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>().DeleteAsync(patchGroup.Id, cancellationToken), cancellationToken);
        }

        public static Task<IReadOnlyList<PatchGroupItem>> FindAllAsync()
            => ThreadingExtensions.RunOnDefaultAsync(FindAllInternalAsync);

        public static Task<(IReadOnlyList<string> scanTemplateNames, IReadOnlyList<string> deploymentTemplateName)> FindEntitiesAffectedByDeleteAsync(int configurationId, CancellationToken cancellationToken)
        {
            if (configurationId < 1)
            {
                // An id of 0 or less gives two empty lists without a repository query.
                return Task.FromResult((new string[0] as IReadOnlyList<string>, new string[0] as IReadOnlyList<string>));
            }

            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>().FindEntitiesAffectedByDeleteAsync(configurationId, cancellationToken));
        }

        public static Task<PatchGroup> FindPatchGroupAsync(int id)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>().FindAsync(id, CancellationToken.None));
        }

        public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int id, CancellationToken cancellationToken)
        {
            if (id < 1)
            {
                return Task.FromResult((IReadOnlyList<Policy>) Array.Empty<Policy>());
            }

            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>().FindRelatedPoliciesAsync(id, cancellationToken));
        }

        public static async Task<bool> IsNameInUseAsync(string baseName, int? baseId)
        {
            var items = await FindAllAsync().ConfigureAwait(false);
            // The name match ignores case, and only the first match is checked. A null list leaves
            // item null, so the result is false.
            var item = items?.FirstOrDefault(i => string.Equals(i.Name, baseName, StringComparison.OrdinalIgnoreCase));
            // A name counts as in use only when another group's id holds it. Renaming group 5 to
            // its own name gives false, while a new group with baseId null that matches an
            // existing name gives true.
            return item != null && baseId != item.Id;
        }

        public static Task SaveAsync(PatchGroup patchGroup, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(eventAggregator, nameof(eventAggregator));
            Argument.NotNull(patchGroup, nameof(patchGroup));
            return ThreadingExtensions.RunOnDefaultAsync(() => SaveInternalAsync(patchGroup, eventAggregator, cancellationToken), cancellationToken);
        }

        private static async Task<IReadOnlyList<PatchGroupItem>> FindAllInternalAsync()
        {
            // Passes the created-items user name, a null second argument and
            // CancellationToken.None, so listing every group cannot be cancelled.
            return (await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>().FindAsync(Configuration.Protect.UserNameForCreatedItems, null, CancellationToken.None)).ConfigureAwait(false))
                .Select(p => new PatchGroupItem(p))
                .SortEntities();
        }

        private static async Task SaveInternalAsync(PatchGroup patchGroup, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            // The metric is published before the transaction starts, so it is sent even if the
            // save fails afterward.
            eventAggregator?.Publish(new TelemetryMetricMessage("nix.patchGroupItemCount", patchGroup.PatchIds.Count));

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var connection = new Connection(MELRERO.Data.Configuration.DatabaseConfiguration.ConnectionString))
            {
                // The connection is opened inside tx, so the group's save takes part in that
                // transaction.
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                await patchGroup.SaveAsync(connection, cancellationToken).ConfigureAwait(false);
                // The commit is reached only when SaveAsync completes without throwing.
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
