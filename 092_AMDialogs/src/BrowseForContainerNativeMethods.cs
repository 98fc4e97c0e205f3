/*
 * Platform-invoke declarations: the directory container browse dialog, called with a DSBROWSEINFO
 * passed by reference, and user32 SendMessage for window messages.
 */
using System;
using System.Runtime.InteropServices;

namespace AM.Dialogs
{
    internal static class BrowseForContainerNativeMethods
    {
        [DllImport("Dsuiext.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern int DsBrowseForContainerW(ref DSBROWSEINFO info);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
    }
}
