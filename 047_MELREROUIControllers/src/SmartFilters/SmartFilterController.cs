/*
 * Gives the UI its entry points for smart filter groups: creating empty groups of each kind, and
 * loading, saving and deleting groups through the repository from RepositoryFactory.Current.
 * Loading merges the built-in defaults for a type with the stored groups. It then orders the list
 * so that names starting with "*" come first. Loading and saving go through
 * ThreadingExtensions.RunOnDefaultAsync, while deleting calls the repository directly.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.SmartFilters;
using System;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using MELRERO.BusinessObjects;
using MELRERO.Data;

namespace MELRERO.UI.Controllers.SmartFilters
{
    public static class SmartFilterController
    {
        public static SmartFilterGroup CreateEmptyMachineSearchGroup() => new SmartFilterGroup(GroupType.Machine);

        public static SmartFilterGroup CreateEmptyOperationLogSearchGroup() => new SmartFilterGroup(GroupType.EventHistory);

        public static SmartFilterGroup CreateEmptyPatchSummarySearchGroup() => new SmartFilterGroup(GroupType.Patch);

        public static SmartFilterGroup CreateEmptyScriptSearchGroup() => new SmartFilterGroup(GroupType.Scripts);

        public static Task DeleteAsync(SmartFilterGroup group, CancellationToken cancellationToken) =>
            DeleteInternalAsync(group, cancellationToken);

        /// <summary>
        /// Finds all smart filters
        /// </summary>
        /// <param name="groupType">Filter type</param>
        public static Task<IList<SmartFilterGroup>> FindAllSmartFiltersByTypeAsync(GroupType groupType) =>
            ThreadingExtensions.RunOnDefaultAsync(() => FindAllSmartFiltersByTypeInternalAsync(groupType));

        /// <summary>
        /// The cancellation token goes both to the scheduling helper and to the repository update.
        /// </summary>
        public static Task SaveAsync(SmartFilterGroup group, CancellationToken cancelationToken) =>
            ThreadingExtensions.RunOnDefaultAsync(() => SaveInternalAsync(group, cancelationToken), cancelationToken);

        private static Task DeleteInternalAsync(SmartFilterGroup group, CancellationToken cancellationToken) =>
            RepositoryFactory.Current.CreateInstance<ISmartFilterGroupRepository>().RemoveAsync(group, cancellationToken);

        private static async Task<IList<SmartFilterGroup>> FindAllSmartFiltersByTypeInternalAsync(GroupType groupType)
        {
            // Stored groups are fetched without a cancellation token, so this load can't be
            // cancelled.
            var groups = await RepositoryFactory.Current.CreateInstance<ISmartFilterGroupRepository>().FindAsync(groupType, CancellationToken.None).ConfigureAwait(false);
            // The defaults list is built once here; an unsupported group type throws at this
            // point, after the stored groups have already been fetched.
            var all = SelectSystemFilters(groupType).Concat(groups);
            // Every name starting with "*" comes before every other name, however the comparer
            // would rank them. Each of the two parts is sorted on its own with
            // LogicalStringComparer.
            var system = all.Where(f => f.Name.StartsWith("*", StringComparison.OrdinalIgnoreCase))
                .OrderBy(group => group.Name, LogicalStringComparer.Default);
            var user = all.Where(f => !f.Name.StartsWith("*", StringComparison.OrdinalIgnoreCase))
                .OrderBy(group => group.Name, LogicalStringComparer.Default);
            // Turned into a List so callers get a fixed snapshot instead of a deferred query.
            return system.Concat(user).ToList();
        }

        private static Task SaveInternalAsync(SmartFilterGroup group, CancellationToken cancelationToken) =>
            RepositoryFactory.Current.CreateInstance<ISmartFilterGroupRepository>().UpdateAsync(group, cancelationToken);

        /// <summary>
        /// Only Machine, EventHistory, Patch and Scripts have defaults; any other value,
        /// GroupType.None included, throws InvalidOperationException naming the type.
        /// </summary>
        private static IReadOnlyList<SmartFilterGroup> SelectSystemFilters(GroupType groupType)
        {
            switch (groupType)
            {
                case GroupType.EventHistory:
                    return SmartFilterDefaultGroupFactory.CreateEventHistoryDefaults();

                case GroupType.Machine:
                    return SmartFilterDefaultGroupFactory.CreateMachineDefaults();

                case GroupType.Patch:
                    return SmartFilterDefaultGroupFactory.CreatePatchDefaults();

                case GroupType.Scripts:
                    return SmartFilterDefaultGroupFactory.CreateScriptDefaults();

                default:
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Unknown group type: '{0}'", groupType));
            }
        }
    }
}
