/*
 * Issues agent and console certificates from certificate request bytes and looks up certificates
 * in the local machine stores. Both issue paths call CertificateIssuer with a two-year validity
 * starting at the current UTC time and the same key usage flags. Their enhanced key usage lists
 * differ only in the last OID. Each then saves a copy of the new certificate in a folder named
 * after the issuer's thumbprint before returning its raw bytes.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Properties;
using MELRERO.CA;
using MELRERO.Core;

namespace MELRERO.BusinessObjects.Security
{
    public static class CertificateAuthority
    {
        private const int AgentCertificateValidityPeriodInYears = 2;
        private const int ConsoleCertificateValidityPeriodInYears = 2;

        /// <summary>
        /// Created when the class is first used; if the directory cannot be created, the type
        /// initializer fails and every member of this class throws TypeInitializationException.
        /// </summary>
        private static readonly DirectoryInfo _issuedCertificatesDirectory = CreateIssuedCertificatesDirectory();

        /// <summary>
        /// Returns the first match from the LocalMachine store, or null when nothing matches.
        /// Expired or untrusted certificates are included because validOnly is false.
        /// </summary>
        public static X509Certificate2 FindByThumbprint(string thumbprint, StoreName storeName)
        {
            Argument.NotNull(thumbprint, "thumbprint");

            using (var store = new X509Store(storeName, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection hit = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint,
                    validOnly: false);

                if (hit.Count == 0)
                {
                    return null;
                }

                return hit[0];
            }
        }
        
        /// <summary>
        /// The issuing certificate comes from ConsoleCertificateManager.FindIssuingCertificate, and
        /// both it and the new certificate are disposed once the raw bytes have been returned.
        /// </summary>
        public static byte[] IssueAgentCertificate(byte[] requestData)
        {
            Argument.NotNullOrEmpty(requestData, "requestData");

            var enhancedKeyUsageOids = new OidCollection
            {                                                   
                new Oid("1.3.6.1.5.5.7.3.2"),
                new Oid("1.3.6.1.5.5.7.3.1"),
                new Oid("1.3.6.1.4.1.27623.10.3")
            };

            using (X509Certificate2 issuer = ConsoleCertificateManager.FindIssuingCertificate())
            using (X509Certificate2 issuedAgentCert = CertificateIssuer.IssueCertificate(
                    issuingCertificate: issuer,
                    requestData: requestData,
                    notBefore: DateTime.UtcNow,
                    validityPeriodInYears: AgentCertificateValidityPeriodInYears,
                    newCertUsage: X509KeyUsageFlags.KeyAgreement | 
                        X509KeyUsageFlags.KeyEncipherment |
                        X509KeyUsageFlags.DigitalSignature,
                    oid: enhancedKeyUsageOids)
                )
            {
                LogIssue(issuer, issuedAgentCert);
                return issuedAgentCert.RawData;
            }
        }
        
        public static byte[] IssueConsoleCertificate(byte[] requestData)
        {
            // Uses the current root certificate as issuer; when none is found, an
            // InvalidOperationException is thrown before the request is processed.
            using (var issuingCertificate = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Current))
            {
                if(issuingCertificate == null)
                    throw new InvalidOperationException(Resources.RootCertNotFound);

                return IssueConsoleCertificate(requestData, issuingCertificate);
            }
        }

        /// <summary>
        /// The caller keeps ownership of issuingCertificate, and this overload does not dispose it.
        /// </summary>
        public static byte[] IssueConsoleCertificate(byte[] requestData, X509Certificate2 issuingCertificate)
        {
            Argument.NotNull(issuingCertificate, "issuingCertificate");

            var enhancedKeyUsageOids = new OidCollection
            {                                                   
                new Oid("1.3.6.1.5.5.7.3.2"),
                new Oid("1.3.6.1.5.5.7.3.1"),
                new Oid("1.3.6.1.4.1.27623.10.2"),
            };

            using (X509Certificate2 issuedConsoleCert = CertificateIssuer.IssueCertificate(
                    issuingCertificate: issuingCertificate,
                    requestData: requestData,
                    notBefore: DateTime.UtcNow,
                    validityPeriodInYears: ConsoleCertificateValidityPeriodInYears,
                    newCertUsage: X509KeyUsageFlags.KeyAgreement | 
                        X509KeyUsageFlags.KeyEncipherment |
                        X509KeyUsageFlags.DigitalSignature,
                    oid: enhancedKeyUsageOids)
                )
            {
                LogIssue(issuingCertificate, issuedConsoleCert);
                return issuedConsoleCert.RawData;
            }
        }

        private static DirectoryInfo CreateIssuedCertificatesDirectory()
        {
            return Directory.CreateDirectory(Path.Combine(
                STEnvironment.CertificateAuthorityDirectory, "IssuedCertificates"));
        }

        /// <summary>
        /// Writes the certificate's DER bytes to a file named by its thumbprint with a .cer
        /// extension, inside a subfolder named after the issuer's thumbprint. CreateSubdirectory
        /// returns the folder if it already exists, and issuing the same certificate again
        /// overwrites the file.
        /// </summary>
        private static void LogIssue(X509Certificate2 issuingCertificate, X509Certificate2 certificate)
        {
            DirectoryInfo directory = _issuedCertificatesDirectory.CreateSubdirectory(issuingCertificate.Thumbprint);
            File.WriteAllBytes(Path.Combine(directory.FullName, Path.ChangeExtension(certificate.Thumbprint, "cer")),
                certificate.RawData);
        }
    }
}
