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

        /// <summary>Protects a copy of the plain bytes; the caller keeps and disposes them.</summary>
        public SecureData(ZeroMemoryByteArray data) {
            Argument.NotNull(data, "data");
            _protectedData = ProtectedData.Protect(data.Value, null, Scope);
        }

        private SecureData(Byte[] protectedData, Boolean copy) {
            _protectedData = copy ? (Byte[])protectedData.Clone() : protectedData;
        }

        /// <summary>
        /// Creates an instance from bytes that <see cref="ToProtectedByteArray"/> produced.
        /// </summary>
        public static SecureData FromProtectedByteArray(Byte[] protectedData) {
            Argument.NotNull(protectedData, "protectedData");

            // Unprotect once to fail early on data protected elsewhere or damaged.
            using (new ZeroMemoryByteArray(ProtectedData.Unprotect(protectedData, null, Scope))) {
            }

            return new SecureData(protectedData, true);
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
