namespace MELRERO.Core.Win32 {
    using System;
    using System.Runtime.InteropServices;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// A buffer that a network management (Net*, DsGetDcName) function allocated, freed with
    /// NetApiBufferFree.
    /// </summary>
    public sealed class SafeNetApiBufferHandle : SafeHandleZeroOrMinusOneIsInvalid {

        /// <summary>Creates an empty (invalid) handle; used by the interop marshaller.</summary>
        public SafeNetApiBufferHandle()
            : base(true) {
        }

        /// <summary>Reads a structure from the start of the buffer.</summary>
        public T ToStructure<T>() where T : struct {
            if (IsInvalid || IsClosed) {
                throw new InvalidOperationException("The handle is invalid or closed.");
            }

            return (T)Marshal.PtrToStructure(handle, typeof(T));
        }

        /// <inheritdoc />
        protected override Boolean ReleaseHandle() {
            return NativeMethods.NetApiBufferFree(handle) == 0;
        }
    }
}
