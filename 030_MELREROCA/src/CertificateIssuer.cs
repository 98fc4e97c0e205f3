using System;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Core.Win32;
using MELRERO.CA.Properties;
using Debug = System.Diagnostics.Debug;

namespace MELRERO.CA
{
    public static class CertificateIssuer
    {
        public const short KeyLength = 2048;
        public const int NotBeforePaddingDays = -1;

        private const string ServiceAccountName = "NT SERVICE\\BeldaVik";
        private const string SecurityDescriptorProperty = "Security Descr";
        private const string TakeOwnershipPrivilege = "SeTakeOwnershipPrivilege";
        private const CngPropertyOptions DaclSecurityInformation = (CngPropertyOptions)4;

        public static X509Certificate2 IssueCertificate(X509Certificate2 issuingCertificate, byte[] requestData, DateTime notBefore, int validityPeriodInYears,
                                                        X509KeyUsageFlags newCertUsage, OidCollection oid)
        {
            Argument.NotNull(issuingCertificate, "issuingCertificate");
            Argument.NotNull(requestData, "requestData");
            Argument.Positive(validityPeriodInYears, "validityPeriodInYears");

            var request = new CertificationRequestInfo(requestData);

            // The request signature is checked before any extensions, so an altered request is
            // rejected first.
            if (!request.IsSignatureValid())
            {
                throw new InvalidDataException(Resources.ErrorInvalidSignature);
            }

             // Both usage extensions are built as critical, and the request must carry matching
             // ones, or it is rejected.
             var enhancedKeyUsageExtension = new X509EnhancedKeyUsageExtension(oid, true);
            
            if (!request.HasExtension(enhancedKeyUsageExtension))
            {
                throw new InvalidDataException(Resources.ErrorInvalidEnhKeyUsage);
            }
            
            var keyUsageExtension = new X509KeyUsageExtension(newCertUsage, true);
            if (!request.HasExtension(keyUsageExtension))
            {
                throw new InvalidDataException(Resources.ErrorInvalidKeyUsage);
            }

            // A request that asks for CA basic constraints is rejected.
            if (request.RequestedExtensions != null)
            {
                foreach (X509Extension extension in request.RequestedExtensions)
                {
                    if (extension.Oid != null && extension.Oid.Value == "2.5.29.19" &&
                        new X509BasicConstraintsExtension(extension, extension.Critical).CertificateAuthority)
                    {
                        throw new InvalidDataException("The request asks for a CA certificate.");
                    }
                }
            }

            // A DateTime of Unspecified kind is treated as UTC by ToLocalTime.
            var notBeforeLocal = notBefore.ToLocalTime();
            // The end date is taken before the one-day back-dating, so the padding lengthens the
            // validity instead of shortening it. For example, a 2-year request runs from one day
            // before notBefore to two years after it.
            var notAfterLocal = notBeforeLocal.AddYears(validityPeriodInYears);
            notBeforeLocal = notBeforeLocal.AddDays(NotBeforePaddingDays);
            //make sure that new certificate validity period is not out of issuing certificate validity period
            if (notBeforeLocal < issuingCertificate.NotBefore)
            {
                notBeforeLocal = issuingCertificate.NotBefore;
            }

            if (notAfterLocal > issuingCertificate.NotAfter)
            {
                notAfterLocal = issuingCertificate.NotAfter;
            }

            // Each call draws a new random value, so serial numbers are not sequential.
            byte[] serialNumber = GenerateCertificateSerialNumber();
            // The extensions are copied from the request as given and signed with SHA-256.
            X509Certificate2 result = issuingCertificate.IssueCertificate(request.Subject, request.SubjectPublicKeyInfo, serialNumber, notBeforeLocal, notAfterLocal,
                                                    HashAlgorithmName.SHA256, request.RequestedExtensions);

            return result;
        }

