/*
 * Reports whether the volume that holds a path uses NTFS by asking Windows for the volume's file
 * system name.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MELRERO.Deployment.Protect
{
    internal static class NativeImplementation
    {
        internal static bool IsDriveNtfs(string path)
        {
            string pathRoot = Path.GetPathRoot(path);
            StringBuilder lpFileSystemNameBuffer = new StringBuilder(261);
            // Only the file system name is kept, and a failed call throws Win32Exception instead
            // of returning false.
            if (!NativeMethods.GetVolumeInformation(pathRoot + "\\", (StringBuilder)null, 261, out uint _, out uint _, out NativeMethods.FileSystemFeature _, lpFileSystemNameBuffer, 261))
                throw new Win32Exception();
            // The match ignores case and accepts any name that contains NTFS.
            return lpFileSystemNameBuffer.ToString().ToUpperInvariant().Contains("NTFS");
        }
    }
}
