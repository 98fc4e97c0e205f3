/*
 * Declares the advapi32 call used to shut down or restart a machine; with SetLastError, the Win32
 * error behind a false return can be read with Marshal.GetLastWin32Error.
 */
namespace MELRERO.Engines.Workflow.Power
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// CharSet.Unicode binds the W entry point and passes strings as UTF-16.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>advapi32 InitiateSystemShutdownW: shuts down or restarts the named machine.</summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool InitiateSystemShutdown(
            string machineName,
            string message,
            uint timeout,
            [MarshalAs(UnmanagedType.Bool)] bool forceAppsClosed,
            [MarshalAs(UnmanagedType.Bool)] bool rebootAfterShutdown);
    }
}
