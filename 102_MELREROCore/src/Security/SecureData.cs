namespace MELRERO.Core.Security {
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Secret bytes (a password is held as its UTF-16 bytes) kept protected with the data
    /// protection API for the local machine, so they may be serialized and read back by another
    /// process on the same machine.
    /// </summary>
    [Serializable]
    public sealed class SecureData {
        private const DataProtectionScope Scope = DataProtectionScope.LocalMachine;

        private readonly Byte[] _protectedData;
        private readonly Int32 _length;

        /// <summary>Protects a copy of the plain bytes; the caller keeps and disposes them.</summary>
        public SecureData(ZeroMemoryByteArray data) {
            Argument.NotNull(data, "data");
            _protectedData = ProtectedData.Protect(data.Value, null, Scope);
            _length = data.Value.Length;
        }

        private SecureData(Byte[] protectedData, Int32 length) {
            _protectedData = (Byte[])protectedData.Clone();
            _length = length;
        }

        /// <summary>
        /// Creates an instance from bytes that <see cref="ToProtectedByteArray"/> produced.
        /// </summary>
        public static SecureData FromProtectedByteArray(Byte[] protectedData) {
            Argument.NotNull(protectedData, "protectedData");

            // Unprotecting once fails early on data protected elsewhere or damaged, and gives the length.
            using (var plain = new ZeroMemoryByteArray(ProtectedData.Unprotect(protectedData, null, Scope))) {
                return new SecureData(protectedData, plain.Value.Length);
            }
        }

        /// <summary>
        /// Creates an instance from bytes encrypted with a symmetric transform; the transform
        /// given here decrypts them.
        /// </summary>
        public static SecureData FromEncryptedByteArray(Byte[] encryptedData, ICryptoTransform decryptor) {
            Argument.NotNull(encryptedData, "encryptedData");
            Argument.NotNull(decryptor, "decryptor");

            using (var plain = new ZeroMemoryByteArray(decryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length))) {
                return new SecureData(plain);
            }
        }

        /// <summary>Gets the number of plain bytes (twice the length of a password's text).</summary>
        public Int32 Length {
            get { return _length; }
        }

        /// <summary>Returns the plain bytes in a buffer the caller must dispose.</summary>
        public ZeroMemoryByteArray Unprotect() {
            return new ZeroMemoryByteArray(ProtectedData.Unprotect(_protectedData, null, Scope));
        }

        /// <summary>Returns the plain bytes in a new array that the caller should clear after use.</summary>
        public Byte[] ToByteArray() {
            return ProtectedData.Unprotect(_protectedData, null, Scope);
        }

        /// <summary>Returns a copy of the protected bytes (local machine scope).</summary>
        public Byte[] ToProtectedByteArray() {
            return (Byte[])_protectedData.Clone();
        }

        /// <summary>Returns the plain bytes encrypted with the given symmetric transform.</summary>
        public Byte[] ToEncryptedByteArray(ICryptoTransform encryptor) {
            Argument.NotNull(encryptor, "encryptor");

            using (var plain = Unprotect()) {
                return encryptor.TransformFinalBlock(plain.Value, 0, plain.Value.Length);
            }
        }
    }
}
