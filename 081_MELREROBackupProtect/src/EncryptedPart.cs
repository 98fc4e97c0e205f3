/*
 * Wraps a package part's stream in a CryptoStream that encrypts in write mode and decrypts in any
 * other mode, and owns both the stream and the transform so callers release them together by
 * disposing this object.
 */
using System;
using System.IO.Packaging;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Backup.Protect
{
    [SuppressMessage("Compiler Warning (level 1) CS1591", "CS1591:", Justification = "Internal.")]
    internal sealed class EncryptedPart : IDisposable
    {
        private readonly CryptoStream _stream;

        private readonly ICryptoTransform _transform;

        internal EncryptedPart(PackagePart packagePart, SymmetricAlgorithm algorithm, CryptoStreamMode mode)
        {
            _transform = mode == CryptoStreamMode.Write ? algorithm.CreateEncryptor() : algorithm.CreateDecryptor();

            try
            {
                _stream = new CryptoStream(packagePart.GetStream(), _transform, mode);
            }
            catch (Exception)
            {
                // If the stream cannot be created, no instance exists to dispose, so the transform
                // is released here before rethrowing.
                _transform.Dispose();
                throw;
            }
        }

        internal CryptoStream Stream => _stream;

        public void Dispose()
        {
            // The stream is disposed first; in write mode this flushes the final block while the
            // transform is still alive.
            _stream.Dispose();
            _transform.Dispose();
        }
    }
}
