namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Helpers for <see cref="X509Certificate2"/>: key identifiers, chains, key containers and
    /// issuing certificates with the certificate's private key.
    /// </summary>
    public static class X509Certificate2Extensions {

        /// <summary>
        /// Returns the subject key identifier as upper-case hex text: the value of the extension
        /// when present, otherwise the SHA-1 hash of the public key; null for a null certificate.
        /// </summary>
        public static String GetSubjectKeyIdentifier(this X509Certificate2 certificate) {
            if (certificate == null) {
                return null;
            }

            var extension = certificate.Extensions[Constants.SubjectKeyIdentifierOid] as X509SubjectKeyIdentifierExtension;
            if (extension != null) {
                return extension.SubjectKeyIdentifier;
            }

            return new X509SubjectKeyIdentifierExtension(certificate.PublicKey, false).SubjectKeyIdentifier;
        }

        /// <summary>Returns whether the certificate is issued by its own subject and signed with its own key.</summary>
        public static Boolean IsSelfSigned(this X509Certificate2 certificate) {
            Argument.NotNull(certificate, "certificate");

            if (!certificate.SubjectName.RawData.SequenceEqual(certificate.IssuerName.RawData)) {
                return false;
            }

            var authorityKey = certificate.Extensions[Constants.AuthorityKeyIdentifierOid];
            if (authorityKey == null) {
                return true;
            }

            // An authority key identifier, when present, names the certificate's own key.
            String subjectKey = GetSubjectKeyIdentifier(certificate);
            Byte[] data = authorityKey.RawData;
            Der.Element sequence = Der.Read(data, 0);
            foreach (Der.Element item in Der.Children(data, sequence)) {
                if (item.Tag == 0x80) {
                    return String.Equals(BitConverter.ToString(data, item.ContentOffset, item.ContentLength).Replace("-", String.Empty), subjectKey, StringComparison.OrdinalIgnoreCase);
                }
            }

            return true;
        }

        /// <summary>Deletes the key container (CryptoAPI) or key (CNG) of the certificate's private key, if any.</summary>
        public static void DeleteKeyContainer(this X509Certificate2 certificate) {
            Argument.NotNull(certificate, "certificate");

            if (!certificate.HasPrivateKey) {
                return;
            }

            using (RSA rsa = certificate.GetRSAPrivateKey()) {
                var capi = rsa as RSACryptoServiceProvider;
                if (capi != null) {
                    Capi.DeleteKeyContainer(capi.CspKeyContainerInfo, true);
                    return;
                }

                var cng = rsa as RSACng;
                if (cng != null) {
                    cng.Key.Delete();
                }
            }
        }

        /// <summary>
        /// Builds the certificate's chain (without revocation checks) and returns its
        /// certificates, the certificate itself first; the self-signed root only when
        /// <paramref name="includeRoot"/> is true.
        /// </summary>
        public static X509Certificate2Collection GetCertificateChain(this X509Certificate2 certificate, Boolean includeRoot) {
            Argument.NotNull(certificate, "certificate");

            var result = new X509Certificate2Collection();
            using (var chain = new X509Chain()) {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
                chain.Build(certificate);
                foreach (X509ChainElement element in chain.ChainElements) {
                    if (includeRoot || !IsSelfSigned(element.Certificate) || chain.ChainElements.Count == 1) {
                        result.Add(new X509Certificate2(element.Certificate));
                    }
                }
            }

            return result;
        }

        /// <summary>Returns the certificate's chain (see <see cref="GetCertificateChain"/>) encoded as PKCS#7.</summary>
        public static Byte[] ExportCertificateChain(this X509Certificate2 certificate, Boolean includeRoot) {
            return GetCertificateChain(certificate, includeRoot).Export(X509ContentType.Pkcs7);
        }

        /// <summary>Signs the data with the certificate's RSA private key (PKCS#1) and returns the signature.</summary>
        public static Byte[] SignData(this X509Certificate2 certificate, Byte[] data, HashAlgorithmName hashAlgorithm) {
            Argument.NotNull(certificate, "certificate");
            Argument.NotNull(data, "data");

            // The key is not disposed: some runtimes hand out the certificate's own key object.
            RSA key = certificate.GetRSAPrivateKey();
            if (key == null) {
                throw new InvalidOperationException("The certificate has no RSA private key.");
            }

            return key.SignData(data, hashAlgorithm, RSASignaturePadding.Pkcs1);
        }

        /// <summary>Returns whether the signature (RSA PKCS#1) of the data is valid for the certificate's public key.</summary>
        public static Boolean VerifyData(this X509Certificate2 certificate, Byte[] data, Byte[] signature, HashAlgorithmName hashAlgorithm) {
            Argument.NotNull(certificate, "certificate");

            if (data == null || signature == null) {
                return false;
            }

            using (RSA key = certificate.GetRSAPublicKey()) {
                return key != null && key.VerifyData(data, signature, hashAlgorithm, RSASignaturePadding.Pkcs1);
            }
        }

        /// <summary>Returns whether the signature (RSA PKCS#1) of the data is valid for the public key.</summary>
        public static Boolean VerifyData(this PublicKey publicKey, Byte[] data, Byte[] signature, HashAlgorithmName hashAlgorithm) {
            Argument.NotNull(publicKey, "publicKey");

            RSA key = publicKey.Key as RSA;
            return key != null && data != null && signature != null && key.VerifyData(data, signature, hashAlgorithm, RSASignaturePadding.Pkcs1);
        }

        /// <summary>
        /// Issues a certificate for the subject and public key, signed with this (CA) certificate's
        /// RSA private key. The extensions are copied; a subject key identifier is added when
        /// missing, and an authority key identifier naming this certificate's key.
        /// </summary>
        public static X509Certificate2 IssueCertificate(this X509Certificate2 issuer, X500DistinguishedName subject, PublicKey subjectPublicKey, Byte[] serialNumber,
            DateTime notBefore, DateTime notAfter, HashAlgorithmName hashAlgorithm, X509ExtensionCollection extensions) {
            Argument.NotNull(issuer, "issuer");
            Argument.NotNull(subject, "subject");
            Argument.NotNull(subjectPublicKey, "subjectPublicKey");
            Argument.NotNullOrEmpty(serialNumber, "serialNumber");

            Byte[] subjectPublicKeyInfo = X509Builder.SubjectPublicKeyInfo(subjectPublicKey);
            var allExtensions = WithKeyIdentifier(extensions, subjectPublicKeyInfo);
            if (allExtensions.All(e => e.Oid.Value != Constants.AuthorityKeyIdentifierOid)) {
                allExtensions.Add(X509Builder.AuthorityKeyIdentifier(GetSubjectKeyIdentifier(issuer).FromHex()));
            }

            // The key is not disposed: some runtimes hand out the certificate's own key object.
            RSA issuerKey = issuer.GetRSAPrivateKey();
            if (issuerKey == null) {
                throw new InvalidOperationException("The issuing certificate has no RSA private key.");
            }

            return new X509Certificate2(X509Builder.Certificate(issuer.SubjectName, subject, subjectPublicKeyInfo, serialNumber, notBefore, notAfter,
                allExtensions, issuerKey, hashAlgorithm));
        }

        /// <summary>Returns the extensions with a subject key identifier for the key added when they have none.</summary>
        internal static System.Collections.Generic.List<X509Extension> WithKeyIdentifier(X509ExtensionCollection extensions, Byte[] subjectPublicKeyInfo) {
            var result = new System.Collections.Generic.List<X509Extension>();
            if (extensions != null) {
                result.AddRange(extensions.Cast<X509Extension>());
            }

            if (result.All(e => e.Oid.Value != Constants.SubjectKeyIdentifierOid)) {
                result.Add(X509Builder.SubjectKeyIdentifier(subjectPublicKeyInfo));
            }

            return result;
        }

        private static Byte[] FromHex(this String hex) {
            var bytes = new Byte[hex.Length / 2];
            for (Int32 i = 0; i < bytes.Length; i++) {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }

            return bytes;
        }
    }
}
