/*
 * An immutable description of a discovery filter before it is saved: its name, type, exclusion
 * flag, an optional child group id, and an include-children flag. All values are set in a
 * constructor and exposed as read-only properties.
 */
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal sealed class TemporaryDiscoveryFilter
    {
        private readonly int? _childGroupId;
        private readonly bool _excluded;
        private readonly DiscoveryFilterType _filterType;
        private readonly bool _includeChildren;
        private readonly string _name;

        internal TemporaryDiscoveryFilter(
            string name,
            DiscoveryFilterType filterType,
            bool excluded,
            int? childGroupId,
            bool includeChildren)
        {
            _name = name;
            _filterType = filterType;
            _excluded = excluded;
            _childGroupId = childGroupId;
            _includeChildren = includeChildren;
        }

        /// <summary>
        /// This shorter form leaves ChildGroupId null and IncludeChildren at its default of false.
        /// </summary>
        internal TemporaryDiscoveryFilter(string name, DiscoveryFilterType filterType, bool excluded)
        {
            _name = name;
            _filterType = filterType;
            _excluded = excluded;
            _childGroupId = null;
        }

        internal int? ChildGroupId => _childGroupId;

        internal bool Excluded => _excluded;

        internal DiscoveryFilterType FilterType => _filterType;

        internal bool IncludeChildren => _includeChildren;

        internal string Name => _name;
    }
}
