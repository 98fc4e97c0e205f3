using System.Runtime.InteropServices;

namespace MELRERO.BusinessObjects
{
    /// <summary>
    /// Platform calls of the business objects.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Space on the volume that holds <paramref name="directoryName"/>: free to the calling user,
        /// total, and free in all.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetDiskFreeSpaceEx(string directoryName, out long freeBytesAvailable, out long totalNumberOfBytes, out long totalNumberOfFreeBytes);
    }
}
