/*
 * Declares kernel32's GetVolumeInformation with a flags enum for the file-system features it
 * reports, so callers can read a volume's name, serial number, component length limit and
 * file-system name.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// kernel32.dll functions the deployment calls.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>Flags GetVolumeInformation reports for the file system of a volume.</summary>
        [Flags]
        internal enum FileSystemFeature : uint
        {
            /// <summary>
            /// Each member is one bit and a volume reports several together, so test members with a
            /// mask or HasFlag.
            /// </summary>
            CaseSensitiveSearch = 0x00000001,
            CasePreservedNames = 0x00000002,
            UnicodeOnDisk = 0x00000004,
            PersistentACLS = 0x00000008,
            FileCompression = 0x00000010,
            VolumeQuotas = 0x00000020,
            SupportsSparseFiles = 0x00000040,
            SupportsReparsePoints = 0x00000080,
            VolumeIsCompressed = 0x00008000,
            SupportsObjectIDs = 0x00010000,
            SupportsEncryption = 0x00020000,
            NamedStreams = 0x00040000,
            ReadOnlyVolume = 0x00080000,
        }

        /// <summary>
        /// SetLastError lets the cause of a false return be read through Marshal.GetLastWin32Error;
        /// the size arguments count characters and must not exceed each StringBuilder's capacity.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetVolumeInformation(
            string rootPathName,
            StringBuilder volumeNameBuffer,
            int volumeNameSize,
            out uint volumeSerialNumber,
            out uint maximumComponentLength,
            out FileSystemFeature fileSystemFlags,
            StringBuilder fileSystemNameBuffer,
            int fileSystemNameSize);
    }
}
