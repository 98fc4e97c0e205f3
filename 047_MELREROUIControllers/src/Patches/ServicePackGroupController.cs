using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.UI.Controllers.Sorters;

namespace MELRERO.UI.Controllers.Patches
{
    public static class ServicePackGroupController
    {
        /// <summary>
        /// Returns all the service packs groups.
        /// </summary>
        /// <returns>The collection of service pack groups.</returns>
        public static Task<IReadOnlyList<ServicePackGroupItem>> FindAllAsync()
        {
            // Repository work runs on the default scheduler, off the calling thread.
            return ThreadingExtensions.RunOnDefaultAsync(FindAllInternalAsync);
        }

        /// <summary>
        /// Locates the service pack group with the specified <paramref name="groupId"/>.
        /// </summary>
        /// <param name="groupId">The identifier of the service pack group.</param>
        public static Task<ServicePackGroup> FindAsync(int groupId)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IServicePackGroupRepository>()
                                 .FindAsync(groupId, CancellationToken.None));
        }

        /// <summary>
        /// Returns a collection of policies that will be affected if the group with the specified
        /// <paramref name="groupId"/> is deleted.
        /// </summary>
        /// <param name="groupId">The identifier of the service pack groups.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public static Task<IReadOnlyList<Policy>> FindEntitiesAffectedByDeleteAsync(int groupId,
                                                                                    CancellationToken cancellationToken)
        {
            // Same query as FindRelatedPoliciesAsync: the policies linked to the group are the
            // ones its deletion would affect.
            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IServicePackGroupRepository>()
                                       .FindRelatedPoliciesAsync(groupId, cancellationToken));
        }

        /// <summary>
        /// Returns the policies associated with the specified <paramref name="servicePackGroupId"/>.
        /// </summary>
        /// <param name="servicePackGroupId">The service pack group identifier.</param>
        /// <returns>The related policies.</returns>
        public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int servicePackGroupId,
                                                                           CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IServicePackGroupRepository>()
                                       .FindRelatedPoliciesAsync(servicePackGroupId, cancellationToken));
        }

        /// <summary>
        /// Checks if the name exists.
        /// </summary>
        /// <param name="baseName">Name of the base.</param>
        /// <param name="baseId">The base id. If <c>null</c>, the name will be checked against all names.</param>
        public static async Task<bool> IsNameInUseAsync(string baseName, int? baseId)
        {
            // Loads every group, ignoring the my-items-only setting, so names are checked against
            // all users' groups.
            IReadOnlyList<ServicePackGroup> groups =
                await ThreadingExtensions.RunOnDefaultAsync(
                    () => RepositoryFactory.Current.CreateInstance<IServicePackGroupRepository>()
                                           .FindAllAsync(CancellationToken.None))
                                         .ConfigureAwait(false);

            // With no groups at all no name can clash.
            if (groups.Count == 0)
            {
                return false;
            }

            // Names are compared ignoring case, so "Base" and "base" clash; only the first match
            // is checked.
            ServicePackGroup match =
                groups.FirstOrDefault(i => string.Equals(i.Name, baseName, StringComparison.OrdinalIgnoreCase));
            if (match == null)
            {
                return false;
            }

            // A name held by some group counts as in use unless baseId is that group's own id, so
            // renaming a group to its own name (any casing) passes; with a null baseId any match
            // counts.
            return baseId == null || match.Id != baseId;
        }

        /// <summary>
        /// Saves the specified service pack group.
        /// </summary>
        /// <param name="group">The group.</param>
        public static Task SaveAsync(ServicePackGroup group)
        {
            // Checked before scheduling so a null group throws at once on the caller's thread
            // rather than inside the task.
            Argument.NotNull(group, nameof(group));

            return ThreadingExtensions.RunOnDefaultAsync(() => SaveInternalAsync(group));
        }

        internal static Task DeleteAsync(ServicePackGroup group)
        {
            Argument.NotNull(group, nameof(group));

            // A group never saved has no stored row, so deleting it does nothing and returns an
            // already completed task instead of calling the repository.
            if (group.IsNew)
            {
                Trace.Out().Warning("Tried to delete a new product level group; ignoring delete request.");

                return Task.FromResult(true);
            }

            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IServicePackGroupRepository>()
                                       .RemoveAsync(group.Id, CancellationToken.None));
        }

        private static async Task<IReadOnlyList<ServicePackGroupItem>> FindAllInternalAsync()
        {
            IServicePackGroupRepository repository =
                RepositoryFactory.Current
                                 .CreateInstance<IServicePackGroupRepository>();

            IReadOnlyList<ServicePackGroup> groups;
            // With the my-items-only setting on, only groups found for the current user's SID are
            // listed; otherwise every group is.
            if (Configuration.Protect.MyItemsOnly)
            {
                var sid = EnvironmentExtensions.GetUserSid();

                groups =
                    await repository.FindAsync(sid, CancellationToken.None).ConfigureAwait(false);
            }
            else
            {
                groups =
                    await repository.FindAllAsync(CancellationToken.None).ConfigureAwait(false);
            }

            // Each group is wrapped in an item and the list sorted by the shared summary sorter
            // before it reaches the UI.
            return
                SummaryExtensions.SortEntities(groups.Select(spg => new ServicePackGroupItem(spg)));
        }

        private static Task SaveInternalAsync(ServicePackGroup group)
        {
            IServicePackGroupRepository repository =
                RepositoryFactory.Current
                                 .CreateInstance<IServicePackGroupRepository>();

            // New groups are added and existing ones updated, so the same save call serves both
            // create and edit.
            if (group.IsNew)
            {
                return repository.AddAsync(group, CancellationToken.None);
            }
            return repository.UpdateAsync(group, CancellationToken.None);
        }
    }
}
