/*
 * Owns a mounted machine handle, treating zero or minus one as invalid, and unmounts it on
 * release.
 */
using Microsoft.Win32.SafeHandles;

namespace MELRERO.Virtual.Interop
{
    public sealed class SafeVirtualMachineHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeVirtualMachineHandle()
            : base(true)
        {
        }

        protected override bool ReleaseHandle()
        {
            return NativeMethods.UnmountVirtualMachine(handle) == 0;
        }
    }
}
