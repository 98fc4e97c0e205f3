namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Certificate enrollment: a request is made with a key and a pending placeholder
    /// (self-signed with the same key) is kept in a request store; when the signed certificate
    /// comes back it is joined to the key and installed.
    /// </summary>
    public static class CertificateRequestor {
        /// <summary>
        /// Returns a PKCS#10 request (DER) for the subject and key, signed with the key (PKCS#1),
        /// and records it in the enrollment store.
        /// </summary>
        public static Byte[] GenerateRequest(String subject, RSA key, HashAlgorithmName hashAlgorithm, X509ExtensionCollection extensions, X509Store enrollmentStore) {
            Argument.NotNullOrEmpty(subject, "subject");
            Argument.NotNull(key, "key");
            Argument.NotNull(enrollmentStore, "enrollmentStore");

            var subjectName = new X500DistinguishedName(subject);
            Byte[] signingRequest = X509Builder.SigningRequest(subjectName, key, hashAlgorithm,
                extensions == null ? Enumerable.Empty<X509Extension>() : extensions.Cast<X509Extension>());

            DateTime now = DateTime.UtcNow;
            // The placeholder is not disposed: some stores keep the added instance itself.
            X509Certificate2 pending = Certificate.CreateSelfSigned(subject, now.AddDays(-1), now.AddYears(1), key, hashAlgorithm, extensions);
            enrollmentStore.Add(pending);

            return signingRequest;
        }

        /// <summary>As the other overload, with the enrollment store named by name and location (opened read-write).</summary>
        public static Byte[] GenerateRequest(String subject, RSA key, HashAlgorithmName hashAlgorithm, X509ExtensionCollection extensions, String requestStoreName, StoreLocation requestStoreLocation) {
            using (var store = new X509Store(requestStoreName, requestStoreLocation)) {
                store.Open(OpenFlags.ReadWrite);
                return GenerateRequest(subject, key, hashAlgorithm, extensions, store);
            }
        }

        /// <summary>
        /// Installs the signed certificate (DER, PEM or PKCS#7) into the target store with the key of
        /// its pending request, and removes the request from the request store. Throws
        /// <see cref="CryptographicException"/> when no pending request has the certificate's key.
        /// </summary>
        public static void InstallResponse(X509Store requestStore, Byte[] response, X509Store targetStore) {
            Argument.NotNull(requestStore, "requestStore");
            Argument.NotNullOrEmpty(response, "response");
            Argument.NotNull(targetStore, "targetStore");

            var received = new X509Certificate2Collection();
            received.Import(response);

            foreach (X509Certificate2 certificate in received) {
                X509Certificate2 pending = requestStore.Certificates.Cast<X509Certificate2>()
                    .FirstOrDefault(c => c.PublicKey.EncodedKeyValue.RawData.SequenceEqual(certificate.PublicKey.EncodedKeyValue.RawData));
                if (pending == null) {
                    continue;
                }

                // Neither the key nor the new certificate is disposed here: some runtimes hand out
                // the certificate's own key object, and some stores keep the added instance.
                RSA key = pending.GetRSAPrivateKey();
                if (key == null) {
                    throw new CryptographicException("The pending certificate request has no private key.");
                }

                X509Certificate2 installed = X509Builder.AttachPrivateKey(certificate, key);
                requestStore.Remove(pending);
                targetStore.Add(installed);

                return;
            }

            throw new CryptographicException("No pending certificate request matches the response.");
        }

        /// <summary>As the other overload, with both stores named by name and location.</summary>
        public static void InstallResponse(StoreName storeName, StoreLocation storeLocation, Byte[] response, String requestStoreName, StoreLocation requestStoreLocation) {
            using (var target = new X509Store(storeName, storeLocation))
            using (var requests = new X509Store(requestStoreName, requestStoreLocation)) {
                target.Open(OpenFlags.ReadWrite);
                requests.Open(OpenFlags.ReadWrite);
                InstallResponse(requests, response, target);
            }
        }
    }
}
