/*
 * Wraps a System.IO.Packaging file that holds backup data, either freshly created for a backup or
 * opened read-only for a restore. For a backup the constructor stamps the package properties and
 * writes a crypto settings part holding a random salt and an iteration count. For a restore it
 * checks the stored product version and derives the same AES key and IV again from that part and
 * the password. Other classes then add or read named parts, as plain streams or wrapped in
 * EncryptedPart with the shared algorithm. Disposing releases the algorithm and closes the file.
 */
namespace MELRERO.Backup.Protect
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.IO.Packaging;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Xml;
    using MELRERO.Core;
    using MELRERO.Core.Xml;

    /// <summary>
    /// Represents a package that contains backup information.
    /// </summary>
    public sealed class BackupPackage : IDisposable
    {
        /// <summary>
        /// Part names and folder prefixes used by the backup and restore steps; each relative path
        /// becomes a part URI with a leading slash, e.g. "protect/activationKeys.txt" becomes
        /// "/protect/activationKeys.txt".
        /// </summary>
        internal const string ActivationKeysPart = "protect/activationKeys.txt";
        internal const string ConsoleCertificateFileNameFormat = "console{0:00}.pfx";
        internal const string ConsoleCertificatePart = "protect/certificates/console.pfx";
        internal const string CryptoSettingsPart = "protect/cryptoSettings.xml";
        internal const string CustomPatchConfigFilePart = "protect/customPatch/st.customPatch.config";
        internal const string CustomPatchDefinitionsFolderPath = "protect/customPatch/definitions";
        internal const string CustomPatchStoreFolderPath = "protect/patchStore/custom";
        internal const string DatabaseBackupPart = "protect/database/backup.bak";
        internal const string DatabaseBackupSizePart = "protect/database/backupSize.xml";
        internal const string DatabaseProfilePart = "protect/database/profile.xml";
        internal const string DeprecatedCertifitesFolderPath = "protect/certificates/deprecated";
        internal const string DistributionServersPart = "protect/disitrbutionServers.xml";
        internal const string FileLinksFolder = "protect/linkedFiles/files";
        internal const string FileLinksPart = "protect/linkedFiles/definitions.xml";
        internal const string PatchStoreFolderPath = "protect/patchStore";
        internal const string PendingRootCertificatePart = "protect/certificates/pendingRoot.pfx";
        internal const string RootCertificatePart = "protect/certificates/root.pfx";
        internal const string SharedCredentialsPart = "protect/credentials/sharedCredentials.bin";
        internal const string STSchedulerTaskServiceFolderPath = "protect/stScheduler/taskService";
        internal const string STTrustedConsoleCertificatesFolderPath = "protect/certificates/trusted";
        internal const string SubAuthorityEnrollmentRequestsFolderPath = "protect/certificates/subAuthorityEnrollmentRequests";
        internal const string UserCertificatePart = "protect/certificates/user.pfx";
        internal const string UserCredentialsOwnerPart = "protect/credentials/userCredentialsOwner.xml";
        internal const string UserCredentialsPart = "protect/credentials/userCredentials.bin";
        internal const string UserSettingsPart = "protect/userSettings.xml";

        /// <summary>
        /// Both values are used only when writing a new package; restore reads the iteration count
        /// and the salt back from the part, so changing them affects only new backups.
        /// </summary>
        private const int IterationCount = 10000;
        private const int SaltSize = 16;

        /// <summary>
        /// Oldest package version a restore accepts; ValidatePackage also rejects packages newer
        /// than the running product version.
        /// </summary>
        private static readonly Version _minUpgradeVersion = new Version(9, 4, 34268);

        private readonly BackupSettings _backupSettings;
        /// <summary>
        /// Set in the constructor, generated or read, and shared by every EncryptedPart this
        /// package hands out; released in Dispose.
        /// </summary>
        private readonly SymmetricAlgorithm _encAlg;
        private readonly Package _package;

        private BackupPackage(
            BackupSettings backupSettings,
            bool forBackup)
        {
            _backupSettings = backupSettings;
            // FileMode.Create replaces any existing file at the path, while restore needs the file
            // to exist; FileShare.None keeps other handles out while the package is open.
            _package = forBackup
                ? Package.Open(backupSettings.FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None)
                : Package.Open(backupSettings.FilePath, FileMode.Open, FileAccess.Read, FileShare.None);
            try
            {
                if (forBackup)
                {
                    SetPackageProperties();
                }
                else
                {
                    ValidatePackage();
                }

                // For a backup the crypto settings part is written here, before any step can add
                // parts.
                _encAlg = forBackup ? GenerateCryptoSettings() : ReadCryptoSettings();
            }
            catch (Exception)
            {
                // The package is closed on any failure so the file is not left locked, since the
                // caller never receives an instance to dispose.
                _package.Close();
                throw;
            }
        }

        internal BackupSettings BackupSettings => _backupSettings;

        /// <summary>
        /// Gets information about the backup content.
        /// </summary>
        public BackupEntities PackageContent
        {
            get
            {
                // Content flags are read only from packages opened for restore; a package being
                // written throws InvalidOperationException.
                if (_package.FileOpenAccess != FileAccess.Read)
                {
                    throw new InvalidOperationException(Properties.Resources.PackageContentNotAvailable);
                }

                // The content type holds the ToString text of BackupEntities written by
                // SetPackageProperties; text that doesn't parse, including a missing value, yields
                // None rather than an exception.
                if (!Enum.TryParse(_package.PackageProperties.ContentType, ignoreCase: false, result: out BackupEntities content))
                {
                    return BackupEntities.None;
                }

                return content;
            }
        }

        /// <summary>
        /// Version.Parse throws if the stamped property is missing or malformed, and
        /// ValidatePackage lets that reach the constructor's caller.
        /// </summary>
        internal Version Version => Version.Parse(_package.PackageProperties.Version);

        /// <summary>
        /// Creates a new <see cref="BackupPackage" /> instance for a backup operation.
        /// </summary>
        /// <param name="backupSettings">The backup settings.</param>
        /// <returns>
        /// A <see cref="BackupPackage" /> instance.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="backupSettings"/> is <see langword="null"/>.
        /// </exception>
        public static BackupPackage CreateForBackup(BackupSettings backupSettings)
        {
            Argument.NotNull(backupSettings, nameof(backupSettings));

            return new BackupPackage(backupSettings, forBackup: true);
        }

        /// <summary>
        /// Creates a new <see cref="BackupPackage" /> instance for a restore operation.
        /// </summary>
        /// <param name="backupSettings">The backup settings.</param>
        /// <returns>
        /// A <see cref="BackupPackage" /> instance.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="backupSettings"/> is <see langword="null"/>.
        /// </exception>
        public static BackupPackage CreateForRestore(BackupSettings backupSettings)
        {
            Argument.NotNull(backupSettings, nameof(backupSettings));

            return new BackupPackage(backupSettings, forBackup: false);
        }

        /// <summary>
        /// Releases all resources used by this <see cref="BackupPackage"/>.
        /// </summary>
        public void Dispose()
        {
            _encAlg.Dispose();
            _package.Close();
        }

        internal void AddPart(
            string partName,
            byte[] content)
        {
            Argument.NotNullOrEmpty(partName, nameof(partName));
            Argument.NotNull(content, nameof(content));

            // Byte-array content is written in one call and its stream closed; the
            // stream-returning overload below leaves disposing the stream to the caller.
            var part = CreatePackagePart(partName, CompressionOption.Normal);
            using (var stream = part.GetStream())
            {
                stream.Write(content, 0, content.Length);
            }
        }

        internal Stream AddPart(
            string partName,
            CompressionOption compression)
        {
            Argument.NotNullOrEmpty(partName, nameof(partName));

            var part = CreatePackagePart(partName, compression);
            return part.GetStream();
        }

        internal EncryptedPart AddPartWithEncryption(
            string partName)
        {
            Argument.NotNullOrEmpty(partName, nameof(partName));

            // Encrypted parts are stored without compression, and the EncryptedPart gets the
            // shared algorithm with the direction set by the mode passed.
            var part = CreatePackagePart(partName, CompressionOption.NotCompressed);
            return new EncryptedPart(part, _encAlg, CryptoStreamMode.Write);
        }

        internal void DeletePart(
            string partName)
        {
            var partUri = PackUriHelper.CreatePartUri(new Uri(partName, UriKind.Relative));

            // Deleting a part that is absent is a no-op rather than an error.
            var partExists = _package.PartExists(partUri);
            if (!partExists)
            {
                return;
            }

            _package.DeletePart(partUri);
        }

        internal string[] GetChildPartNames(
            string parentPath)
        {
            // Matching is an ordinal prefix test on URI strings, so "protect/patchStore" also
            // returns parts under "/protect/patchStore/custom", and returned names keep their
            // leading slash.
            var fullParentPath = PackUriHelper.CreatePartUri(new Uri(parentPath, UriKind.Relative)).ToString();
            return _package.GetParts()
                .Select(part => part.Uri.ToString())
                .Where(partUri => partUri.StartsWith(fullParentPath, StringComparison.Ordinal))
                .ToArray();
        }

        internal Stream GetPart(
            string partName)
        {
            Argument.NotNullOrEmpty(partName, nameof(partName));

            var partUri = PackUriHelper.CreatePartUri(new Uri(partName, UriKind.Relative));
            // Package.GetPart throws if the part does not exist, so callers facing a possibly
            // absent part check PartExists first.
            var packagePart = _package.GetPart(partUri);
            return packagePart.GetStream();
        }

        internal EncryptedPart GetPartWithEncryption(
            string partName)
        {
            Argument.NotNullOrEmpty(partName, nameof(partName));

            var partUri = PackUriHelper.CreatePartUri(new Uri(partName, UriKind.Relative));
            var packagePart = _package.GetPart(partUri);
            return new EncryptedPart(packagePart, _encAlg, CryptoStreamMode.Read);
        }

        internal bool PartExists(
            string partName)
        {
            Argument.NotNullOrEmpty(partName, nameof(partName));

            var partUri = PackUriHelper.CreatePartUri(new Uri(partName, UriKind.Relative));
            return _package.PartExists(partUri);
        }

        private PackagePart CreatePackagePart(
            string partName,
            CompressionOption compression)
        {
            var partUri = PackUriHelper.CreatePartUri(new Uri(partName, UriKind.Relative));
            // Every part added through this helper gets the generic octet-stream content type;
            // CreatePart throws if a part with the same URI already exists, so each name can be
            // added once per package.
            return _package.CreatePart(partUri, "application/octet-stream", compression);
        }

        private SymmetricAlgorithm GenerateCryptoSettings()
        {
            SymmetricAlgorithm encAlg = null;
            try
            {
                // The settings part is XML with one cryptoSettings element whose attributes carry
                // the iteration count, the base64 salt and the algorithm name that
                // ReadCryptoSettings reads back.
                using (var partStream = _package.CreatePart(PackUriHelper.CreatePartUri(new Uri(CryptoSettingsPart, UriKind.Relative)), "text/xml", CompressionOption.Normal).GetStream())
                using (var writer = XmlWriter.Create(partStream))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("cryptoSettings");
                    writer.WriteAttributeString("deriveBytesIterationCount", XmlConvert.ToString(IterationCount));

                    // This constructor draws a fresh random 16-byte salt, so each backup derives a
                    // different key from the same password.
                    using (var deriveBytes = new Rfc2898DeriveBytes(_backupSettings.Password, SaltSize, IterationCount))
                    {
                        writer.WriteAttributeString("deriveBytesSalt", Convert.ToBase64String(deriveBytes.Salt));

                        encAlg = Aes.Create();
                        // Key and IV come from one derived byte stream, in this order: with AES's
                        // default 256-bit key and 128-bit block that is 32 key bytes, then 16 IV
                        // bytes. ReadCryptoSettings pulls the same sizes in the same order to get
                        // matching values.
                        encAlg.Key = deriveBytes.GetBytes(encAlg.KeySize / 8);
                        encAlg.IV = deriveBytes.GetBytes(encAlg.BlockSize / 8);
                    }

                    writer.WriteAttributeString("algorithm", "AES");

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            catch (Exception)
            {
                // If anything fails after the algorithm is created, it is disposed before
                // rethrowing, since the caller never receives it.
                if (encAlg != null)
                {
                    encAlg.Dispose();
                }

                throw;
            }

            return encAlg;
        }

        private SymmetricAlgorithm ReadCryptoSettings()
        {
            SymmetricAlgorithm encAlg = null;
            try
            {
                string algorithmName;
                int iterationCount;
                byte[] salt;
                using (var partStream = _package.GetPart(PackUriHelper.CreatePartUri(new Uri(CryptoSettingsPart, UriKind.Relative))).GetStream())
                using (var reader = XmlReader.Create(partStream))
                {
                    // Anything other than a root cryptoSettings element makes the package invalid
                    // for restore.
                    if ((reader.MoveToContent() != XmlNodeType.Element)
                        || (reader.Name != "cryptoSettings"))
                    {
                        throw new BackupException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidPart_1, CryptoSettingsPart));
                    }

                    algorithmName = reader.GetAttributeAsString("algorithm");
                    iterationCount = reader.GetAttributeAsInt32("deriveBytesIterationCount");
                    salt = Convert.FromBase64String(reader.GetAttributeAsString("deriveBytesSalt"));
                }

                using (var deriveBytes = new Rfc2898DeriveBytes(_backupSettings.Password, salt, iterationCount))
                {
                    // The algorithm is looked up by its stored name, "AES" for packages written by
                    // GenerateCryptoSettings, so its default key and block sizes decide how many
                    // bytes are derived.
                    encAlg = SymmetricAlgorithm.Create(algorithmName);
                    encAlg.Key = deriveBytes.GetBytes(encAlg.KeySize / 8);
                    encAlg.IV = deriveBytes.GetBytes(encAlg.BlockSize / 8);
                }
            }
            catch (Exception)
            {
                if (encAlg != null)
                {
                    encAlg.Dispose();
                }

                throw;
            }

            return encAlg;
        }

        private void SetPackageProperties()
        {
            // Restore relies on these properties: ContentType feeds PackageContent and Version
            // feeds ValidatePackage.
            _package.PackageProperties.Created = DateTime.UtcNow;
            _package.PackageProperties.Creator = Environment.UserName;
            _package.PackageProperties.ContentType = _backupSettings.BackupEntities.ToString();
            _package.PackageProperties.Version = BusinessObjects.Configuration.STEnvironment.ProductVersion.ToString();
        }

        private void ValidatePackage()
        {
            var version = Version;
            // Accepts versions from _minUpgradeVersion up to and including the running product
            // version; a package from a newer product than the one installed is refused with a
            // BackupException.
            if ((version < _minUpgradeVersion) || (version > BusinessObjects.Configuration.STEnvironment.ProductVersion))
            {
                throw new BackupException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.IncompatiblePackageVersion_3, _minUpgradeVersion, BusinessObjects.Configuration.STEnvironment.ProductVersion, version));
            }
        }
    }
}
