namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Creation of self-signed certificates.
    /// </summary>
    public static class Certificate {

        /// <summary>
        /// Creates a self-signed certificate for the subject, signed with the RSA key (PKCS#1),
        /// with the given extensions and a subject key identifier (random serial number); the
        /// certificate is joined to the key (a persisted key stays where it is).
        /// </summary>
        public static X509Certificate2 CreateSelfSigned(String subjectName, DateTime notBefore, DateTime notAfter, RSA privateKey, HashAlgorithmName digest,
            X509ExtensionCollection extensions = null) {
            Argument.NotNullOrEmpty(subjectName, "subjectName");
            Argument.NotNull(privateKey, "privateKey");

            var subject = new X500DistinguishedName(subjectName);
            Byte[] subjectPublicKeyInfo = X509Builder.SubjectPublicKeyInfo(privateKey);
            var serialNumber = new Byte[8];
            using (var random = RandomNumberGenerator.Create()) {
                random.GetBytes(serialNumber);
            }

            serialNumber[0] &= 0x7F;
            serialNumber[0] |= 0x01;
            Byte[] encoded = X509Builder.Certificate(subject, subject, subjectPublicKeyInfo, serialNumber, notBefore, notAfter,
                X509Certificate2Extensions.WithKeyIdentifier(extensions, subjectPublicKeyInfo), privateKey, digest);
            using (var certificate = new X509Certificate2(encoded)) {
                return X509Builder.AttachPrivateKey(certificate, privateKey);
            }
        }
    }
}
