/*
 * Opens certificate stores kept under subkeys of one HKEY_LOCAL_MACHINE registry path, one subkey
 * per store name. Each public Open method passes its fixed store name and the caller's writable
 * flag to the shared private Open. That method creates the subkey if it is missing and builds an
 * X509Store from it. The caller owns the returned store and must dispose it. DeleteLea empties the
 * LEA store through such a store and then removes its registry subtree.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.Cryptography.X509Certificates;

using Microsoft.Win32;

using MELRERO.Core.Security.Cryptography;

namespace MELRERO.CA
{
    public static class ConsoleCertificateStores
    {
        [SuppressMessage("Microsoft.Design", "CA1062:ExternalMethodsMustValidateParameters", Justification = "Model inadequacy")]
        [SuppressMessage("Microsoft.Design", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)", Justification = "Hardcoded string w/o arguments")]
        public static void DeleteLea()
        {
            // Remove all of the LEA certificates.
            using (X509Store leaStore = OpenLea(writable: true))
            {
                // The certificates are removed through the store before the registry key is
                // deleted. Opening with writable: true also creates the subkey if it is missing,
                // so the subtree exists when DeleteSubKeyTree runs next.
                leaStore.RemoveRange(leaStore.Certificates);
            }

            // Delete the key as well.
            Registry.LocalMachine.DeleteSubKeyTree(Path.Combine(CertificatesKeyPath, LeaStoreName));
        }

        public static X509Store OpenDeprecated(bool writable)
        {
            return Open(DeprecatedStoreName, writable);
        }

        public static X509Store OpenLea(bool writable)
        {
            return Open(LeaStoreName, writable);
        }

        public static X509Store OpenSubAuthorityEnrollmentRequests(bool writable)
        {
            return Open(SubAuthorityEnrollmentRequestsName, writable);
        }

        public static X509Store OpenTrustedConsoles(bool writable)
        {
            return Open(TrustedConsolesStore, writable);
        }

        public static X509Store OpenTrustedUsers(bool writable)
        {
            return Open(TrustedUsersName, writable);
        }

        /// <summary>
        /// CreateSubKey opens the key if it exists and creates it otherwise. Opening a store whose
        /// key is absent therefore leaves an empty key behind, even for a read-only open. The
        /// RegistryKey is disposed as soon as FromRegistryKey returns.
        /// </summary>
        private static X509Store Open(string storeName, bool writable)
        {
            using (RegistryKey certificatesKey = Registry.LocalMachine.CreateSubKey(Path.Combine(CertificatesKeyPath, storeName)))
            {
                return X509StoreExtensions.FromRegistryKey(certificatesKey, writable);
            }
        }

        private const string CertificatesKeyPath = @"SOFTWARE\Quamenia\Security Controls\Console\Certificates";
        private const string DeprecatedStoreName = "Deprecated";
        private const string LeaStoreName = "Lea";
        private const string SubAuthorityEnrollmentRequestsName = "SubAuthority Enrollment Requests";
        private const string TrustedConsolesStore = "Trusted Consoles";
        private const string TrustedUsersName = "Trusted Users";
    }
}
