using System;
using System.Runtime.InteropServices;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// The Win32 calls the forms make: posting window messages (closing the event viewer, scrolling
    /// controls, closing the remote desktop window).
    /// </summary>
    internal static class NativeMethods
    {
        internal const uint WM_CLOSE = 0x0010;

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
