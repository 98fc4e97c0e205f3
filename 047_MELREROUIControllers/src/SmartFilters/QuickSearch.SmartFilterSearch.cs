/*
 * Runs a free-text quick search by turning the text into a smart filter group of Contains rules
 * and passing it to SmartFilterQuery. The text is limited to 100 characters and split on
 * semicolons into terms. Each term is paired with each field name, and an item is kept if any rule
 * matches it. An empty item or field collection gives an empty result, and empty search text
 * returns the items unchanged.
 */
using System.Diagnostics;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.SmartFilters;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using MELRERO.Core.Collections.Generic;

namespace MELRERO.UI.Controllers.SmartFilters
{
    internal static class QuickSearch<T> where T : class
    {
        internal static Task<IReadOnlyCollection<T>> FindAsync(IReadOnlyCollection<T> items,
            IReadOnlyCollection<string> fields, string searchText, CancellationToken cancellationToken) =>
            FilterItemsAsync(items, fields, searchText, cancellationToken);

        [Conditional("DEBUG")]
        private static void AssertNoNullItems<TItems>(IReadOnlyCollection<TItems> source) where TItems : class
        {
            Argument.NotNull(source, nameof(source));
            if (source.Any(i => i is null))
            {
                throw new InvalidProgramException("source shouldn't contain null items");
            }
        }

        /// <summary>
        /// Filters items according to a string.
        /// </summary>
        private static async Task<IReadOnlyCollection<TItems>> FilterItemsAsync<TItems>(IReadOnlyCollection<TItems> source,
            IReadOnlyCollection<string> propertyNames, string searchText, CancellationToken cancellationToken) where TItems : class
        {
            if (source.Count == 0 || propertyNames.Count == 0)
            {
                return Array.Empty<TItems>();
            }

            const int MaxSearchLength = 100;
            // Null text is treated as empty before Chop is applied with the 100-character limit.
            var normalizedSearch = (searchText ?? string.Empty).Chop(MaxSearchLength);

            if (string.IsNullOrEmpty(normalizedSearch))
            {
                return source;
            }

            // For "dell; hp ;;" the terms are "dell" and "hp". Text made only of semicolons and
            // spaces leaves no terms, and the whole text is then searched as a single term.
            var words = normalizedSearch.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
            var result = words.Length == 0
                ? await FilterItemsSmartAsync(source, propertyNames, normalizedSearch, cancellationToken).ConfigureAwait(false)
                : await FilterItemsSmartAsync(source, propertyNames, words.Select(t => t.Trim()).AsReadOnlyList(), cancellationToken).ConfigureAwait(false);
            return result;
        }

        private static Task<IReadOnlyCollection<TItems>> FilterItemsSmartAsync<TItems>(IReadOnlyCollection<TItems> source,
            IReadOnlyCollection<string> propertyNames, string searchText, CancellationToken cancellationToken) where TItems : class =>
            FilterItemsSmartAsync(source, propertyNames, new[] { searchText }, cancellationToken);

        private static Task<IReadOnlyCollection<TItems>> FilterItemsSmartAsync<TItems>(IReadOnlyCollection<TItems> source,
            IReadOnlyCollection<string> propertyNames, IEnumerable<string> searchTexts, CancellationToken cancellationToken) where TItems : class
        {
            // MatchStyle.Any makes the group an OR of its rules, so two terms over three fields
            // give six rules, and an item is kept if any field contains any term.
            var filterGroup = new SmartFilterGroup(GroupType.None) { MatchType = MatchStyle.Any };
            foreach (var searchText in searchTexts)
            {
                foreach (var propertyName in propertyNames)
                {
                    filterGroup.AddFilter(new SmartFilterRule(propertyName, SearchOperator.Contains, searchText));
                }
            }

            // Cancellation is checked once, after the group is built and before the query starts.
            cancellationToken.ThrowIfCancellationRequested();
            return SmartFilterQuery.ExecuteAsync(source, filterGroup, cancellationToken);
        }
    }
}
