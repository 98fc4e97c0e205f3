namespace MELRERO.Core.Win32 {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A <see cref="SafeBuffer"/> over memory from <see cref="Marshal.AllocHGlobal(Int32)"/>,
    /// freed with <see cref="Marshal.FreeHGlobal"/>. Native functions may also return one as an
    /// out parameter; its length is then unknown.
    /// </summary>
    public sealed class SafeHGlobalBuffer : SafeBuffer {

        /// <summary>Creates an empty (invalid) buffer; used by the interop marshaller.</summary>
        public SafeHGlobalBuffer()
            : base(true) {
        }

        /// <summary>Allocates a zeroed buffer of the given size in bytes.</summary>
        public static SafeHGlobalBuffer Allocate(Int32 numBytes) {
            Argument.Nonnegative(numBytes, "numBytes");

            var buffer = new SafeHGlobalBuffer();
            IntPtr memory = Marshal.AllocHGlobal(numBytes);
            buffer.SetHandle(memory);
            buffer.Initialize((UInt64)numBytes);
            for (Int32 i = 0; i < numBytes; i++) {
                Marshal.WriteByte(memory, i, 0);
            }

            return buffer;
        }

        /// <inheritdoc />
        protected override Boolean ReleaseHandle() {
            Marshal.FreeHGlobal(handle);
            return true;
        }
    }
}