        /// <summary>
        ///   Changes the permissions for readonly state access to the service account directly.
        /// </summary>
        /// <remarks>
        ///   A key created before the service account existed does not carry an access entry for that account, so this method adds an explicit
        ///   read access entry for the service account to the private key ACL.
        /// </remarks>
        /// <param name="certificate">A certificate with the private key which ACL should be altered to prevent access denied conditions.</param>
        public static void SetPrivateKeySecurity(X509Certificate2 certificate)
        {
            Argument.NotNull(certificate, "certificate");

            RSACryptoServiceProvider capiRsaProvider = SafeGetCapiPrivateKey(certificate);

            if (capiRsaProvider != null)
            {
                SetPrivateKeySecurity(capiRsaProvider.CspKeyContainerInfo);
            }
            else
            {
                // When the certificate has no RSA private key, rsa is null and the
                // InvalidOperationException below is thrown.
                using (var rsa = certificate.GetRSAPrivateKey())
                {
                    var rsaCng = rsa as RSACng;
                    if (rsaCng != null)
                    {
                        SetPrivateKeySecurity(rsaCng.Key);
                    }
                    else
                    {
                        throw new InvalidOperationException("Certificate " + certificate.Subject + " is not an RSA certificate");
                    }
                }
            }
        }

        /// <summary>
        ///   Takes ownership and sets full access for the user context of currently logged on user for a given certificate private key.
        /// </summary>
        /// <param name="certificate">This certificate's private key. It is expected that <paramref name="certificate" /> is a certificate with a private key.</param>
        public static void TakeKeyOwnershipAndSetFullAccess(X509Certificate2 certificate)
        {
            Argument.NotNull(certificate, "certificate");

            // currently providers like Microsoft Software Key Storage Provider do no allow ACL management by the principals in the user context
            // so the possible solutions are to use legacy cryptographic service provider, or alternatively use pertinent P/Invoke of
            // NCryptSetProperty but it does not backup inheritable ACL for some reason
            RSACryptoServiceProvider capiRsaProvider = SafeGetCapiPrivateKey(certificate);

            // Keys that are not in a legacy CSP are left unchanged, with no error.
            if (capiRsaProvider != null)
            {
                var csp = new CspParameters(capiRsaProvider.CspKeyContainerInfo.ProviderType, capiRsaProvider.CspKeyContainerInfo.ProviderName,
                                            capiRsaProvider.CspKeyContainerInfo.KeyContainerName);

                csp.Flags = CspProviderFlags.UseExistingKey;
                csp.KeyNumber = (int)capiRsaProvider.CspKeyContainerInfo.KeyNumber;
                // If true, this key is a machine store key, otherwise the key is a user store key.
                if (capiRsaProvider.CspKeyContainerInfo.MachineKeyStore)
                {
                    csp.Flags |= CspProviderFlags.UseMachineKeyStore;
                }
                // The owner is set on the security read from the container, so its existing access
                // rules are written back along with it.
                csp.CryptoKeySecurity = capiRsaProvider.CspKeyContainerInfo.CryptoKeySecurity;
                csp.CryptoKeySecurity.SetOwner(EnvironmentExtensions.GetUserSid());

                Privilege.ExecuteWithPrivilege(TakeOwnershipPrivilege, () =>
                {
                    // Opening a provider over the existing container with CryptoKeySecurity set
                    // writes that descriptor to the key, so the empty using body is intentional.
                    // The owner change is written under the take-ownership privilege, because the
                    // current user may not yet own the key.
                    using (var rsa = new RSACryptoServiceProvider(csp))
                    {
                    }
                });

                // The descriptor is read again after the owner change, so the full-access rule is
                // added to the updated security rather than to the copy taken before ownership
                // moved.
                csp.CryptoKeySecurity = capiRsaProvider.CspKeyContainerInfo.CryptoKeySecurity;
                csp.CryptoKeySecurity.AddAccessRule(new CryptoKeyAccessRule(EnvironmentExtensions.GetUserSid(), CryptoKeyRights.GenericAll, AccessControlType.Allow));

                // The second write needs no privilege, since the user now owns the key and can
                // change its DACL.
                using (var rsa = new RSACryptoServiceProvider(csp))
                {
                }
            }
        }

