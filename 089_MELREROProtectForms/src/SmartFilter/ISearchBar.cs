using System.Collections.Generic;
using MELRERO.Data.Protect.SmartFilters;

namespace MELRERO.Protect.Forms.SmartFilter
{
    /// <summary>
    /// The smart filter part of a search bar, as the smart filter presenters see it.
    /// </summary>
    public interface ISearchBar
    {
        /// <summary>
        /// The smart filter chosen in the bar, or null.
        /// </summary>
        SmartFilterGroup SelectedGroup { get; }

        /// <summary>
        /// Lists the filters and selects group, or the default filter when group is null.
        /// </summary>
        void BindSmartFilters(IEnumerable<SmartFilterGroup> filters, SmartFilterGroup group = null);

        void RemoveFilter(SmartFilterGroup group);
    }
}
