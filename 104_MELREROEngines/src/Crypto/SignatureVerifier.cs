using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace MELRERO.Engines.Crypto
{
    /// <summary>
    /// Checks Authenticode signatures of files. The signer certificate is read from the file and
    /// its chain is validated; files without a signature, or whose chain does not validate, are
    /// not signed.
    /// </summary>
    public static class SignatureVerifier
    {
        /// <summary>The subject name the product's own signing certificates carry.</summary>
        private const string ProductSignerName = "Calvavex";

        public static bool IsSigned(string filePath) => GetValidSigner(filePath) != null;

        /// <summary>
        /// True when the file is validly signed and its signer's subject contains one of the trusted
        /// subjects, or its issuer one of the trusted issuers (null lists are not checked).
        /// </summary>
        public static bool IsSignedBy(string filePath, string[] trustedSubjects, string[] trustedIssuers)
        {
            using (X509Certificate2 signer = GetValidSigner(filePath))
            {
                if (signer == null)
                    return false;
                bool subjectOk = trustedSubjects == null || trustedSubjects.Any(s => !string.IsNullOrEmpty(s) && signer.Subject.IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0);
                bool issuerOk = trustedIssuers == null || trustedIssuers.Any(s => !string.IsNullOrEmpty(s) && signer.Issuer.IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0);
                return subjectOk && issuerOk;
            }
        }

        /// <summary>True when the certificate is one of the product's own signing certificates.</summary>
        public static bool IsSTCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
                return false;
            string organization = certificate.GetNameInfo(X509NameType.SimpleName, false) ?? string.Empty;
            return certificate.Subject.IndexOf(ProductSignerName, StringComparison.OrdinalIgnoreCase) >= 0
                || organization.IndexOf(ProductSignerName, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static X509Certificate2 GetValidSigner(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath))
                return null;
            X509Certificate2 signer;
            try
            {
                signer = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                if (chain.Build(signer))
                    return signer;
            }
            signer.Dispose();
            return null;
        }
    }
}
