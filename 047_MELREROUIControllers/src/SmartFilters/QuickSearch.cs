using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;

namespace MELRERO.UI.Controllers.SmartFilters
{
    /// <summary>
    /// A class for higher performance searching
    /// </summary>
    public static class QuickSearch
    {
        /// <summary>
        /// Quickly search a collection of entity objects for a given search term and report back the resulting collection.
        /// </summary>
        /// <typeparam name="TItems">The type of object being searched.</typeparam>
        /// <param name="items">The collection of items to search.</param>
        /// <param name="fields">The relevant properties of the object in the order of relevance.</param>
        /// <param name="searchText">The string value to search.</param>
        /// <returns>The collection of objects that match the search criteria.</returns>
        public static Task<IReadOnlyCollection<TItems>> FindAsync<TItems>(IReadOnlyCollection<TItems> items, IReadOnlyCollection<string> fields, string searchText) where TItems : class
        {
            // Argument checks run before the generic search starts, so a null items or fields
            // value fails at call time rather than inside the returned task. searchText is not
            // checked here and is passed through unchanged.
            Argument.NotNull(items, nameof(items));
            Argument.NotNull(fields, nameof(fields));
            
            // CancellationToken.None means this search cannot be cancelled; use the overload that
            // takes a token when the result may be superseded by newer input.
            return QuickSearch<TItems>.FindAsync(items, fields, searchText, CancellationToken.None);
        }
        /// <summary>
        /// Quickly search a collection of entity objects for a given search term and report back the resulting collection.
        /// Gives the ability to cancel the search.
        /// </summary>
        /// <typeparam name="TItems">The type of object being searched.</typeparam>
        /// <param name="items">The collection of items to search.</param>
        /// <param name="fields">The relevant properties of the object in the order of relevance.</param>
        /// <param name="searchText">The string value to search.</param>
        /// <param name="cancellationToken">The token that gives th ability to cancel the request.</param>
        /// <returns>The collection of objects that match the search criteria.</returns>
        public static Task<IReadOnlyCollection<TItems>> FindAsync<TItems>(IReadOnlyCollection<TItems> items, IReadOnlyCollection<string> fields, string searchText, CancellationToken cancellationToken) where TItems : class
        {
            // Same checks as the overload without a token; both must keep identical argument rules
            // since they share the generic implementation.
            Argument.NotNull(items, nameof(items));
            Argument.NotNull(fields, nameof(fields));
            
            return QuickSearch<TItems>.FindAsync(items, fields, searchText, cancellationToken);
        }
    }
}
