/*
 * Maps a management server type to the connection type used by the virtual inventory code: vCenter
 * becomes VistaVim, Qumulo becomes VistaVimNfc, and any other value falls back to
 * VistaVirtualCenterOrHost.
 */
using MELRERO.Data.Protect.Virtual;
using MELRERO.Virtual.Vim;

namespace MELRERO.UI.Controllers.Machines
{
    internal static class VirtualManagementServerTypeExtensions
    {
        internal static VirtualServerType ToVirtualServerType(this VirtualManagementServerType serverType)
        {
            return serverType switch
            {
                VirtualManagementServerType.VCenter => VirtualServerType.VistaVim,
                VirtualManagementServerType.Qumulo => VirtualServerType.VistaVimNfc,
                _ => VirtualServerType.VistaVirtualCenterOrHost
            };
        }
    }
}
