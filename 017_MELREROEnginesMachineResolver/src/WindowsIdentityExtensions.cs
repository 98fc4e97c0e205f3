using System;
using System.Security.Principal;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// Runs code under a Windows identity (impersonated); a null identity runs the code as the
    /// caller.
    /// </summary>
    internal static class WindowsIdentityExtensions
    {
        internal static T RunAs<T>(this WindowsIdentity identity, Func<T> func)
        {
            if (identity == null)
            {
                return func();
            }

            return WindowsIdentity.RunImpersonated(identity.AccessToken, func);
        }

        internal static void RunAs(this WindowsIdentity identity, Action action)
        {
            if (identity == null)
            {
                action();
                return;
            }

            WindowsIdentity.RunImpersonated(identity.AccessToken, action);
        }
    }
}
