/*
 * Event data that carries a discovery filter type and an exclude flag for a request to browse the
 * network. Both values are fixed at construction and exposed read-only.
 */
using System;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal sealed class BrowseNetworkEventArgs : EventArgs
    {
        private readonly DiscoveryFilterType _browseType;
        private readonly bool _exclude;

        internal BrowseNetworkEventArgs(DiscoveryFilterType type, bool exclude)
        {
            _browseType = type;
            _exclude = exclude;
        }

        internal DiscoveryFilterType BrowseType => _browseType;

        internal bool Exclude => _exclude;
    }
}
