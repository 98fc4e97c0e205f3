/*
 * Event data that carries a sequence of new temporary discovery filters. The sequence is stored as
 * given and exposed read-only.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal sealed class NewDiscoveryFiltersEventArgs : EventArgs
    {
        private readonly IEnumerable<TemporaryDiscoveryFilter> _newFilters;

        internal NewDiscoveryFiltersEventArgs(IEnumerable<TemporaryDiscoveryFilter> filters)
        {
            _newFilters = filters;
        }

        internal IEnumerable<TemporaryDiscoveryFilter> NewFilters => _newFilters;
    }
}
