using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines.Crypto;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Controls the export of managed groups in a security locked way. The exported data is encrypted with AES
    /// based on a password entered by the user.
    /// </summary>
    public sealed class ManagedGroupExportController
    {
        /// <summary>
        /// The salt is written unencrypted at the start of the export file, and import reads
        /// exactly this many bytes back before decrypting.
        /// </summary>
        private const int SaltLength = 16;
        private readonly ManagedGroupDetails _managedGroup;

        public ManagedGroupExportController(ManagedGroupDetails managedGroup)
        {
            Argument.NotNull(managedGroup, nameof(managedGroup));

            _managedGroup = managedGroup;
        }

        /// <summary>
        /// Exports the managed group to a file using the provided passphrase.
        /// </summary>
        /// <param name="fileName">The filename to save with.</param>
        /// <param name="passphrase">The secure passphrase.</param>
        public void ExportGroupToFile(string fileName, SecureString passphrase)
        {
            Argument.NotNull(passphrase, nameof(passphrase));

            byte[] salt = CreateSalt();

            // Two transforms come from the same passphrase and salt: one encrypts the whole XML
            // stream, the other is given to the credential serializer for nested secret values.
            using (ICryptoTransform cryptoTransform = CreateTransform(passphrase, salt, true))
            using (AesTransform aesTransform = CreateAesTransform(passphrase, salt, true))
            using (var fs = File.Create(fileName))
            {
                // The salt must be written before the CryptoStream wraps the file, so it stays
                // readable in clear text for key derivation on import.
                fs.Write(salt, 0, salt.Length);
                using (var cs = new CryptoStream(fs, cryptoTransform, CryptoStreamMode.Write))
                using (XmlWriter writer = XmlWriter.Create(cs))
                {
                    var userCredentialSerializer = new UserCredentialXmlSerializerBuilder(aesTransform,
                                                                                            RepositoryFactory.Current.CreateInstance<IUserCredentialRepository>(),
                                                                                            UserCertificateManagerAdapter.Create());
                    ManagedGroupDetails.Serialize(_managedGroup, userCredentialSerializer, writer);
                }
            }
        }

        /// <summary>
        /// Imports the managed group from a secure file stream.
        /// </summary>
        /// <param name="fileName">The location to import from.</param>
        /// <param name="passphrase">The secure passphrase.</param>
        /// <param name="cancellationToken">The token to use to request cancellation.</param>
        /// <returns>The managed group emitted by the imported file.</returns>
        public static Task<ManagedGroupDetails> ImportGroupFromFileAsync(string fileName, SecureString passphrase, CancellationToken cancellationToken)
        {
            Argument.NotNull(passphrase, nameof(passphrase));

            IUserCertificateManagerAdapter certificateManager = UserCertificateManagerAdapter.Create();
            // The file stream is disposed when this method returns, while DeserializeAsync may
            // still be reading through it, so only work done synchronously before the first await
            // is covered.
            using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] saltBytes = ExtractSalt(fs);
                using (ICryptoTransform cryptoTransform = CreateTransform(passphrase, saltBytes, false))
                using (AesTransform aesTransform = CreateAesTransform(passphrase, saltBytes, false))
                using (var cs = new CryptoStream(fs, cryptoTransform, CryptoStreamMode.Read))
                using (XmlReader reader = XmlReader.Create(cs))
                {
                    IUserCredentialXmlSerializerBuilder builder = new UserCredentialXmlSerializerBuilder(aesTransform,
                                                                                                        RepositoryFactory.Current.CreateInstance<IUserCredentialRepository>(),
                                                                                                        certificateManager);

                    return ManagedGroupDetails.DeserializeAsync(builder, certificateManager.GetCurrent(), reader, cancellationToken);
                }
            }
        }

        /// <summary>
        /// Allocate an Rijndael transform suitable for this library's use.
        /// </summary>
        private static AesTransform CreateAesTransform(SecureString passphrase, byte[] salt, bool encryptor)
        {
            RuntimeHelpers.PrepareConstrainedRegions();

            nint bsrStr = IntPtr.Zero;
            AesTransform? transform = null;

            try
            {
                // The passphrase goes through an unmanaged BSTR, which is zeroed and freed in the
                // finally block whatever happens.
                bsrStr = Marshal.SecureStringToBSTR(passphrase);

                // Copy the secure string into a byte array and create a key generator.
                Rfc2898DeriveBytes keyGenerator;

                // Two bytes per character copies the BSTR's UTF-16 data, without its length prefix
                // or terminator, for example 20 bytes for a 10-character passphrase.
                using( var passPhraseBytes = new ZeroMemoryByteArray(passphrase.Length * 2) )
                {
                    Marshal.Copy(bsrStr, passPhraseBytes.Value, 0, passPhraseBytes.Value.Length);
                    // Changing the 1000 iterations, the salt, or the order of GetBytes calls
                    // changes the key and IV, and existing export files would no longer decrypt.
                    keyGenerator = new Rfc2898DeriveBytes(passPhraseBytes.Value, salt, 1000);
                }

                using (keyGenerator)
                {
                    using (var rfcBytes = new ZeroMemoryByteArray(keyGenerator.GetBytes(32)))
                    {
                        // The IV is the next 16 derived bytes after the 32-byte key, so both
                        // encryptor and decryptor rebuild it from the passphrase and salt alone.
                        byte[] saltArray = keyGenerator.GetBytes(16);

                        if (encryptor)
                        {
                            transform = AesTransform.CreateEncryptor(rfcBytes, saltArray);
                        }
                        else
                        {
                            transform = AesTransform.CreateDecryptor(rfcBytes, saltArray);
                        }
                    }

                    return transform;
                }
            }
            catch (Exception)
            {
                transform?.Dispose();
                throw;
            }
            finally
            {
                if (bsrStr != IntPtr.Zero)
                {
                    Marshal.ZeroFreeBSTR(bsrStr);
                }
            }
        }

        /// <summary>
        /// Provides a new salt for the key derivation algorithm.
        /// </summary>
        private static byte[] CreateSalt()
        {
            var result = new byte[SaltLength];
            using (var rng = new RNGCryptoServiceProvider())
            {
                // Salt bytes are never zero; import only requires exactly SaltLength bytes at the
                // start of the file.
                rng.GetNonZeroBytes(result);
            }

            return result;
        }

        /// <summary>
        /// Allocate an cipher transform suitable for this library's use.
        /// </summary>
        private static ICryptoTransform CreateTransform(SecureString passphrase, byte[] salt, bool encryptor)
        {
            RuntimeHelpers.PrepareConstrainedRegions();

            nint bsrPass = IntPtr.Zero;
            ICryptoTransform? result = null;

            try
            {
                bsrPass = Marshal.SecureStringToBSTR(passphrase);

                // Copy the secure string into a byte array and create a key generator.
                Rfc2898DeriveBytes keyGenerator;

                using (var passPhraseBytes = new ZeroMemoryByteArray(passphrase.Length * 2))
                {
                    Marshal.Copy(bsrPass, passPhraseBytes.Value, 0, passPhraseBytes.Value.Length);
                    keyGenerator = new Rfc2898DeriveBytes(passPhraseBytes.Value, salt, 1000);
                }

                using (keyGenerator)
                {
                    using (var rfcBytes = new ZeroMemoryByteArray(keyGenerator.GetBytes(32)))
                    {
                        using(var rijndael = Aes.Create())
                        {
                            if (rijndael == null)
                            {
                                throw new CryptographicException(Resources.CannotCreateAes);
                            }

                            // Derivation matches CreateAesTransform, a 32-byte AES-256 key then a
                            // 16-byte IV, so the outer and inner layers share key material.
                            byte[] saltArray = keyGenerator.GetBytes(16);
                            result = encryptor ? rijndael.CreateEncryptor(rfcBytes.Value, saltArray) : rijndael.CreateDecryptor(rfcBytes.Value, saltArray);
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (result != null)
                {
                    result.Dispose();
                }

                throw;
            }
            finally
            {
                if (bsrPass != IntPtr.Zero)
                {
                    Marshal.ZeroFreeBSTR(bsrPass);
                }
            }

            return result;
        }

        /// <summary>
        /// Extracts the salt for the key derivation algorithm from a file.
        /// </summary>
        /// <param name="fs">A file stream containing a salt at the next available offset.</param>
        /// <returns>The salt array.</returns>
        /// <exception cref="InvalidDataException">Thrown if the salt could not be correctly extracted.</exception>
        private static byte[] ExtractSalt(Stream fs)
        {
            var result = new byte[SaltLength];
            // A file shorter than the salt is rejected as invalid format before any decryption is
            // tried.
            if (fs.Read(result, 0, result.Length) != result.Length)
            {
                throw new InvalidDataException(Resources.InvalidFileFormat);
            }

            return result;
        }
    }
}
