using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Represents a container that exposes all items and filtered items.
    /// </summary>
    /// <typeparam name="TUniqueId">Identifier type.</typeparam>
    /// <typeparam name="TValue">The type of item to filter.</typeparam>
    public class FilterSet<TUniqueId,TValue> where TValue : class, IKeyedType<TUniqueId> 
    {
        /// <summary>
        /// Saves the items and the filter function.
        /// </summary>
        /// <param name="allItems">All items.</param>
        /// <param name="itemFilter">The function that determines whether or not a particular item should be included.</param>
        internal FilterSet(IReadOnlyCollection<TValue> allItems, Func<TValue,bool> itemFilter)
        {
            // Both values are kept as given. The filter is applied only when the view items are
            // replaced.
            this._allItems = allItems;
            this._itemFilter = itemFilter;
        }
        /// <summary>
        /// All items added during the last scan.
        /// </summary>
        internal IReadOnlyCollection<TValue> AllItems => _allItems;

        readonly IReadOnlyCollection<TValue> _allItems;
        readonly Func<TValue,bool> _itemFilter;

        /// <summary>
        /// Items to show in the grid.
        /// </summary>
        internal ConcurrentFastBindingList<TUniqueId, TValue> ViewItems => _viewItems;

        /// <summary>
        /// Items are keyed by UniqueId, so the list can find an item by its identifier.
        /// </summary>
        readonly ConcurrentFastBindingList<TUniqueId,TValue> _viewItems = new ConcurrentFastBindingList<TUniqueId, TValue>(
            f => f.UniqueId);

        /// <summary>
        /// Clears the current contents of the view items collection and replaces them with the items that match <see cref="_itemFilter" />.
        /// </summary>
        /// <param name="items">Items to add.</param>
        internal void ReplaceViewItems(IEnumerable<TValue> items)
        {
            // Only items that pass the filter are kept. The false flag is passed to Replace as
            // given. An empty sequence leaves the view empty.
            this._viewItems.Replace(items.Where(this._itemFilter), false);
        }
    }
}
