using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MELRERO.Engines;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    /// Makes the AES decryptor for an encrypted result from its header: the header names the
    /// certificate whose private key unwraps the result's AES key (RSA OAEP), and holds the IV.
    /// </summary>
    internal static class SymmetricAlgorithmFactory
    {
        internal static ICryptoTransform CreateDecryptor(BinaryHeader header, Func<string, X509Certificate2> certificateFactory)
        {
            if (header == null)
                throw new ArgumentNullException(nameof(header));
            if (certificateFactory == null)
                throw new ArgumentNullException(nameof(certificateFactory));

            BinaryHeaderValue certificateId = header.TryGet(BinaryHeaderTag.CertificateThumbprint);
            BinaryHeaderValue encryptedKey = header.TryGet(BinaryHeaderTag.EncryptedKey);
            BinaryHeaderValue iv = header.TryGet(BinaryHeaderTag.InitializationVector);
            if (certificateId == null || encryptedKey == null || iv == null)
                throw new InvalidDataException("The result header does not describe its encryption.");

            X509Certificate2 certificate = certificateFactory(certificateId.AsString());
            if (certificate == null)
                throw new CryptographicException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "The certificate '{0}' the result is encrypted for cannot be found.", certificateId.AsString()));

            byte[] key;
            using (RSA rsa = certificate.GetRSAPrivateKey())
            {
                if (rsa == null)
                    throw new CryptographicException("The certificate the result is encrypted for has no RSA private key.");
                key = rsa.Decrypt(encryptedKey.AsByteArray(), RSAEncryptionPadding.OaepSHA1);
            }

            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                try
                {
                    return aes.CreateDecryptor(key, iv.AsByteArray());
                }
                finally
                {
                    Array.Clear(key, 0, key.Length);
                }
            }
        }
    }
}
