namespace MELRERO.Core.Security {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;

    /// <summary>
    /// Conversions between <see cref="SecureString"/>, <see cref="SecureData"/> and plain character
    /// arrays; plain copies made on the way are wiped.
    /// </summary>
    public static class SecureStringExtensions {

        /// <summary>Returns a new <see cref="SecureString"/> holding the data as UTF-16 text.</summary>
        public static SecureString FromSecureData(this SecureData data) {
            Argument.NotNull(data, "data");

            using (var plain = data.Unprotect()) {
                Char[] chars = Encoding.Unicode.GetChars(plain.Value);
                try {
                    return FromClearTextCharArray(chars);
                }
                finally {
                    Array.Clear(chars, 0, chars.Length);
                }
            }
        }

        /// <summary>
        /// Returns a new <see cref="SecureString"/> with the text of bytes that
        /// <see cref="SecureData.ToProtectedByteArray"/> produced.
        /// </summary>
        public static SecureString FromProtectedByteArray(this Byte[] protectedData) {
            return SecureData.FromProtectedByteArray(protectedData).FromSecureData();
        }

        /// <summary>Returns the text of the secure string as <see cref="SecureData"/> (UTF-16 bytes).</summary>
        public static SecureData ToSecureData(this SecureString value) {
            Argument.NotNull(value, "value");

            Char[] chars = ToClearTextCharArray(value);
            try {
                using (var bytes = new ZeroMemoryByteArray(Encoding.Unicode.GetBytes(chars))) {
                    return new SecureData(bytes);
                }
            }
            finally {
                Array.Clear(chars, 0, chars.Length);
            }
        }

        /// <summary>Returns the characters of the secure string; the caller should clear the array.</summary>
        public static Char[] ToClearTextCharArray(this SecureString value) {
            Argument.NotNull(value, "value");

            var chars = new Char[value.Length];
            IntPtr ptr = IntPtr.Zero;
            try {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
                Marshal.Copy(ptr, chars, 0, chars.Length);
            }
            finally {
                if (ptr != IntPtr.Zero) {
                    Marshal.ZeroFreeGlobalAllocUnicode(ptr);
                }
            }

            return chars;
        }

        /// <summary>Returns a new <see cref="SecureString"/> with the given characters.</summary>
        public static SecureString FromClearTextCharArray(this Char[] value) {
            Argument.NotNull(value, "value");

            var secure = new SecureString();
            foreach (Char c in value) {
                secure.AppendChar(c);
            }

            return secure;
        }

        /// <summary>
        /// Returns true when both secure strings hold the same text (ordinal), or both are null.
        /// </summary>
        public static Boolean Compare(this SecureString value, SecureString other) {
            if (value == null || other == null) {
                return value == null && other == null;
            }

            if (value.Length != other.Length) {
                return false;
            }

            Char[] left = ToClearTextCharArray(value);
            Char[] right = ToClearTextCharArray(other);
            try {
                Int32 difference = 0;
                for (Int32 i = 0; i < left.Length; i++) {
                    difference |= left[i] ^ right[i];
                }

                return difference == 0;
            }
            finally {
                Array.Clear(left, 0, left.Length);
                Array.Clear(right, 0, right.Length);
            }
        }
    }
}
