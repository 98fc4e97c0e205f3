using System;
using System.Runtime.InteropServices;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// The Win32 calls the console's controls make: window restore and activation, the window under
    /// the mouse for wheel forwarding, message sending, and restart registration.
    /// </summary>
    internal static class NativeMethods
    {
        internal const int WM_PASTE = 0x0302;

        /// <summary>
        /// The object id UI Automation passes in WM_GETOBJECT when it asks for a window's root provider.
        /// </summary>
        internal const int UiaRootObjectId = -25;

        internal enum WindowMessages
        {
            WM_GETOBJECT = 0x003D
        }

        internal enum WindowShowStyle
        {
            SW_SHOW = 5,
            SW_RESTORE = 9
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }

            /// <summary>
            /// The screen point of a mouse message: x in the low word of LParam and y in the high
            /// word, both signed, so monitors left of or above the primary give negative values.
            /// </summary>
            public static POINT FromLParam(IntPtr lParam)
            {
                var value = unchecked((int)lParam.ToInt64());
                return new POINT(unchecked((short)value), value >> 16);
            }
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern int RegisterApplicationRestart(string commandLineArgs, RestartRestrictions flags);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr WindowFromPoint(POINT point);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }

    /// <summary>
    /// When Windows Error Reporting may not restart the application (RegisterApplicationRestart flags).
    /// </summary>
    [Flags]
    internal enum RestartRestrictions
    {
        None = 0
    }
}
