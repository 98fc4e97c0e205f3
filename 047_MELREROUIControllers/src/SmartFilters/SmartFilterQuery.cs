using MELRERO.Core;
using MELRERO.Data.Protect.SmartFilters;
using System;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using MELRERO.BusinessObjects;

namespace MELRERO.UI.Controllers.SmartFilters
{
    /// <summary>
    /// Applies a filter group to an in-memory list on a background thread.
    /// </summary>
    public static class SmartFilterQuery
    {
        public static Task<IReadOnlyCollection<T>> ExecuteAsync<T>(IReadOnlyCollection<T> items,
            SmartFilterGroup group, CancellationToken cancellationToken = default) where T : class
        {
            Argument.NotNull(items, nameof(items));
            Argument.NotNull(group, nameof(group));
            return ThreadingExtensions.Run(() => Execute(items, group), cancellationToken);
        }

        /// <summary>
        /// Runs all filters included in a search group against the items. Filters in the <see cref="SmartFilterGroup"/> are
        /// combined using the <see cref="MatchStyle"/> as a base operator i.e. And, Or.
        /// </summary>
        /// <param name="items">List of items that will be filtered using the group</param>
        /// <param name="group">The parameter used to set the group search options</param>
        /// <returns>Search results</returns>
        internal static IReadOnlyCollection<T> Execute<T>(IReadOnlyCollection<T> items, SmartFilterGroup group) where T : class
        {
            Argument.NotNull(items, nameof(items));
            Argument.NotNull(group, nameof(group));
            var procItems = items;
            // An empty list gives a fresh empty array; a group with no rules returns the input
            // unchanged.
            if (procItems == null || procItems.IsEmpty())
            {
                return Array.Empty<T>();
            }

            if (group.IsEmpty)
            {
                return items;
            }

            IReadOnlyList<ISmartFilterRule> filters = group.Filters;
            IReadOnlyCollection<T> allSearchResults = null;
            // Any other match type leaves the result null.
            switch (group.MatchType)
            {
                case MatchStyle.Any:
                    allSearchResults = MatchAny(procItems, filters);
                    break;

                case MatchStyle.All:
                    allSearchResults = MatchAll(procItems, filters);
                    break;
            }

            return allSearchResults;
        }

        /// <summary>
        /// Does a match of all the items with the filters specified in a single logical operator
        /// </summary>
        /// <typeparam name="T">Type of item</typeparam>
        /// <param name="filteredItems">Items which will be checked to see if they match the filter</param>
        /// <param name="filters">The filters to check items against</param>
        private static IReadOnlyCollection<T> MatchAll<T>(IReadOnlyCollection<T> filteredItems, IEnumerable<ISmartFilterRule> filters) where T : class =>
            filters
                .Select(filter => filter.MakeFunction<T>())
                .Where(filter => filter != null)
                .ToArray()
                .Aggregate(
                    (IEnumerable<T>)filteredItems,
                    (currentFilterItemSet, filterFunction) => currentFilterItemSet.Where(filterFunction))
                .ToArray();

        /// <summary>
        /// Performs a Boolean OR on all the filters
        /// </summary>
        /// <param name="filteredItems">The list to apply filters to.</param>
        /// <param name="filters">The set of filter information to match against</param>
        /// <returns>A subset of the list that contains the items that meet at least one criterion.</returns>
        private static IReadOnlyCollection<T> MatchAny<T>(IReadOnlyCollection<T> filteredItems, IEnumerable<ISmartFilterRule> filters) where T : class
        {
            // The set removes duplicates when an item matches several rules. Result order then
            // follows the set, not the input.
            var searchResults = new HashSet<T>();
            foreach (var filter in filters)
            {
                MatchAnyInternal(filteredItems, searchResults, filter);
            }

            return searchResults;
        }

        private static void MatchAnyInternal<T>(IReadOnlyCollection<T> filteredItems, ISet<T> searchResults, ISmartFilterRule filter) where T : class
        {
            var filterFunction = filter.MakeFunction<T>();
            if (filterFunction == null)
            {
                // A rule that gives no function adds nothing.
                return;
            }

            searchResults.UnionWith(filteredItems.Where(filterFunction));
        }
    }
}
