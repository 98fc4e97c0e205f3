namespace MELRERO.Core.Win32 {
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// A handle to memory from <see cref="Marshal.AllocHGlobal(Int32)"/> (or returned by native
    /// code that allocates that way), freed with <see cref="Marshal.FreeHGlobal"/>.
    /// </summary>
    public sealed class SafeHGlobalHandle : SafeHandleZeroOrMinusOneIsInvalid {
        private Type _structureType;

        /// <summary>Creates an empty (invalid) handle; used by the interop marshaller.</summary>
        public SafeHGlobalHandle()
            : base(true) {
        }

        private SafeHGlobalHandle(IntPtr memory)
            : base(true) {
            SetHandle(memory);
        }

        /// <summary>Gets a new invalid handle, to pass where a native function takes no buffer.</summary>
        public static SafeHGlobalHandle InvalidHandle {
            get { return new SafeHGlobalHandle(); }
        }

        /// <summary>Allocates a zeroed block of the given size in bytes.</summary>
        public static SafeHGlobalHandle Allocate(Int32 size) {
            Argument.Nonnegative(size, "size");

            IntPtr memory = Marshal.AllocHGlobal(size);
            for (Int32 i = 0; i < size; i++) {
                Marshal.WriteByte(memory, i, 0);
            }

            return new SafeHGlobalHandle(memory);
        }

        /// <summary>Allocates a zeroed block of the given size in bytes.</summary>
        public static SafeHGlobalHandle Allocate(UInt32 size) {
            return Allocate(checked((Int32)size));
        }

        /// <summary>
        /// Allocates a block holding a marshalled copy of the structure; disposing also frees what
        /// the marshaller allocated for its fields.
        /// </summary>
        public static SafeHGlobalHandle FromStructure<T>(T value) where T : struct {
            SafeHGlobalHandle result = Allocate(Marshal.SizeOf(typeof(T)));
            Marshal.StructureToPtr(value, result.handle, false);

            // Strings and other fields the marshaller allocated are freed with the block.
            result._structureType = typeof(T);
            return result;
        }

        /// <summary>Reads a structure from the start of the block.</summary>
        public T ToStructure<T>() where T : struct {
            ThrowIfInvalid();
            return (T)Marshal.PtrToStructure(handle, typeof(T));
        }

        /// <summary>Reads the block as one null-terminated UTF-16 string.</summary>
        public String ToStringUnicode() {
            ThrowIfInvalid();
            return Marshal.PtrToStringUni(handle);
        }

        /// <summary>
        /// Reads the block as <paramref name="count"/> null-terminated UTF-16 strings laid one
        /// after the other.
        /// </summary>
        public String[] ToStringArrayUnicode(Int32 count) {
            Argument.Nonnegative(count, "count");
            ThrowIfInvalid();

            var result = new List<String>(count);
            IntPtr current = handle;
            for (Int32 i = 0; i < count; i++) {
                String value = Marshal.PtrToStringUni(current);
                result.Add(value);
                current = new IntPtr(current.ToInt64() + (value.Length + 1) * 2);
            }

            return result.ToArray();
        }

        /// <inheritdoc />
        protected override Boolean ReleaseHandle() {
            if (_structureType != null) {
                Marshal.DestroyStructure(handle, _structureType);
            }

            Marshal.FreeHGlobal(handle);
            return true;
        }

        private void ThrowIfInvalid() {
            if (IsInvalid || IsClosed) {
                throw new InvalidOperationException("The handle is invalid or closed.");
            }
        }
    }
}
