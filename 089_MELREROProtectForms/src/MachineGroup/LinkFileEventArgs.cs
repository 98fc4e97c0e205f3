/*
 * Event data for a request to link a file as a discovery filter. It holds the filter type and the
 * exclude flag, both read-only after construction.
 */
using System;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal sealed class LinkFileEventArgs : EventArgs
    {
        private readonly DiscoveryFilterType _browseType;
        private readonly bool _exclude;

        internal LinkFileEventArgs(DiscoveryFilterType type, bool exclude)
        {
            _browseType = type;
            _exclude = exclude;
        }

        internal DiscoveryFilterType BrowseType => _browseType;

        internal bool Exclude => _exclude;
    }
}
