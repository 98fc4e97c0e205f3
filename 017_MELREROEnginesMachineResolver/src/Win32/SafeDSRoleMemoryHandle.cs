/*
 * Owns a buffer returned by DsRoleGetPrimaryDomainInformation and frees it with DsRoleFreeMemory
 * on release; the marshaller uses the private constructor to create it for the out parameter.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace MELRERO.Engines.MachineResolver.Win32
{
    internal sealed class SafeDSRoleMemoryHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeDSRoleMemoryHandle() : base(true)
        {
            // Intentionally left blank
        }

        public T ToStructure<T>()
        {
            return (T)Marshal.PtrToStructure(handle, typeof(T));
        }

        protected override bool ReleaseHandle()
        {
            NativeMethods.DsRoleFreeMemory(handle);
            return true;
        }
    }
}
