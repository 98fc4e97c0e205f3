/*
 * Backs up and restores the console's certificates and the current user's certificate as
 * password-protected PFX parts of a BackupPackage. The part paths written by BackupConsole and
 * BackupUser are the same ones that RestoreConsole and RestoreUser read back. Console restore
 * first clears the existing console, root and pending root certificates and empties three console
 * stores. It then imports parts in a fixed order: root, pending root, the console certificate
 * (which also sets the console identity), then the stores. Every imported PFX goes through
 * ExtractCertificate and MigratePrivateKeys, so its private key ends up in the software key
 * storage provider. Cancellation is checked between steps, not within them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Configuration;
using MELRERO.Core.Security.Cryptography;
using Resources = MELRERO.Backup.Protect.Properties.Resources;

namespace MELRERO.Backup.Protect
{
    internal static class Certificates
    {
        /// <summary>
        /// HResult that Export matches so that a certificate whose private key cannot be exported
        /// is reported as a BackupException naming the certificate subject.
        /// </summary>
        private const int NTE_BAD_KEY_STATE = -2146893813;

        /// <summary>
        /// Writes console.pfx in every successful run. It writes root.pfx, and possibly
        /// pendingRoot.pfx, only when the console was issued locally. It then writes one numbered
        /// part for each certificate in the three console stores.
        /// </summary>
        internal static void BackupConsole(BackupPackage package, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting backup of console certificates.");

            using (var consoleCertificate = ConsoleCertificateManager.FindConsoleCertificate())
            {
                if (consoleCertificate == null)
                {
                    // RestoreConsole extracts console.pfx without first checking that the part
                    // exists, so a backup without it is refused here rather than produced.
                    throw new InvalidOperationException(Resources.ConsoleCertNotFound);
                }

                package.AddPart("protect/certificates/console.pfx", Export(consoleCertificate, package.BackupSettings.Password));
            }

            // Cancellation is only honoured between steps. Parts already added to the package are
            // left there.
            cancellationToken.ThrowIfCancellationRequested();

            // Only a locally issued console has its roots exported, and RestoreConsole decides
            // whether to install a root by whether root.pfx exists.
            if (ConsoleCertificateManager.IsConsoleIssuedLocally())
            {
                using (var activeRootCertificate = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Current))
                {
                    if (activeRootCertificate == null)
                    {
                        throw new InvalidOperationException(Resources.RootCertNotFound);
                    }

                    package.AddPart("protect/certificates/root.pfx", Export(activeRootCertificate, package.BackupSettings.Password));
                }

                using (var pendingRootCertificate = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Pending))
                {
                    // A pending root is written only when it is self-signed, which matches
                    // RestoreConsole installing pendingRoot.pfx into the Root store.
                    if (pendingRootCertificate != null && pendingRootCertificate.IsSelfSigned())
                    {
                        package.AddPart("protect/certificates/pendingRoot.pfx", Export(pendingRootCertificate, package.BackupSettings.Password));
                    }
                }
            }

            cancellationToken.ThrowIfCancellationRequested();

            // The stores are opened read-only because backup only reads their certificates.
            using (var srStore = ConsoleCertificateStores.OpenSubAuthorityEnrollmentRequests(writable: false))
            {
                BackupConsoleCertificateStore(package, "protect/certificates/subAuthorityEnrollmentRequests", srStore);
            }

            cancellationToken.ThrowIfCancellationRequested();

            using (var deprecatedStore = ConsoleCertificateStores.OpenDeprecated(writable: false))
            {
                BackupConsoleCertificateStore(package, "protect/certificates/deprecated", deprecatedStore);
            }

            cancellationToken.ThrowIfCancellationRequested();

            using (var trustedStore = ConsoleCertificateStores.OpenTrustedConsoles(writable: false))
            {
                BackupConsoleCertificateStore(package, "protect/certificates/trusted", trustedStore);
            }

            Trace.Out().Information("Finished backup of console certificates.");
        }

        /// <summary>
        /// Backs up the certificate of the current user.
        /// </summary>
        /// <param name="package">Backup package to write to.</param>
        internal static void BackupUser(BackupPackage package)
        {
            Trace.Out().Information("Starting backup of a user certificate.");

            // The certificate is declared outside the try block so that the finally block disposes
            // it even when Export or AddPart throws.
            X509Certificate2 userCert = null;
            try
            {
                using (var manager = UserCertificateManager.CreateReadOnly())
                {
                    // The lookup is keyed by the current user's SID. The manager is disposed right
                    // away, but the returned certificate is kept for the export.
                    userCert = manager.Find(EnvironmentExtensions.GetUserSid());
                }

                package.AddPart("protect/certificates/user.pfx", Export(userCert, package.BackupSettings.Password));
            }
            finally
            {
                userCert?.Dispose();
            }

            Trace.Out().Information("Finished backup of a user certificate.");
        }

        internal static void RestoreConsole(BackupPackage package, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting restore of console certificates.");

            // The existing console, root and pending root certificates and their key containers
            // are removed before anything is installed. The three stores are emptied next, so the
            // restored contents replace the old ones instead of being merged with them.
            ConsoleCertificateStore.RemoveActiveConsole();

            cancellationToken.ThrowIfCancellationRequested();

            using (var subAuthorityEnrollmentRequestStore = ConsoleCertificateStores.OpenSubAuthorityEnrollmentRequests(writable: true))
            {
                ConsoleCertificateStore.Remove(subAuthorityEnrollmentRequestStore);
            }

            cancellationToken.ThrowIfCancellationRequested();

            using (var deprecatedStore = ConsoleCertificateStores.OpenDeprecated(writable: true))
            {
                ConsoleCertificateStore.Remove(deprecatedStore);
            }

            cancellationToken.ThrowIfCancellationRequested();

            using (var trustedStore = ConsoleCertificateStores.OpenTrustedConsoles(writable: true))
            {
                ConsoleCertificateStore.Remove(trustedStore);
            }

            cancellationToken.ThrowIfCancellationRequested();

            // root.pfx is present only when the console was issued locally; otherwise no root is restored.
            if (package.PartExists("protect/certificates/root.pfx"))
            {
                using (var rootCert = ExtractCertificate(package, "protect/certificates/root.pfx", machineKey: true))
                {
                    // A self-signed root goes to the trusted Root store and any other authority
                    // certificate goes to the intermediate CA store. RemoveActiveConsole makes the
                    // same choice when it removes a root.
                    var storeName = rootCert.IsSelfSigned() ? StoreName.Root : StoreName.CertificateAuthority;
                    ConsoleCertificateStore.Install(storeName, rootCert);
                    Trace.Out().Information("Installed authority certificate into the '{0}' store.", storeName);
                }
            }

            cancellationToken.ThrowIfCancellationRequested();

            if (package.PartExists("protect/certificates/pendingRoot.pfx"))
            {
                // A pending root is always installed into the Root store, since only self-signed
                // pending roots are backed up.
                RestoreCertificate(package, "protect/certificates/pendingRoot.pfx", StoreName.Root);
                cancellationToken.ThrowIfCancellationRequested();
            }

            // The console certificate is imported into the machine key set because the console key
            // is machine-wide, unlike the user certificate.
            using (var consoleCert = ExtractCertificate(package, "protect/certificates/console.pfx", machineKey: true))
            {
                ConsoleCertificateStore.Install(StoreName.My, consoleCert);

                // The identity is parsed as a GUID from the certificate's common name. A common
                // name that is not a GUID makes Guid.Parse throw after the certificate has already
                // been installed.
                ConsoleConfiguration.SetIdentity(consoleCert);
            }

            // This runs only once the console certificate is installed and the identity is saved.
            ConsoleCertificateConfiguration.UpdateEnvironment();

            cancellationToken.ThrowIfCancellationRequested();

            // The stores are restored last. Each one was emptied at the start, so after this it
            // holds exactly the certificates from the backup.
            using (var ermStore = ConsoleCertificateStores.OpenSubAuthorityEnrollmentRequests(writable: true))
            {
                RestoreConsoleCertificateStore(package, "protect/certificates/subAuthorityEnrollmentRequests", ermStore);
            }

            cancellationToken.ThrowIfCancellationRequested();

            using (var deprecatedStore = ConsoleCertificateStores.OpenDeprecated(writable: true))
            {
                RestoreConsoleCertificateStore(package, "protect/certificates/deprecated", deprecatedStore);
            }

            cancellationToken.ThrowIfCancellationRequested();

            using (var trustedStore = ConsoleCertificateStores.OpenTrustedConsoles(writable: true))
            {
                RestoreConsoleCertificateStore(package, "protect/certificates/trusted", trustedStore);
            }

            Trace.Out().Information("Finished restore of console certificates.");
        }

        /// <summary>
        /// Replaces the current user's certificate. An existing one is removed first; then either
        /// the backed-up certificate is added (re-issued for the current SID if needed) or, when
        /// the backup has no user part, a new certificate is created.
        /// </summary>
        internal static void RestoreUser(BackupPackage package)
        {
            Trace.Out().Information("Starting restore of a user certificate.");

            using (var manager = UserCertificateManager.CreateWritable())
            {
                var userSid = EnvironmentExtensions.GetUserSid();
                if (manager.TryFind(userSid, out var existingCertificate))
                {
                    X509Certificate2 currentCertificate = existingCertificate;
                    try
                    {
                        Trace.Out().Information(
                            "Found existing user certificate with subject '{0}', thumbprint '{1}', removing.",
                            existingCertificate.SubjectName.Name,
                            existingCertificate.Thumbprint);

                        // The removal is keyed by the subject key identifier of the certificate
                        // that was found, not by the SID.
                        manager.Remove(existingCertificate.GetSubjectKeyIdentifier());
                    }
                    finally
                    {
                        currentCertificate?.Dispose();
                    }
                }

                if (package.PartExists("protect/certificates/user.pfx"))
                {
                    // The user certificate is imported into the user key set (machineKey: false),
                    // unlike the console certificates.
                    using (var userCert = ExtractCertificate(package, "protect/certificates/user.pfx", machineKey: false))
                    {
                        // A backup taken under a different account carries another SID in its
                        // common name. EnsureUserSid then re-issues the certificate for the
                        // current SID with the same key.
                        using (var updatedUserCert = EnsureUserSid(userCert, userSid))
                        {
                            manager.Add(updatedUserCert);
                        }
                    }
                }
                else
                {
                    Trace.Out().Information(
                        "Part '{0}' does not exist, creating a new user certificate.",
                        "protect/certificates/user.pfx");

                    // The using statement disposes the created object at once; only the side
                    // effect of creating the certificate is needed.
                    using (manager.CreateForCurrentUser())
                    {
                    }
                }
            }

            Trace.Out().Information("Finished restore of a user certificate.");
        }

        /// <summary>
        /// Exports every certificate in the store as consoleNN.pfx under the folder, with NN the
        /// zero-padded index. For example, i=3 under the trusted folder gives
        /// protect/certificates/trusted/console03.pfx. From i=100 on the names have three digits,
        /// because 00 only sets a minimum width. RestoreConsoleCertificateStore reads every child
        /// part, so the names only need to be unique.
        /// </summary>
        private static void BackupConsoleCertificateStore(BackupPackage package, string backupFolderPath, X509Store store)
        {
            X509Certificate2Collection certs = null;
            try
            {
                // The collection is read once, so the same certificate objects are exported and
                // then released by Reset in the finally block, even if an export fails.
                certs = store.Certificates;
                for (var i = 0; i < certs.Count; i++)
                {
                    var fileName = string.Format(CultureInfo.InvariantCulture, "console{0:00}.pfx", i);
                    var partName = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", backupFolderPath, fileName);

                    package.AddPart(partName, Export(certs[i], package.BackupSettings.Password));
                }
            }
            finally
            {
                if (certs != null)
                {
                    foreach (var cert in certs)
                    {
                        cert.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a copy when the common name already equals the SID string (ignoring case).
        /// Otherwise it returns a new self-signed certificate with subject CN=&lt;SID&gt;, the same
        /// validity dates and the same RSA private key, signed with SHA-256. The original
        /// extensions are not carried over. The caller owns and disposes the result.
        /// </summary>
        private static X509Certificate2 EnsureUserSid(X509Certificate2 userCertificate, SecurityIdentifier userSid)
        {
            if (string.Equals(userCertificate.GetNameInfo(X509NameType.SimpleName, false), userSid.Value, StringComparison.OrdinalIgnoreCase))
            {
                return new X509Certificate2(userCertificate);
            }

            var notBefore = userCertificate.NotBefore;
            var notAfter = userCertificate.NotAfter;

            using (var existingPrivateKey = userCertificate.GetRSAPrivateKey())
            {
                return Core.Security.Cryptography.Certificate.CreateSelfSigned(
                    subjectName: string.Format("CN={0}", userSid),
                    notBefore: notBefore,
                    notAfter: notAfter,
                    privateKey: existingPrivateKey,
                    digest: HashAlgorithmName.SHA256,
                    extensions: null);
            }
        }

        /// <summary>
        /// Produces a PFX protected by the backup password. Only the bad-key-state failure is
        /// converted into a BackupException; any other CryptographicException propagates unchanged.
        /// </summary>
        private static byte[] Export(X509Certificate certificate, string password)
        {
            try
            {
                return certificate.Export(X509ContentType.Pfx, password);
            }
            catch (CryptographicException c) when (c.HResult == NTE_BAD_KEY_STATE)
            {
                throw new BackupException(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.NonExportablePrivateKey_1,
                    certificate.Subject,
                    c));
            }
        }

        /// <summary>
        /// Reads the whole part into memory, imports it with the backup password, and returns a new
        /// certificate from MigratePrivateKeys. The temporary imported object is disposed here.
        /// </summary>
        private static X509Certificate2 ExtractCertificate(BackupPackage package, string partName, bool machineKey)
        {
            byte[] pfx;
            using (var backupStream = package.GetPart(partName))
            {
                using (var memoryStream = new MemoryStream())
                {
                    backupStream.CopyTo(memoryStream);
                    pfx = memoryStream.ToArray();
                }
            }

            using (var pfxCert = new X509Certificate2())
            {
                // PersistKeySet keeps the imported key after the temporary object is disposed.
                // Exportable lets MigratePrivateKeys export the key blob.
                const X509KeyStorageFlags flags = X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet;
                pfxCert.Import(pfx, package.BackupSettings.Password, flags | (machineKey ? X509KeyStorageFlags.MachineKeySet : X509KeyStorageFlags.UserKeySet));

                return MigratePrivateKeys(pfxCert);
            }
        }

        /// <summary>
        /// When the RSA key already lives in the Microsoft Software Key Storage Provider, it
        /// returns a plain copy. Otherwise it creates a key with the same name in the software
        /// provider from the exported private blob, allowing plaintext export and keeping machine
        /// or user scope. That key is then attached to a fresh copy of the certificate.
        /// </summary>
        private static X509Certificate2 MigratePrivateKeys(X509Certificate2 certificate)
        {
            using (var pfxPk = (RSACng)certificate.GetRSAPrivateKey())
            {
                if (pfxPk.Key.Provider.Equals(CngProvider.MicrosoftSoftwareKeyStorageProvider))
                {
                    return new X509Certificate2(certificate);
                }

                var creationParameters = new CngKeyCreationParameters
                {
                    ExportPolicy = CngExportPolicies.AllowExport | CngExportPolicies.AllowPlaintextExport,
                    KeyCreationOptions = pfxPk.Key.IsMachineKey ? CngKeyCreationOptions.MachineKey : CngKeyCreationOptions.None,
                };

                creationParameters.Parameters.Add(new CngProperty(
                    CngKeyBlobFormat.GenericPrivateBlob.Format,
                    pfxPk.Key.Export(CngKeyBlobFormat.GenericPrivateBlob),
                    CngPropertyOptions.None));

                using (var software = CngKey.Create(CngAlgorithm.Rsa, pfxPk.Key.KeyName, creationParameters))
                {
                    using (var csp = new RSACng(software))
                    {
                        // newCert is built from RawData alone, so it carries no key.
                        // CopyWithPrivateKey returns a separate certificate, so newCert can be
                        // disposed here.
                        using (var newCert = new X509Certificate2(certificate.RawData))
                        {
                            return newCert.CopyWithPrivateKey(csp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Installs into the named LocalMachine store; the overload below installs into a store the
        /// caller has already opened. Both import the key into the machine key set.
        /// </summary>
        private static void RestoreCertificate(BackupPackage package, string partName, StoreName storeName)
        {
            using (var cert = ExtractCertificate(package, partName, machineKey: true))
            {
                ConsoleCertificateStore.Install(storeName, cert);
            }
        }

        private static void RestoreCertificate(BackupPackage package, string partName, X509Store store)
        {
            using (var cert = ExtractCertificate(package, partName, machineKey: true))
            {
                ConsoleCertificateStore.Install(store, cert);
            }
        }

        /// <summary>
        /// Installs every child part found under the folder. An empty folder is only logged, which
        /// leaves the store empty after the earlier clearing.
        /// </summary>
        private static void RestoreConsoleCertificateStore(BackupPackage package, string backupFolderPath, X509Store store)
        {
            var partNames = package.GetChildPartNames(backupFolderPath);
            if (partNames.Length == 0)
            {
                Trace.Out().Information("No certificates to restore in '{0}'.", backupFolderPath);
                return;
            }

            foreach (var partName in partNames)
            {
                RestoreCertificate(package, partName, store);
            }
        }
    }
}
