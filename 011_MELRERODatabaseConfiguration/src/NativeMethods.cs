using System;
using System.Runtime.InteropServices;

namespace MELRERO.DatabaseConfiguration
{
    /// <summary>
    /// The Win32 calls the database configuration tool makes itself.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
