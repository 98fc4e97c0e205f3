#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;
using System.Globalization;
using System.Security.AccessControl;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Security.Cryptography;

#endregion

namespace MELRERO.CA
{
    /// <summary>
    /// Creates, requests, finds and removes the local machine's root authority certificates and
    /// their private keys.
    /// </summary>
    internal static class CertificateAuthority
    {
        private const Int32 RootCertificateValidityPeriodInYears = 10;
        private const String STRootAuthority = "MELRERO Root Authority";

        internal static X509Certificate2 CreateRootCertificate(X509Certificate2 previousCertificate)
        {
            // Create date valid from one day before to accommodate tolerance period, root certificates
            // are valid for the configured number of years
            DateTime issueDate = DateTime.UtcNow;
            // Expiry is taken from the undelayed UtcNow before the start is moved back, so the
            // whole validity span is ten years plus one day.
            DateTime expireDate = issueDate.AddYears(RootCertificateValidityPeriodInYears);

            issueDate = issueDate.AddDays(-1);

            // Create root certificate extensions
            X509ExtensionCollection extensions = CreateRootCertificateExtensions(previousCertificate);

            // Create certificate request
            string distinguishedName = CreateRootDistinguishedName();
            string containerName = MakeKeyContainerName(Guid.NewGuid());

            // Create a new 2048 bit root certificate
            using (RSACng rsaKey = Cng.CreateRsaKey(2048, containerName, true))
            {
                try
                {
                    using (X509Certificate2 newCertificate = Certificate.CreateSelfSigned(distinguishedName, issueDate, expireDate, rsaKey, HashAlgorithmName.SHA256, extensions))
                    {
                        // Set private key permissions since this is for a machine certificate
                        CertificateIssuer.SetPrivateKeySecurity(newCertificate);

                        // Load and insert new certificate into appropriate trust store
                        using (X509Store rootCertStore = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
                        {
                            rootCertStore.Open(OpenFlags.ReadWrite);
                            rootCertStore.Add(newCertificate);
                        }

                        // The using block disposes newCertificate on return, so the caller gets a
                        // separate copy that outlives it.
                        return new X509Certificate2(newCertificate);
                    }
                }
                catch (Exception)
                {
                    // This also covers failures in SetPrivateKeySecurity and the store Add, so a
                    // failed run leaves no orphan key container behind.
                    rsaKey.Key.Delete();    // Make sure to remove dangling key if error occurs (access failures)
                    throw;
                }
            }
        }

        internal static Byte[] CreateSubAuthorityCertificateRequest(X509Store enrollmentStore)
        {
            // Create certificate request
            string distinguishedName = CreateRootDistinguishedName();
            string containerName = MakeKeyContainerName(Guid.NewGuid());

            // Create root certificate extensions
            X509ExtensionCollection extensions = CreateRootCertificateExtensions(null);

            // Create new 2048 bit key for the request
            using (RSACng rsaKey = Cng.CreateRsaKey(2048, containerName, true))
            {
                try
                {
                    // On success the new key stays in its container, because it must pair with the
                    // certificate issued later for this request.
                    return CertificateRequestor.GenerateRequest(distinguishedName, rsaKey, HashAlgorithmName.SHA256, extensions, enrollmentStore);
                }
                catch (Exception)
                {
                    rsaKey.Key.Delete();    // Make sure to remove dangling key if error occurs (access failures)
                    throw;
                }
            }
        }

        internal static void DestroyRootCertificate(X509Certificate2 certificate)
        {
            // Self-signed roots live in the trusted Root store, and any other certificate is
            // looked for in the intermediate CertificateAuthority store.
            StoreName storeName = (certificate.IsSelfSigned() ? StoreName.Root : StoreName.CertificateAuthority);

            using (X509Store trustedStore = new X509Store(storeName, StoreLocation.LocalMachine))
            {
                trustedStore.Open(OpenFlags.ReadWrite);

                // Remove private key if present
                if (certificate.HasPrivateKey)
                    SafeDeleteKeyContainer(certificate);

                trustedStore.Remove(certificate);
            }
        }

        internal static IReadOnlyList<X509Certificate2> FindCandidateRootCertificates()
        {
            using (X509Store trustedStore = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
            {
                trustedStore.Open(OpenFlags.ReadOnly);

                // Search for all root certificates with needed subject name
                X509Certificate2Collection rootCertificates = trustedStore.Certificates.Find(X509FindType.FindBySubjectName, STRootAuthority, false);
                // An empty list is returned when no certificate with a matching subject qualifies.
                List<X509Certificate2> candidateCertificates = new List<X509Certificate2>(2);

                // Copies are added because the store's certificates belong to a store that is
                // closed when this method returns.
                foreach (X509Certificate2 rootCertificate in rootCertificates)
                {
                    // Get key usage extension from certificate
                    var keyUsageExtension = (X509KeyUsageExtension)rootCertificate.Extensions["2.5.29.15"];
                    // A certificate without a key usage extension, or one whose key usage lacks
                    // KeyCertSign, is never a candidate.
                    bool isCertificateAuthority = (keyUsageExtension is object && keyUsageExtension.KeyUsages.HasFlag(X509KeyUsageFlags.KeyCertSign));

                    // Get basic constraints extension from certificate
                    var basicConstraintsExtension = (X509BasicConstraintsExtension)rootCertificate.Extensions["2.5.29.19"];
                    
                    // Accept certificate authorities that hold a private key
                    if (isCertificateAuthority && basicConstraintsExtension is object && rootCertificate.HasPrivateKey)
                        candidateCertificates.Add(new X509Certificate2(rootCertificate));
                }

                return candidateCertificates;
            }
        }

        /// <summary>
        /// Only CryptographicException and Win32Exception are logged and swallowed, so a key that
        /// cannot be removed does not stop the caller. Any other exception still propagates.
        /// </summary>
        internal static void SafeDeleteKeyContainer(X509Certificate2 certificate)
        {
            try
            {
                // Get machine key ownership and set access rights so machine can delete key
                CertificateIssuer.TakeKeyOwnershipAndSetFullAccess(certificate);

                // Remove private key container
                certificate.DeleteKeyContainer();
            }
            catch (CryptographicException ex)
            {
                Trace.Out().Warning("Unable to destroy certificate '{0}' key container: {1}", certificate.Thumbprint, ex.Message);
            }
            catch (Win32Exception ex)
            {
                Trace.Out().Warning("Unable to destroy certificate '{0}' key container: {1}", certificate.Thumbprint, ex.Message);
            }
        }

        private static X509ExtensionCollection CreateRootCertificateExtensions(X509Certificate2 previousCertificate)
        {
            // Key usage is critical and allows certificate and CRL signing. Basic constraints mark
            // a CA with no path length limit and are also critical.
            X509ExtensionCollection extensions = new X509ExtensionCollection
            {
                // Create required key usage extension
                new X509KeyUsageExtension(X509KeyUsageFlags.CrlSign | X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.DigitalSignature, true),

                // Create required basic constraints extension
                new X509BasicConstraintsExtension(true, false, 0, true)
            };

            // Add previous issuer certificate hash as any extension, if applicable
            if (previousCertificate != null)
                extensions.Add(new X509PreviousCACertificateHashExtension(previousCertificate, false));

            return extensions;
        }

        private static string CreateRootDistinguishedName()
        {
            StringBuilder rootDistinguishedName = new StringBuilder(100);

            rootDistinguishedName.AppendFormat(CultureInfo.InvariantCulture, "CN={0}", STRootAuthority);

            // Each dot-separated part of the fully qualified computer name becomes a DC. For
            // example, "pc.corp.example" gives "CN=MELRERO Root Authority, DC=pc, DC=corp,
            // DC=example". A name without dots adds a single DC.
            foreach (string component in EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualified).Split('.'))
                rootDistinguishedName.AppendFormat(CultureInfo.InvariantCulture, ", DC={0}", component);

            return rootDistinguishedName.ToString();
        }

        private static string MakeKeyContainerName(Guid id)
        {
            // The GUID makes each container name unique, so a new key never overwrites an existing
            // root key.
            return string.Format(CultureInfo.InvariantCulture, "{0}_root", id.ToString());
        }
    }
}
