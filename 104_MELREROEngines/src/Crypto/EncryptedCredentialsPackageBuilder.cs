using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using MELRERO.Core.Security;

namespace MELRERO.Engines.Crypto
{
    /// <summary>
    /// Collects credentials and encrypts them for one recipient. Each credential gets its own
    /// AES-256 key; the key is encrypted with the recipient's RSA public key (OAEP), so only the
    /// holder of the private key can read the package.
    /// </summary>
    public sealed class EncryptedCredentialsPackageBuilder
    {
        private readonly List<KeyValuePair<string, Credential>> _credentials = new List<KeyValuePair<string, Credential>>();

        public void Add(Credential credential, string id)
        {
            if (credential == null)
                throw new ArgumentNullException(nameof(credential));
            if (id == null)
                throw new ArgumentNullException(nameof(id));
            _credentials.Add(new KeyValuePair<string, Credential>(id, credential));
        }

        public IReadOnlyList<EncryptedCredentials> Build(PublicKey recipientKey)
        {
            if (recipientKey == null)
                throw new ArgumentNullException(nameof(recipientKey));
            var rsa = recipientKey.Key as RSA;
            if (rsa == null)
                throw new CryptographicException("The recipient key is not an RSA key.");

            return _credentials.Select(pair => Encrypt(pair.Key, pair.Value, rsa)).ToArray();
        }

        /// <summary>User name and password are encrypted as UTF-16 text, the form the product keeps passwords in.</summary>
        private static EncryptedCredentials Encrypt(string id, Credential credential, RSA rsa)
        {
            using (var aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.GenerateKey();
                byte[] userName = Encoding.Unicode.GetBytes(credential.UserName ?? string.Empty);
                byte[] userNameIV = NewIV(aes);
                byte[] encryptedUserName = Transform(aes, userNameIV, userName);
                using (ZeroMemoryByteArray password = credential.Password?.Unprotect() ?? new ZeroMemoryByteArray(0))
                {
                    byte[] passwordIV = NewIV(aes);
                    byte[] encryptedPassword = Transform(aes, passwordIV, password.Value);
                    byte[] encryptedKey = rsa.Encrypt(aes.Key, RSAEncryptionPadding.OaepSHA1);
                    return new EncryptedCredentials(id, encryptedKey, encryptedUserName, userNameIV, encryptedPassword, passwordIV);
                }
            }
        }

        private static byte[] NewIV(Aes aes)
        {
            aes.GenerateIV();
            return aes.IV;
        }

        private static byte[] Transform(Aes aes, byte[] iv, byte[] data)
        {
            using (ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, iv))
                return encryptor.TransformFinalBlock(data, 0, data.Length);
        }
    }
}
