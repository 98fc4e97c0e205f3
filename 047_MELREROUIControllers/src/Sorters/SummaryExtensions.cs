using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.UI.Controllers.Sorters
{
    /// <summary>
    /// Summary extensions.
    /// </summary>
    public static class SummaryExtensions
    {
        /// <summary>
        /// Sort <paramref name="parts"/> by
        /// system defined items then user defined items.
        /// </summary>
        /// <param name="parts">The <see cref="PolicyPart"/> items.</param>
        /// <param name="systemNames">The available system names.</param>
        /// <returns>
        /// The <see cref="PolicyPart"/> sorted by
        /// system defined items then user defined items.
        /// </returns>
        public static IReadOnlyList<PolicyPart> SortBySystemThenUserItems(this IEnumerable<PolicyPart> parts, ICollection<string> systemNames)
        {
            // The result is a new list, so callers can keep it after the source sequence changes;
            // parts is enumerated twice, once per group.
            List<PolicyPart> sortedParts = new List<PolicyPart>();

            // System parts come first, then user parts, each group in logical name order so "Part
            // 2" sorts before "Part 10".
            sortedParts.AddRange(
                parts
                    .Where(part => systemNames.Contains(part.Name))
                    .OrderBy(part => part.Name, LogicalStringComparer.Default));

            // The negated test puts every part in exactly one group, so none is dropped or added
            // twice.
            sortedParts.AddRange(
                parts
                    .Where(part => !systemNames.Contains(part.Name))
                    .OrderBy(part => part.Name, LogicalStringComparer.Default));

            return sortedParts;
        }

        /// <summary>
        /// Gets the user created.
        /// </summary>
        /// <typeparam name="TUserEntity">The type of the user entity.</typeparam>
        /// <param name="items">The items.</param>
        /// <returns>The user created.</returns>
        internal static IReadOnlyList<TUserEntity> SelectUserCreated<TUserEntity>(this IReadOnlyCollection<TUserEntity> items)
            where TUserEntity : IUserCreated, INamedEntity
        {
            // Only entities whose creator differs from the system creator, ignoring case, are
            // kept, in logical name order; a null creator counts as user created.
            return items
                .Where(p => !String.Equals(Properties.Resources.SystemEntityCreator, p.Creator, StringComparison.OrdinalIgnoreCase))
                .OrderBy(p => p.Name, LogicalStringComparer.Default)
                .AsReadOnlyList();
        }

        /// <summary>
        /// Sorts the system entities.
        /// </summary>
        /// <typeparam name="TUserEntity">The type of the user entity.</typeparam>
        /// <param name="items">The items.</param>
        /// <returns>The sorted system entities.</returns>
        internal static IReadOnlyList<TUserEntity> SortEntities<TUserEntity>(this IEnumerable<TUserEntity> items)
            where TUserEntity : IUserCreated, INamedEntity
        {
            // System entities are listed first, then user entities, each in logical name order;
            // items is enumerated twice.
            List<TUserEntity> sortedEntities = new List<TUserEntity>();

            sortedEntities.AddRange(
                items
                    .Where(p => String.Equals(Properties.Resources.SystemEntityCreator, p.Creator, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(p => p.Name, LogicalStringComparer.Default)
                );

            // The same creator test negated, so each item lands in exactly one group.
            sortedEntities.AddRange(
                items
                    .Where(p => !String.Equals(Properties.Resources.SystemEntityCreator, p.Creator, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(p => p.Name, LogicalStringComparer.Default)
                );

            return sortedEntities;
        }
    }
}
