/*
 * Declares the native entry points in STLib.dll that mount, query and unmount virtual machines.
 * Callers treat each int result as success only when it is zero, and the results themselves come
 * back through out parameters. Strings are marshaled as UTF-16, and ExactSpelling binds the names
 * without A or W suffixes.
 */
using System;
using System.Runtime.InteropServices;
using MELRERO.Core.Win32;

namespace MELRERO.Virtual.Interop
{
    internal static class NativeMethods
    {
        /// <summary>
        /// The returned buffer holds driveMappingCount strings and is owned by the
        /// SafeHGlobalHandle, which callers dispose after reading it.
        /// </summary>
        [DllImport("STLib.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern int GetVirtualMachineDriveMapping(
            SafeVirtualMachineHandle virtualMachineHandle,
            out SafeHGlobalHandle driveMapping,
            out UIntPtr driveMappingCount);

        [DllImport("STLib.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern int GetVirtualMachineSystemPath(
            SafeVirtualMachineHandle virtualMachineHandle,
            out SafeHGlobalHandle value);

        [DllImport("STLib.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern int MountVirtualMachine(
            string inventoryPath,
            [MarshalAs(UnmanagedType.LPArray)] string[] vmdkPaths,
            UIntPtr vmdkPathsSize,
            string hostName,
            [MarshalAs(UnmanagedType.LPArray)] byte[] thumbprint,
            UIntPtr thumbprintLength,
            string userName,
            [MarshalAs(UnmanagedType.LPArray)] byte[] password,
            UIntPtr passwordLength,
            out SafeVirtualMachineHandle virtualMachine);

        [DllImport("STLib.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern int MountWorkstationVirtualMachine(
            string vmxPath,
            string userName,
            [MarshalAs(UnmanagedType.LPArray)] byte[] password,
            UIntPtr passwordLength,
            out SafeVirtualMachineHandle virtualMachine);

        /// <summary>
        /// Takes a raw pointer because it is called from ReleaseHandle, where the safe handle
        /// itself is being released.
        /// </summary>
        [DllImport("STLib.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        internal static extern int UnmountVirtualMachine(IntPtr virtualMachine);
    }
}
