/*
 * Event data for a request to import discovery filters from a file. It carries the filter type to
 * parse and whether the entries are exclusions, both fixed at construction.
 */
using System;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal sealed class ImportFromFileEventArgs : EventArgs
    {
        private readonly DiscoveryFilterType _browseType;
        private readonly bool _exclude;

        internal ImportFromFileEventArgs(DiscoveryFilterType type, bool exclude)
        {
            _browseType = type;
            _exclude = exclude;
        }

        internal DiscoveryFilterType BrowseType => _browseType;

        internal bool Exclude => _exclude;
    }
}
