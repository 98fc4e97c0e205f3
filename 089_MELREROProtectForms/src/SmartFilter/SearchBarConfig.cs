using DevExpress.Utils;
using System;

namespace MELRERO.Protect.Forms.SmartFilter
{
    /// <summary>
    /// Immutable settings read by SearchBar.SetConfiguration: the plural entity name for the reload
    /// caption, the quick-search delay and the search client that applies find filters. The shorter
    /// constructor uses QuickSearchEditDefaultDelay, so the delay defaults to one second, which
    /// becomes a FindDelay of 1000 milliseconds.
    /// </summary>
    public sealed class SearchBarConfig
    {
        private readonly string _entityName;
        private readonly TimeSpan _quickSearchEditDelay;
        private readonly ISearchControlClient _searchClient;

        internal SearchBarConfig(string entityPluralName, ISearchControlClient searchClient)
            : this(entityPluralName, QuickSearchEditDefaultDelay, searchClient)
        {
        }

        internal SearchBarConfig(string entityPluralName, TimeSpan quickSearchEditDelay, ISearchControlClient searchClient)
        {
            _quickSearchEditDelay = quickSearchEditDelay;
            _searchClient = searchClient;
            _entityName = entityPluralName;
        }

        internal string Entities => _entityName;

        /// <summary>
        /// A new one-second TimeSpan is built on each access. It supplies the delay used by the
        /// two-argument constructor.
        /// </summary>
        public static TimeSpan QuickSearchEditDefaultDelay => TimeSpan.FromSeconds(1);

        internal TimeSpan QuickSearchEditDelay => _quickSearchEditDelay;

        public ISearchControlClient SearchClient => _searchClient;
    }
}
