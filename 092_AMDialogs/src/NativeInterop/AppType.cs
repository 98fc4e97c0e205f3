/*
 * Declares a byte-backed enum of three app kinds; none is zero.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace AM.Dialogs.NativeInterop
{
    internal enum AppType : byte
    {
        none,
        winStore,
        desktopAppInImmersiveMode,
    }
}
