/*
 * Removes and installs certificates and their private keys in LocalMachine certificate stores
 * during console restore. Removal deletes a certificate's key container, after taking ownership of
 * it and granting full access, and then removes the certificate from its store. A failed key
 * deletion is logged and the certificate is still removed. Installation applies private-key
 * security first, but only for certificates that carry a key, and then adds the certificate.
 * RemoveActiveConsole removes the current root and console certificate, and separately the pending
 * root.
 */
using System.ComponentModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MELRERO.CA;
using MELRERO.Core.Security.Cryptography;

namespace MELRERO.Backup.Protect
{
    /// <summary>
    /// Methods to manage certificates and private keys in Windows certificate store.
    /// </summary>
    internal static class ConsoleCertificateStore
    {
        /// <summary>
        /// Deletes the underlying key container of the certificate.
        /// </summary>
        /// <param name="cert">The certificate.</param>
        internal static void DeleteKeyContainer(X509Certificate2 cert)
        {
            // Only CryptographicException and Win32Exception are caught and logged, so callers
            // continue and still remove the certificate from its store.
            try
            {
                // Ownership and full access are taken first so that the process has permission to
                // delete the key container.
                CertificateIssuer.TakeKeyOwnershipAndSetFullAccess(cert);
                cert.DeleteKeyContainer();
            }
            catch (CryptographicException cre)
            {
                Trace.Out().Error(
                    cre,
                    "Failed to delete the underlying key container of cert: {0}.",
                    cert.SubjectName.Name);
            }
            catch (Win32Exception w32e)
            {
                Trace.Out().Error(
                    w32e,
                    "Failed to delete the underlying key container of cert: {0}.",
                    cert.SubjectName.Name);
            }
        }

        /// <summary>
        /// Installs the specified certificate into the specified store.
        /// </summary>
        /// <param name="store">Store to install the certificate into.</param>
        /// <param name="certificate">Certificate to install into store.</param>
        internal static void Install(X509Store store, X509Certificate2 certificate)
        {
            // Private-key security is applied before the add, so the certificate is stored only
            // after its key permissions are set.
            SetAccessControl(certificate);
            store.Add(certificate);
        }

        /// <summary>
        /// Installs the specified certificate into the specified store (by name).
        /// </summary>
        /// <param name="storeName">The name of the store to install the certificate into.</param>
        /// <param name="cert">The certificate to install into the store.</param>
        internal static void Install(StoreName storeName, X509Certificate2 cert)
        {
            // Always the LocalMachine location, opened read-write for the add.
            using (var store = new X509Store(storeName, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadWrite);
                Install(store, cert);
            }
        }

        /// <summary>
        /// Removes all certificates from the specified store.
        /// </summary>
        /// <param name="store">The store to remove certificates from.</param>
        internal static void Remove(X509Store store)
        {
            X509Certificate2Collection certs = null;
            try
            {
                // For each certificate the key container is deleted while the certificate still
                // references it, and only then is the certificate removed from the store.
                certs = store.Certificates;
                foreach (var cert in certs)
                {
                    Trace.Out().Information("Removing certificate with subject '{0}', thumbprint '{1}'.", cert.SubjectName.Name, cert.Thumbprint);
                    DeleteKeyContainer(cert);
                    store.Remove(cert);
                }
            }
            finally
            {
                if (certs != null)
                {
                    foreach (var cert in certs)
                    {
                        // Releases every certificate object in the collection, also when a removal
                        // throws part-way through.
                        cert.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Removes all active console certificates.
        /// </summary>
        internal static void RemoveActiveConsole()
        {
            // A root is looked up only when a console certificate exists, but the pending root is
            // looked up and removed whether or not one does.
            using (var activeConsoleCertificate = ConsoleCertificateManager.FindConsoleCertificate())
            {
                if (activeConsoleCertificate == null)
                {
                    Trace.Out().Information("No valid console certificate exists.");
                }
                else
                {
                    using (var activeRoot = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Current))
                    {
                        if (activeRoot == null)
                        {
                            Trace.Out().Information("No valid root certificate exists.");
                        }
                        else
                        {
                            // This store choice mirrors the one RestoreConsole uses when
                            // installing root.pfx, so a restored root is removed from the store it
                            // went into.
                            var storeName = activeRoot.IsSelfSigned() ? StoreName.Root : StoreName.CertificateAuthority;
                            Trace.Out().Information("Removing root certificate '{0}' from store '{1}'.", activeRoot.SubjectName.Name, storeName);
                            DeleteKeyContainer(activeRoot);
                            Remove(activeRoot, storeName);
                        }
                    }

                    Trace.Out().Information("Removing console certificate: {0}.", activeConsoleCertificate.SubjectName.Name);
                    DeleteKeyContainer(activeConsoleCertificate);
                    Remove(activeConsoleCertificate, StoreName.My);
                }
            }

            using (var pendingRoot = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Pending))
            {
                if (pendingRoot == null)
                {
                    Trace.Out().Information("No valid pending root certificate exists.");
                }
                else
                {
                    Trace.Out().Information("Removing pending root certificate: {0}.", pendingRoot.SubjectName.Name);
                    DeleteKeyContainer(pendingRoot);
                    Remove(pendingRoot, StoreName.Root);
                }
            }
        }

        /// <summary>
        /// Opens the named LocalMachine store read-write and removes the given certificate.
        /// </summary>
        private static void Remove(X509Certificate2 cert, StoreName storeName)
        {
            using (var store = new X509Store(storeName, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Remove(cert);
            }
        }

        private static void SetAccessControl(X509Certificate2 cert)
        {
            // Certificates without a private key are added without touching key security.
            if (!cert.HasPrivateKey)
            {
                return;
            }

            CertificateIssuer.SetPrivateKeySecurity(cert);
        }
    }
}
