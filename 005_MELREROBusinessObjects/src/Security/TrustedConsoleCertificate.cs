namespace MELRERO.BusinessObjects.Security
{
    using Trace = MELRERO.BusinessObjects.Trace;
    using System;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using MELRERO.CA;
    using MELRERO.Core;

    /// <summary>
    /// Provides data access to console certificate information.
    /// </summary>
    public static class TrustedConsoleCertificate
    {
        /// <summary>
        /// Commits a new console certificate and clears all previously committed certificates.
        /// </summary>
        /// <param name="certificate">
        /// An X.509 certificate to commit.
        /// </param>
        public static void Commit(X509Certificate2 certificate)
        {
            Argument.NotNull(certificate, nameof(certificate));
            Trace.Out().Information(
                "New rollup console certificate identified: {0}, expiring on {1}, thumbprint {2}",
                certificate.SubjectName.Name,
                certificate.NotAfter,
                certificate.Thumbprint);
            using (var store = ConsoleCertificateStores.OpenTrustedConsoles(true))
            {
                // The collection is read before Add, so it holds only the certificates that were
                // already trusted.
                var originalCertificates = store.Certificates;
                // The new certificate is added before the old ones are removed, so the store is
                // never left with no trusted console.
                store.Add(certificate);

                if (originalCertificates.Count > 0)
                {
                    // Except drops the new certificate so it survives if it was already in the
                    // store. Example: old {A, B} plus new B removes only A.
                    var certificatesToRemove = originalCertificates.Cast<X509Certificate2>().Except(new[] { certificate }).ToArray();
                    Trace.Out().Information("Removing {0} deprecated certificate(s).", certificatesToRemove.Length);
                    store.RemoveRange(new X509Certificate2Collection(certificatesToRemove));
                }

                Trace.Out().Information("Rollup console certificate committed.");
            }
        }

        /// <summary>
        /// Retrieves all certificates in all 'trusted consoles' stores.
        /// </summary>
        /// <returns>
        /// A <see cref="X509CertificateCollection"/> collection of all certificates in the 'trusted consoles' root store.
        /// </returns>
        public static X509Certificate2Collection FindAll()
        {
            using (var store = ConsoleCertificateStores.OpenTrustedConsoles(false))
            {
                return store.Certificates;
            }
        }

        /// <summary>
        /// Revokes all console certificates.
        /// </summary>
        public static void RevokeAll()
        {
            using (var store = ConsoleCertificateStores.OpenTrustedConsoles(true))
            {
                var certificates = store.Certificates;
                // An empty store returns early, so RemoveRange and the log line are skipped.
                if (certificates.Count == 0)
                {
                    return;
                }
                Trace.Out().Information("Removing {0} trusted console certificates.", certificates.Count);
                store.RemoveRange(certificates);
            }
        }
    }
}
