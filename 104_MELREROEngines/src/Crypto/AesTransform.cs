/*
 * Wraps one AES encryptor or decryptor in CBC mode with PKCS7 padding and exposes it as an
 * ICryptoTransform. It can process a whole buffer through Transform or work block by block, for
 * example inside a CryptoStream. The factory methods choose the direction and take the key either
 * as a plain array or as a ZeroMemoryByteArray, whose Value is passed on. Dispose releases both
 * the transform and the Aes object that made it.
 */
using System;
using System.Security.Cryptography;

using MELRERO.Core.Security;

namespace MELRERO.Engines.Crypto
{
    /// <summary>An AES-CBC (PKCS7) transform for a single direction, made from a key and IV.</summary>
    public sealed class AesTransform : ICryptoTransform
    {
        private readonly Aes _aes;
        private readonly ICryptoTransform _transform;

        private AesTransform(byte[] key, byte[] iv, bool encrypt)
        {
            // A null ZeroMemoryByteArray reaches here as a null key and is rejected the same way.
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            if (iv == null)
                throw new ArgumentNullException(nameof(iv));
            _aes = Aes.Create();
            _aes.Mode = CipherMode.CBC;
            _aes.Padding = PaddingMode.PKCS7;
            // The key length chooses the AES key size, and creating the transform throws for a key
            // or IV of a size AES does not accept.
            _transform = encrypt ? _aes.CreateEncryptor(key, iv) : _aes.CreateDecryptor(key, iv);
            IsEncryptor = encrypt;
        }

        public bool IsEncryptor { get; }

        public static AesTransform CreateEncryptor(ZeroMemoryByteArray key, byte[] iv) => new AesTransform(key?.Value, iv, true);

        public static AesTransform CreateDecryptor(ZeroMemoryByteArray key, byte[] iv) => new AesTransform(key?.Value, iv, false);

        public static AesTransform CreateEncryptor(byte[] key, byte[] iv) => new AesTransform(key, iv, true);

        public static AesTransform CreateDecryptor(byte[] key, byte[] iv) => new AesTransform(key, iv, false);

        /// <summary>Encrypts or decrypts the whole buffer.</summary>
        public byte[] Transform(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            // One final-block call handles everything: encryption adds PKCS7 padding, so 20 bytes
            // in give 32 out, and decryption strips it again.
            return _transform.TransformFinalBlock(data, 0, data.Length);
        }

        public ICryptoTransform CryptoTransform => _transform;

        public int InputBlockSize => _transform.InputBlockSize;

        public int OutputBlockSize => _transform.OutputBlockSize;

        public bool CanTransformMultipleBlocks => _transform.CanTransformMultipleBlocks;

        public bool CanReuseTransform => _transform.CanReuseTransform;

        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) =>
            _transform.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);

        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) =>
            _transform.TransformFinalBlock(inputBuffer, inputOffset, inputCount);

        public void Dispose()
        {
            // The transform is disposed first, then the Aes instance that created it.
            _transform.Dispose();
            _aes.Dispose();
        }
    }
}
