/*
 * Converts a virtual server type to the matching discovery filter type. Only OnPremVMWare and
 * Vcloud have a match; every other value becomes InvalidType.
 */
using MELRERO.Data.Protect.Machines;
using MELRERO.Virtual.Vim;

namespace MELRERO.UI.Controllers.Machines
{
    internal static class VirtualServerTypeExtensions
    {
        internal static DiscoveryFilterType ToDiscoveryFilter(this VirtualServerType type)
        {
            switch (type)
            {
                case VirtualServerType.OnPremVMWare:
                    return DiscoveryFilterType.OnPremVMWare;
                case VirtualServerType.Vcloud:
                    return DiscoveryFilterType.Vcloud;
                default:
                    return DiscoveryFilterType.InvalidType;
            }
        }
    }
}