        /*
If the high-order bit of the first byte is set, a leading byte is inserted before the BER-encoded DER value ("00").
Conversely, if the high-order bit of the first byte and all leading bytes are not set, the leading bytes are removed.
 */
        private static byte[] GenerateCertificateSerialNumber()
        {
            byte[] serialNumber;

            // The loop retries new GUID bytes until the leading bytes pass one rule. A first byte
            // that is neither 00 nor FF is kept as it is. A value starting with 00 is kept only if
            // its first non-zero byte has the high bit set, so 00 8A is kept and 00 12 is retried.
            // A value starting with FF is kept only if its first non-FF byte has the high bit
            // clear, so FF 7F is kept and FF 80 is retried. All-00 or all-FF bytes never pass.
            while (true)
            {
                var guid = Guid.NewGuid();
                // Always 16 bytes.
                serialNumber = guid.ToByteArray();
                if (serialNumber[0] == 0)
                {
                    int firstNonZero = Array.FindIndex(serialNumber, t => t != 0);
                    if (firstNonZero != -1 && (serialNumber[firstNonZero] & 0x80) != 0)
                    {
                        break;
                    }
                }
                else
                {
                    if (serialNumber[0] != 0xFF)
                    {
                        break;
                    }

                    int firstNonFF = Array.FindIndex(serialNumber, t => t != 0xFF);
                    if (firstNonFF != -1 && (serialNumber[firstNonFF] & 0x80) != 0x80)
                    {
                        break;
                    }
                }
            }

            return serialNumber;
        }

        private static RSACryptoServiceProvider SafeGetCapiPrivateKey(X509Certificate2 certificate)
        {
            try
            {
                // Returns null when the certificate has no private key, and also when reading it
                // throws CryptographicException. Other exceptions, such as a failed cast,
                // propagate.
                return (RSACryptoServiceProvider)certificate.PrivateKey;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        private static void SetPrivateKeySecurity(CngKey key)
        {
            var sec = new CryptoKeySecurity();
            // DaclSecurityInformation limits both the read and the write to the DACL part of the
            // descriptor, so the owner and the audit entries are left as they are.
            sec.SetSecurityDescriptorBinaryForm(key.GetProperty(SecurityDescriptorProperty, DaclSecurityInformation).GetValue());
            sec.AddAccessRule(new CryptoKeyAccessRule(new System.Security.Principal.NTAccount(ServiceAccountName), CryptoKeyRights.GenericRead, AccessControlType.Allow));
            key.SetProperty(new CngProperty(SecurityDescriptorProperty, sec.GetSecurityDescriptorBinaryForm(), DaclSecurityInformation));
        }
        
        private static void SetPrivateKeySecurity(CspKeyContainerInfo containerInfo)
        {
            var csp = new CspParameters(containerInfo.ProviderType, containerInfo.ProviderName, containerInfo.KeyContainerName);

            csp.Flags = CspProviderFlags.UseExistingKey;
            csp.KeyNumber = (int)containerInfo.KeyNumber;
            // If true, this key is a machine store key, otherwise the key is a user store key.
            if (containerInfo.MachineKeyStore)
            {
                csp.Flags |= CspProviderFlags.UseMachineKeyStore;
            }
            csp.CryptoKeySecurity = containerInfo.CryptoKeySecurity;
            csp.CryptoKeySecurity.AddAccessRule(new CryptoKeyAccessRule(new System.Security.Principal.NTAccount(ServiceAccountName), CryptoKeyRights.GenericRead, AccessControlType.Allow));

            // The empty using body is intentional: opening the existing container with
            // CryptoKeySecurity set applies the added read rule.
            using (var rsa = new RSACryptoServiceProvider(csp))
            {
            }
        }
    }
}
