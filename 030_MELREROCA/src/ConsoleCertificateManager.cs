using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;

namespace MELRERO.CA
{
    /// <summary>
    /// Exposes operations of the PKI related to certificate management. It's completely stateless, but some operations
    /// are really expensive and might require wrapping in a using block.
    /// </summary>
    public sealed class ConsoleCertificateManager : IDisposable
    {
        private static readonly Oid _deprecatedHashAlgorithm = new Oid(Constants.RsaSha1);

        /// <summary>
        /// 733 days is the longest allowed console certificate lifetime. Longer ones are flagged
        /// InvalidValidPeriod.
        /// </summary>
        private static readonly TimeSpan _maximumConsoleCertificateValidPeriod = TimeSpan.FromDays(733);
        /// <summary>
        /// 3655 days is the longest allowed root lifetime.
        /// </summary>
        private static readonly TimeSpan _maximumRootCertificateValidPeriod = TimeSpan.FromDays(3655);
        /// <summary>
        /// 365 / 2D is 182.5 days. Using a double avoids integer division down to 182.
        /// </summary>
        private static readonly TimeSpan _rootExpirationWindow = TimeSpan.FromDays(365 / 2D);

        private ConsoleCertificateManager.CertificateCacheEntry _consoleCertificate;

        private ConsoleCertificateManager.CertificateCacheEntry _issuingCertificate;

        private ConsoleCertificateManager.CertificateCacheEntry _pendingRootCertificate;

        private ConsoleCertificateManager.CertificateCacheEntry _rootCertificate;

        /// <summary>
        /// This is both the size of new keys and the threshold below which existing keys are
        /// flagged.
        /// </summary>
        private const int CertificateMinimumKeyLength = 2048;
        
        /// <summary>
        /// Gets the time span in which we should attempt to re-certify the Console certificate.
        /// </summary>
        public static readonly TimeSpan RecertificationWindow = TimeSpan.FromDays(180);

        /// <summary>
        /// Processes a PEM formatted issuance of the Console certificate, verifies it, and then installs it into the
        /// local machine's Personal store.
        /// </summary>
        /// <param name="certBuffer">The PEM formatted byte buffer containing the certificate.</param>
        public static void AcceptConsoleCertificateResponse(byte[] certBuffer)
        {
            Argument.NotNullOrEmpty(certBuffer, "certBuffer");
            using (ConsoleCertificateManager manager = new ConsoleCertificateManager())
            {
                manager.AcceptConsoleCertificateResponseInternal(certBuffer);
            }
        }

        /// <summary>
        /// Takes the certificate and installs it into the enrollment requests store.
        /// </summary>
        /// <param name="certificate">The X509Certificate2 to install.</param>
        public static void AcceptSelectedSubAuthorityCertificate(X509Certificate2 certificate)
        {
            Argument.NotNull(certificate, "certificate");
            using (X509Store store = ConsoleCertificateStores.OpenSubAuthorityEnrollmentRequests(true))
            {
                store.Add(certificate);
            }
        }

        /// <summary>
        /// Processes a PEM formatted issuance of a SubAuthority certificate, verifies it, and then installs it into the
        /// enrollment requests store.
        /// </summary>
        /// <param name="certBuffer">The PEM formatted byte buffer containing the SubAuthority certificate.</param>
        public static void AcceptSubAuthorityCertificateResponse(byte[] certBuffer)
        {
            Argument.NotNullOrEmpty(certBuffer, "certBuffer");
            using (X509Store store = ConsoleCertificateStores.OpenSubAuthorityEnrollmentRequests(true))
            {
                CertificateRequestor.InstallResponse(store, certBuffer, store);
            }
        }

        /// <summary>
        /// Scans the certificate store looking for a valid Console certificate, optionally requiring that its chain
        /// contains a certificate with a given thumbprint.
        /// </summary>
        /// <returns>True if a certificate exists, otherwise False.</returns>
        public static bool ConsoleCertificateInstalled(string issuingThumbprint)
        {
            using (ConsoleCertificateManager consoleCertificateManager = new ConsoleCertificateManager())
            {
                X509Certificate2 consoleCertificate = consoleCertificateManager.FindConsoleCertificateInternal(true);
                if (consoleCertificate == null)
                {
                    return false;
                }
                // A null thumbprint means any valid console certificate is enough.
                if (issuingThumbprint == null)
                {
                    return true;
                }
                // The chain is searched element by element, so a match on the console certificate
                // itself, an intermediate or the root all count.
                var chain = consoleCertificate.GetCertificateChain(true);
                foreach (var certificate in chain)
                {
                    if (!string.Equals(certificate.Thumbprint, issuingThumbprint, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Generates a new certificate request to reissue the current Console certificate, using the existing
        /// keys unless <paramref name="useExistingKeys"/> is set to False.
        /// </summary>
        /// <param name="consoleId">The ID of the console to generate the certificate request for.</param>
        /// <param name="dnsNames">The alternative DNS names to add to the certificate request.</param>
        /// <param name="ipAddresses">The local IP addresses of the console.</param>
        /// <param name="useExistingKeys">If set to false we'll create a new private key.</param>
        /// <returns>A byte array containing the certificate request.</returns>
        public static byte[] CreateConsoleCertificateReissueRequest(string consoleId, IReadOnlyCollection<string> dnsNames,
            IReadOnlyCollection<IPAddress> ipAddresses, bool useExistingKeys)
        {
            Argument.NotNullOrEmpty(consoleId, "consoleId");
            Argument.NotNull(dnsNames, "dnsNames");
            Argument.NotNull(ipAddresses, "ipAddresses");

            using (ConsoleCertificateManager manager = new ConsoleCertificateManager())
            {
                // An invalid certificate is accepted here, so an expired identity can still be
                // reissued.
                X509Certificate2 certificate = manager.FindConsoleCertificateInternal(false);
                if (certificate == null)
                {
                    throw new InvalidOperationException(Properties.Resources.NoValidConsoleCertificate);
                }

                // A reissue needs the private key, either to sign with the existing key or to
                // prove the current identity.
                if (!certificate.HasPrivateKey)
                {
                    throw new InvalidOperationException(Properties.Resources.IdentityCertMissingPrivateKey);
                }
                X509ExtensionCollection extensions = CreateX509Extensions(dnsNames, ipAddresses);

                if (useExistingKeys)
                {
                    // Reissuing with the existing keys keeps the current subject and key and only
                    // refreshes the extensions.
                    using (RSA privateKey = certificate.GetRSAPrivateKey())
                    {
                        return CertificateRequestor.GenerateRequest(certificate.SubjectName.Name, privateKey,
                            HashAlgorithmName.SHA256, extensions, "Request", StoreLocation.LocalMachine);
                    }
                }

                string consoleKeyName = MakeKeyContainerName(consoleId);
                // A new key is created under a fresh container name. If the request fails, the key
                // is deleted so no orphan container is left behind.
                using (RSACng key = Cng.CreateRsaKey(CertificateMinimumKeyLength, consoleKeyName, true))
                {
                    try
                    {
                        return CertificateRequestor.GenerateRequest(certificate.SubjectName.Name, key,
                            HashAlgorithmName.SHA256, extensions, "Request", StoreLocation.LocalMachine);
                    }
                    catch (Exception)
                    {
                        // Clean up the failed key
                        key.Key.Delete();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Generates a console certificate request.
        /// </summary>
        /// <param name="consoleId">The ID of the console to generate the certificate request for.</param>
        /// <returns>A byte array containing the certificate request.</returns>
        public static byte[] CreateConsoleCertificateRequest(string consoleId)
        {
            Argument.NotNullOrEmpty(consoleId, "consoleId");

            string consoleKeyName = MakeKeyContainerName(consoleId);
            // The key is created with the minimum key length. A failed request deletes it before
            // the error is passed on.
            using (RSACng key = Cng.CreateRsaKey(CertificateMinimumKeyLength, consoleKeyName, true))
            {
                try
                {
                    // The subject is built with the invariant culture so the name does not depend
                    // on machine locale.
                    string consoleIdQualifiedName = string.Format(CultureInfo.InvariantCulture, "CN={0}, OU=MELRERO Console", consoleId);
                    return CertificateRequestor.GenerateRequest(consoleIdQualifiedName, key,
                        HashAlgorithmName.SHA256, CreateX509Extensions(Enumerable.Empty<string>(), Enumerable.Empty<IPAddress>()),
                        "Request", StoreLocation.LocalMachine);
                }
                catch (Exception)
                {
                    // Clean up the failed key
                    key.Key.Delete();
                    throw;
                }
            }
        }

        /// <summary>
        /// Creates a new root certificate.
        /// </summary>
        /// <returns>The new root certificate.</returns>
        /// <exception cref="System.InvalidOperationException">
        /// Throws if a root certificate already exists in either the local machine's trusted root or certificate
        /// authority store.
        /// </exception>
        public static X509Certificate2 CreateRootCertificate(RootCertificateSelection selection)
        {
            using (ConsoleCertificateManager manager = new ConsoleCertificateManager())
            {
                if (manager.RootCertificateInstalledInternal(selection))
                {
                    throw new InvalidOperationException(Properties.Resources.ErrorRootInstalled);
                }
                // A new current root is refused while a pending root exists, so the two never
                // compete.
                if (selection == RootCertificateSelection.Current && manager.RootCertificateInstalledInternal(RootCertificateSelection.Pending))
                {
                    throw new InvalidOperationException(Properties.Resources.PendingRootCertExists);
                }
                // A pending root is created against the current root, which is passed on as the
                // previous certificate. A current root is created with no predecessor.
                X509Certificate2 consoleCertificate = selection == RootCertificateSelection.Pending
                    ? manager.FindRootCertificateInternal(RootCertificateSelection.Current, true)
                    : null;

                return CertificateAuthority.CreateRootCertificate(consoleCertificate);
            }
        }

        /// <summary>
        /// Creates a certificate request for the SubAuthority.
        /// </summary>
        /// <returns>
        /// A byte array containing the SubAuthority certificate request.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// No root machine certificate could be found.
        /// </exception>
        public static byte[] CreateSubAuthorityCertificateRequest()
        {
            using (X509Store store = ConsoleCertificateStores.OpenSubAuthorityEnrollmentRequests(true))
            {
                return CertificateAuthority.CreateSubAuthorityCertificateRequest(store);
            }
        }

        /// <summary>
        /// Deletes a pending SubAuthority certificate.
        /// </summary>
        /// <param name="thumbprint">The certificate thumbprint.</param>
        public static void DestroyPendingSubAuthorityCertificate(string thumbprint)
        {
            using (X509Store store = ConsoleCertificateStores.OpenSubAuthorityEnrollmentRequests(true))
            {
                // Matching is by thumbprint without a validity filter, so invalid certificates are
                // also removed. Key containers are removed before the certificate itself.
                foreach (X509Certificate2 certificate in store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false))
                {
                    if (certificate.HasPrivateKey)
                    {
                        CertificateAuthority.SafeDeleteKeyContainer(certificate);
                    }
                    store.Remove(certificate);
                }
            }
        }
        
        /// <summary>
        /// Deletes the root certificate.
        /// </summary>
        public static void DestroyRootCertificate(string thumbprint)
        {
            // Thumbprints are compared ignoring case. An unknown thumbprint does nothing.
            X509Certificate2 rootCertificate = CertificateAuthority.FindCandidateRootCertificates().FirstOrDefault(c => string.Equals(c.Thumbprint, thumbprint, StringComparison.OrdinalIgnoreCase));
            if (rootCertificate != null)
            {
                CertificateAuthority.DestroyRootCertificate(rootCertificate);
            }
        }

        /// <summary>
        /// Determines the state of the authority certificate.
        /// </summary>
        /// <returns>A RootCertificateStatus describing the state of the certificate.</returns>
        /// <exception cref="System.InvalidOperationException">
        /// No console certificate could be found.
        /// </exception>
        public static RootCertificateStatus DetermineAuthorityCertificateState()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                // When the console is not issued locally, only the time left on the chain's root
                // is reported; local root checks do not apply.
                if (!certificateManagerInstance.IsConsoleIssuedLocallyInternal())
                {
                    return new RootCertificateStatus(certificateManagerInstance.FindChainRootExpiration(),
                        RootCertificateStates.NotLocal);
                }
                X509Certificate2 rootCertificate = certificateManagerInstance.FindRootCertificateInternal(RootCertificateSelection.Current, true);
                if (rootCertificate == null)
                {
                    return new RootCertificateStatus(TimeSpan.Zero, RootCertificateStates.NotFound);
                }

                // Local time is used for the comparison, matching the local times of NotAfter and
                // NotBefore.
                DateTime currentTime = DateTime.Now;
                // This is negative once the root has expired.
                TimeSpan notValidAfter = rootCertificate.NotAfter - currentTime;
                RootCertificateStates states = certificateManagerInstance.IsRootASubAuthorityInternal() ? RootCertificateStates.SubAuthority : RootCertificateStates.None;
                if (rootCertificate.NotAfter < currentTime)
                {
                    states |= RootCertificateStates.Expired;
                }
                else if (currentTime + _rootExpirationWindow > rootCertificate.NotAfter)
                {
                    states |= RootCertificateStates.ExpirationImminent;
                }
                if (rootCertificate.NotAfter - rootCertificate.NotBefore > _maximumRootCertificateValidPeriod)
                {
                    states |= RootCertificateStates.InvalidValidPeriod;
                }
                // The signature OID comparison ignores case here.
                if (string.Equals(rootCertificate.SignatureAlgorithm.Value, _deprecatedHashAlgorithm.Value, StringComparison.OrdinalIgnoreCase))
                {
                    states |= RootCertificateStates.InvalidHashAlgorithm;
                }
                if (rootCertificate.PublicKey.Key.KeySize < CertificateMinimumKeyLength)
                {
                    states |= RootCertificateStates.InvalidKeyLength;
                }
                // A pending root adds ReissuePending to any other state the current root has.
                if (certificateManagerInstance.RootCertificateInstalledInternal(RootCertificateSelection.Pending))
                {
                    states |= RootCertificateStates.ReissuePending;
                }
                return new RootCertificateStatus(notValidAfter, states);
            }
        }

        /// <summary>
        /// Determines the state of the console certificate.
        /// </summary>
        /// <returns>A ConsoleCertificateStatus describing the state of the certificate.</returns>
        public static ConsoleCertificateStatus DetermineConsoleCertificateState()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                X509Certificate2 certificate = certificateManagerInstance.FindConsoleCertificateInternal(false);
                if (certificate == null)
                {
                    Trace.Out().Information("No identity found.");
                    return new ConsoleCertificateStatus(TimeSpan.Zero, ConsoleCertificateStates.NotFound);
                }
                if (!certificate.HasPrivateKey)
                {
                    Trace.Out().Information("Identity does not have a private key.");
                    return new ConsoleCertificateStatus(TimeSpan.Zero, ConsoleCertificateStates.NotFound);
                }
                // A certificate without the subject alternative name extension is reported as not
                // found rather than as missing a name.
                X509Extension subjectAlternativeNameExtension = certificate.Extensions[Constants.SubjectAlternativeName2Oid];
                if (subjectAlternativeNameExtension == null)
                {
                    Trace.Out().Information("Identity does not have SubjectAlternativeName2 extension.");
                    return new ConsoleCertificateStatus(TimeSpan.Zero, ConsoleCertificateStates.NotFound);
                }
                
                ConsoleCertificateStates states = ConsoleCertificateStates.None;
                
                if (!IsConsoleIssuedLocally())
                {
                    states |= ConsoleCertificateStates.NotIssuedLocally;
                }

                // At least one of the FQDN, Machine name or NetBIOS name is in the DNS names.
                var subjectAlternativeNameExtensions = new X509SubjectAlternativeNameExtension(subjectAlternativeNameExtension, subjectAlternativeNameExtension.Critical);
                // Any one of the FQDN, DNS host name or NetBIOS name is enough, compared ignoring
                // case.
                if (!subjectAlternativeNameExtensions.DnsNames.Any(name =>
                    string.Equals(EnvironmentExtensions.GetComputerName(ComputerNameFormat.ComputerNameDnsFullyQualified), name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(EnvironmentExtensions.GetComputerName(ComputerNameFormat.ComputerNameDnsHostname), name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(EnvironmentExtensions.GetComputerName(ComputerNameFormat.ComputerNameNetBios), name, StringComparison.OrdinalIgnoreCase)))
                {
                    Trace.Out().Information("SubjectAlternativeNames does not contain either the current FQDN, DNS HostName or NetBIOS name.");
                    states |= ConsoleCertificateStates.MissingConsoleName;
                }
                // The signature OID comparison here is ordinal.
                if (string.Equals(certificate.SignatureAlgorithm.Value, _deprecatedHashAlgorithm.Value, StringComparison.Ordinal))
                {
                    states |= ConsoleCertificateStates.InvalidHashAlgorithm;
                }
                if (certificate.PublicKey.Key.KeySize < CertificateMinimumKeyLength)
                {
                    states |= ConsoleCertificateStates.InvalidKeyLength;
                }
                DateTime expirationTest = DateTime.Now;
                if (certificate.NotAfter < expirationTest)
                {
                    states |= ConsoleCertificateStates.Expired;
                }
                else if (certificate.NotAfter < expirationTest + RecertificationWindow)
                {
                    states |= ConsoleCertificateStates.ExpirationImminent;
                }
                if (certificate.NotAfter - certificate.NotBefore > _maximumConsoleCertificateValidPeriod)
                {
                    states |= ConsoleCertificateStates.InvalidValidPeriod;
                }
                // The remaining time is measured from the same instant used in the expiry checks
                // and is negative once expired.
                return new ConsoleCertificateStatus(certificate.NotAfter - expirationTest, states);
            }
        }

        /// <summary>
        /// Determines if we should destroy an existing pending root certificate as part of root certificate reissue.
        /// </summary>
        /// <param name="currentAuthorityCertificate">The current root certificate.</param>
        /// <param name="pendingAuthorityCertificate">The pending root certificate.</param>
        public static void FinalizeAuthorityCertificateUpdate(X509Certificate2 currentAuthorityCertificate, X509Certificate2 pendingAuthorityCertificate)
        {
            Argument.NotNull(currentAuthorityCertificate, "currentAuthorityCertificate");
            Argument.NotNull(pendingAuthorityCertificate, "pendingAuthorityCertificate");

            // A self-signed pending root was never placed in the enrollment store, so only a
            // signed SubAuthority entry is removed from it.
            if (!pendingAuthorityCertificate.IsSelfSigned())
            {
                using (X509Store store = ConsoleCertificateStores.OpenSubAuthorityEnrollmentRequests(true))
                {
                    store.Remove(pendingAuthorityCertificate);
                }
            }
            Trace.Out().Information("Successfully removed the old root certificate identified by thumbprint:'{0}'.", currentAuthorityCertificate.Thumbprint);
            Trace.Out().Information("Root commit operation successfully completed. New root certificate thumbprint: '{0}'.", pendingAuthorityCertificate.Thumbprint);

            // The old root is destroyed after the pending one is removed from the enrollment
            // store.
            CertificateAuthority.DestroyRootCertificate(currentAuthorityCertificate);
        }

        /// <summary>
        /// Looks up an X509Extension, and then constructs a X509SubjectAlternativeNameExtension from it.
        /// </summary>
        /// <param name="certificate">Certificate to search for the subject alternative names.</param>
        /// <returns>
        /// The X509SubjectAlternativeNameExtension containing the SubjectAlternativeNameNames found for the
        /// current console certificate
        /// </returns>
        public static X509SubjectAlternativeNameExtension FindCertificateSubjectAlternativeNames(X509Certificate2 certificate)
        {
            Argument.NotNull(certificate, "certificate");
            return certificate.Extensions.Cast<X509Extension>().Where(@extension => @extension.Oid.Value == Constants.SubjectAlternativeName2Oid)
                .Select(@extension => new X509SubjectAlternativeNameExtension(@extension, @extension.Critical))
                .FirstOrDefault();
        }

        /// <summary>
        /// Gets the root certificate in effect for the current Console.
        /// </summary>
        /// <returns>
        /// The current root certificate in effect for the current Console.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// Cannot find the current location certificate.
        /// </exception>
        public static X509Certificate2 FindChainRoot()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                if (certificateManagerInstance.FindConsoleCertificateInternal(true) == null)
                {
                    throw new InvalidOperationException(Properties.Resources.NoValidConsoleCertificate);
                }
                // The last chain element is the top of the chain. The copy is returned because the
                // cached one is disposed with the manager.
                return DuplicateCertificate(certificateManagerInstance._consoleCertificate.Chain.ChainElements[certificateManagerInstance._consoleCertificate.Chain.ChainElements.Count - 1].Certificate);
            }
        }

        /// <summary>
        /// Locates an active local machine Console Certificate.
        /// Warning: Certificates returned by this method need to be disposed when they are no longer used, otherwise they will
        /// leak resources. 
        /// </summary>
        /// <returns>An X509 certificate describing the current console.</returns>
        /// <exception cref="System.InvalidOperationException">
        /// There were either zero or more than one certificate matching the criteria, i.e. valid, has an archive private key, and has a EKU of the console
        /// </exception>
        public static X509Certificate2 FindConsoleCertificate()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                return DuplicateCertificate(certificateManagerInstance.FindConsoleCertificateInternal(true));
            }
        }

        /// <summary>
        /// Attempts to locate the console certificate for a given console.
        /// Warning: Certificates returned by this method need to be disposed when they are no longer used, otherwise they will
        /// leak resources. 
        /// </summary>
        /// <param name="validCertificatesOnly">
        /// If true, we will throw an exception if there is a console certificate object, but it is invalid.
        /// If false, we will also return invalid certificates.
        /// </param>
        /// <returns>An X509 certificate for the consoles certificate.</returns>
        /// <exception cref="System.InvalidOperationException">
        /// There was more than one console certificate identified.
        /// </exception>
        public static X509Certificate2 FindConsoleCertificate(bool validCertificatesOnly)
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                return DuplicateCertificate(certificateManagerInstance.FindConsoleCertificateInternal(validCertificatesOnly));
            }
        }

        /// <summary>
        /// Locates an active local machine Console Certificate based on a SubjectKeyIdentifier.
        /// </summary>
        /// <param name="subjectKeyIdentifier">Thumbprint of the certificate for the console.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">
        /// There were either zero or more than one certificate matching the criteria, i.e. valid, has an archive private key, has a EKU of the console,
        /// and has the SubjectKeyIdentifier set the given input value.
        /// </exception>
        public static X509Certificate2 FindConsoleCertificateBySubjectKeyIdentifier(string subjectKeyIdentifier)
        {
            Argument.NotNullOrEmpty(subjectKeyIdentifier, "subjectKeyIdentifier");

            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                X509Certificate2 res = null;
                try
                {
                    // A null result falls through to the deprecated store lookup below.
                    X509Certificate2 foundByExtension = certificateManagerInstance.FindConsoleCertificateInternal(true);
                    string keyIdentifier = foundByExtension?.GetSubjectKeyIdentifier();
                    if (keyIdentifier != null && string.Equals(keyIdentifier, subjectKeyIdentifier, StringComparison.OrdinalIgnoreCase))
                    {
                        // A copy is returned so the caller owns it beyond this manager's disposal.
                        res = new X509Certificate2(foundByExtension);
                    }
                }
                catch (Exception)
                {
                    res?.Dispose();
                    throw;
                }

                if (res != null)
                {
                    return res; // best case scenario
                }
                // Don't have it yet, try migration
                return FindDeprecatedConsoleCertificate(X509FindType.FindBySubjectKeyIdentifier, subjectKeyIdentifier);
            }
        }

        /// <summary>
        /// Locates an active local machine Console Certificate based on a Thumbprint.
        /// </summary>
        /// <param name="thumbprint">Thumbprint of the certificate for the console.</param>
        /// <returns>
        /// An X509Certificate2 representing the console having the specified thumbprint
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// There were either zero or more than one certificate matching the criteria, i.e. valid, has an archive private key, has a EKU of the console,
        /// and has the Thumbprint set the given input value
        /// </exception>
        public static X509Certificate2 FindConsoleCertificateByThumbprint(string thumbprint)
        {
            Argument.NotNullOrEmpty(thumbprint, "thumbprint");

            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                X509Certificate2 res = null;
                try
                {
                    X509Certificate2 foundByExtension = certificateManagerInstance.FindConsoleCertificateInternal(true);
                    if (foundByExtension != null && string.Equals(foundByExtension.Thumbprint, thumbprint, StringComparison.OrdinalIgnoreCase))
                    {
                        res = new X509Certificate2(foundByExtension);
                    }
                }
                catch (Exception)
                {
                    res?.Dispose();
                    throw;
                }

                if (res != null)
                {
                    return res; // best case scenario
                }
                // Don't have it yet, try migration
                return FindDeprecatedConsoleCertificate(X509FindType.FindByThumbprint, thumbprint);
            }
        }

        /// <summary>
        /// Gets the console certificate
        /// </summary>
        /// <returns>
        /// The hash of the current console certificate.
        /// </returns>
        public static byte[] FindConsoleCertificateHash()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                X509Certificate2 findConsoleCertificate = certificateManagerInstance.FindConsoleCertificateInternal(true);
                if (findConsoleCertificate != null)
                {
                    return findConsoleCertificate.GetCertHash();
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the serial number of the certificate for this console.
        /// </summary>
        /// <returns>
        /// The serial number of the certificate for this console.
        /// </returns>
        public static string FindConsoleCertificateSerialNumber()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                var certificate = certificateManagerInstance.FindConsoleCertificateInternal(true);
                return certificate == null ? null : certificate.SerialNumber;
            }
        }

        /// <summary>
        /// Gets the subject alternative names of the console certificate
        /// </summary>
        /// <returns>
        /// The console certificate subject alternative names.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown when there is not a local machine certificate that identifies us as a console
        /// </exception>
        public static X509SubjectAlternativeNameExtension FindConsoleCertificateSubjectAlternativeNames()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                X509Certificate2 consoleIdentityCertificate = certificateManagerInstance.FindConsoleCertificateInternal(false);
                if (consoleIdentityCertificate == null)
                {
                    throw new InvalidOperationException(Properties.Resources.NoValidConsoleCertificate);
                }
                return FindCertificateSubjectAlternativeNames(consoleIdentityCertificate);
            }
        }

        /// <summary>
        /// Gets the subject key identifier of the console certificate
        /// </summary>
        /// <returns>
        /// The console certificate subject key identifier.
        /// </returns>
        public static string FindConsoleCertificateSubjectKeyIdentifier()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                var certificate = certificateManagerInstance.FindConsoleCertificateInternal(true);
                return certificate == null ? null : certificate.GetSubjectKeyIdentifier();
            }
        }

        /// <summary>
        /// Gets the subject name of the console certificate
        /// </summary>
        /// <returns>
        /// The console certificate subject name.
        /// </returns>
        public static X500DistinguishedName FindConsoleCertificateSubjectName()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                var certificate = certificateManagerInstance.FindConsoleCertificateInternal(true);
                return certificate == null ? null : certificate.SubjectName;
            }
        }

        /// <summary>
        /// Gets the issuing certificate for our console.
        /// </summary>
        /// <returns>
        /// The issuing certificate for our console. This could be our root certificate, our SubAuthority, or a console we created. 
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// Cannot establish root of chain of trust.
        /// </exception>
        public static X509Certificate2 FindIssuingCertificate()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                return DuplicateCertificate(certificateManagerInstance.FindIssuingCertificateInternal(true, false));
            }
        }

        /// <summary>
        /// Gets the root certificate of the pending signed SubAuthority certificate.
        /// </summary>
        /// <returns>
        /// The root certificate of the pending signed SubAuthority certificate.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown when there is not a existing SubAuthority request OR we have no current valid root certificate.
        /// </exception>
        public static X509Certificate2 FindPendingSubAuthorityRequest()
        {
            return DuplicateCertificate(FindRootByPendingSubAuthority(true));
        }

        /// <summary>
        /// Gets the root certificate of this console.
        /// </summary>
        /// <returns>The root certificate of this console.</returns>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown when could not open local machine certificate store, or there's no console certificate found.
        /// </exception>
        public static X509Certificate2 FindRootCertificate(RootCertificateSelection selection)
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                return DuplicateCertificate(certificateManagerInstance.FindRootCertificateInternal(selection, true));
            }
        }

        /// <summary>
        /// Checks if the console certificate was issued by a certificate whose private key is held on this machine.
        /// </summary>
        /// <returns>
        /// True or False indicating whether the console certificate was issued locally.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// No console certificate found in local machine store.
        /// </exception>
        public static bool IsConsoleIssuedLocally()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                return certificateManagerInstance.IsConsoleIssuedLocallyInternal();
            }
        }

        /// <summary>
        /// Checks if the root certificate of this console represents a SubAuthority.
        /// </summary>
        /// <returns>
        /// True or False indicating whether or not the root represents a SubAuthority.
        /// </returns>
        public static bool IsRootASubAuthority()
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                return certificateManagerInstance.IsRootASubAuthorityInternal();
            }
        }

        /// <summary>
        /// Checks if a current or pending root certificate can be found.
        /// </summary>
        /// <param name="selection">Specifies whether to look for a current, pending root certificate.</param>
        public static bool RootCertificateInstalled(RootCertificateSelection selection)
        {
            using (ConsoleCertificateManager certificateManagerInstance = new ConsoleCertificateManager())
            {
                return certificateManagerInstance.RootCertificateInstalledInternal(selection);
            }
        }

        /// <summary>
        /// Releases resources used by the ConsoleCertificateManager instance.
        /// </summary>
        public void Dispose()
        {
            if (_consoleCertificate != null)
            {
                _consoleCertificate.Dispose();
            }
            if (_issuingCertificate != null)
            {
                _issuingCertificate.Dispose();
            }
            if (_rootCertificate != null)
            {
                _rootCertificate.Dispose();
            }
            if (_pendingRootCertificate != null)
            {
                _pendingRootCertificate.Dispose();
            }
        }

        /// <summary>
        /// Finds the issuing certificate, either the console certificate itself, or the root certificate under which
        /// a managed console certificate was issued. This method can be used when getting back an exception is not
        /// desirable, i.e. when we don't care about throwing.
        /// </summary>
        /// <param name="validOnly">
        /// If true, we will throw an exception if there is a root object, but it is invalid.
        /// If false, we will also return invalid certificates.
        /// </param>
        /// <param name="dontThrowErrors">If true, will not throw exceptions.</param>
        /// <returns>
        /// An X509Certificate2 which the certificate issuing this console's certificate.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown when could not open local machine certificate store, or there's no console certificate found.
        /// </exception>
        internal static X509Certificate2 FindIssuingCertificate(bool validOnly, bool dontThrowErrors)
        {
            using (ConsoleCertificateManager consoleCertificateManager = new ConsoleCertificateManager())
            {
                return DuplicateCertificate(consoleCertificateManager.FindIssuingCertificateInternal(validOnly, dontThrowErrors));
            }
        }

        private void AcceptConsoleCertificateResponseInternal(byte[] certBuffer)
        {
            // The old console certificate must be moved out before installing.
            // FindConsoleCertificateInternal throws when My holds more than one console
            // certificate.
            RemoveConsoleCertificate();
            CertificateRequestor.InstallResponse(StoreName.My, StoreLocation.LocalMachine, certBuffer, "Request", StoreLocation.LocalMachine);
            // The cache is cleared so that the lookup below sees the newly installed certificate
            // instead of the old one.
            Invalidate();
            X509Certificate2 certificate = FindConsoleCertificateInternal(true);
            
            // Key ownership and access are set before the certificate is copied anywhere else, so
            // every copy refers to a key with the same security.
            CertificateIssuer.TakeKeyOwnershipAndSetFullAccess(certificate);
            CertificateIssuer.SetPrivateKeySecurity(certificate);
            // Only a certificate that can sign others, has basic constraints and holds its private
            // key is also placed in the CertificateAuthority store, so it can act as the issuer.
            if (!IsAnIssuer(certificate))
            {
                return;
            }
            using (X509Store store = new X509Store(StoreName.CertificateAuthority, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
            }
        }

        private static X509ExtensionCollection CreateX509Extensions(IEnumerable<string> dnsNames, IEnumerable<IPAddress> ipaddresses)
        {
            // The console usage OID here is the same one the lookups require in the enhanced key
            // usage, so a certificate issued from this request is found as the console
            // certificate.
            OidCollection keyUsages = new OidCollection
            {
                new Oid(Constants.KeyUsages.ClientAuthentication),
                new Oid(Constants.KeyUsages.ServerAuthentication),
                new Oid("1.3.6.1.4.1.27623.10.2")
            };
            // The caller's names are merged with this machine's FQDN, host name and NetBIOS name,
            // ignoring case. For example, "HOST" and "host" end up as one entry, and a caller list
            // that already holds the FQDN adds nothing.
            HashSet<string> set = new HashSet<string>(dnsNames, StringComparer.OrdinalIgnoreCase)
            {
                EnvironmentExtensions.GetComputerName(ComputerNameFormat.ComputerNameDnsFullyQualified),
                EnvironmentExtensions.GetComputerName(ComputerNameFormat.ComputerNameDnsHostname),
                EnvironmentExtensions.GetComputerName(ComputerNameFormat.ComputerNameNetBios)
            };
            // Key usage and EKU are marked critical, and the subject alternative names are not.
            X509ExtensionCollection x509ExtensionCollection = new X509ExtensionCollection
            {
                new X509KeyUsageExtension(X509KeyUsageFlags.KeyAgreement | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DigitalSignature, true),
                new X509EnhancedKeyUsageExtension(keyUsages, true),
                new X509SubjectAlternativeNameExtension(set, ipaddresses, false)
            };
            return x509ExtensionCollection;
        }

        private static void DispositionCertificate(X509Certificate2 certificate, X509Store store)
        {
            // A certificate whose chain builds is kept. Only certificates that fail to chain are
            // removed, together with their key container when they have one.
            if (IsValidChainNoRevocation(certificate))
            {
                // We found the valid one, we're done.
                return;
            }

            store.Remove(certificate);
            if (!certificate.HasPrivateKey)
            {
                return;
            }
            CertificateAuthority.SafeDeleteKeyContainer(certificate);
        }

        /// <summary>
        /// Copies are returned so callers can dispose them independently of the manager's cached
        /// instances.
        /// </summary>
        private static X509Certificate2 DuplicateCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                return null;
            }
            return new X509Certificate2(certificate);
        }

        /// <summary>
        /// Measures the amount of time remaining until chained of trust expires.
        /// </summary>
        /// <returns>The TimeSpan remaining until chained of trust expires.</returns>
        /// <remarks>
        /// It exists in the context of the class so that it has access to the cached <see cref="_consoleCertificate" />.
        /// </remarks>
        private TimeSpan FindChainRootExpiration()
        {
            if (this.FindConsoleCertificateInternal(false) == null)
            {
                throw new InvalidOperationException(Properties.Resources.NoValidConsoleCertificate);
            }
            // The last element is the top of the chain. This works for an invalid chain as well,
            // since lookup here does not require validity.
            var rootOfChain = _consoleCertificate.Chain.ChainElements[_consoleCertificate.Chain.ChainElements.Count - 1].Certificate;
            return rootOfChain.NotAfter - DateTime.Now;
        }

        /// <summary>
        /// Attempts to locate the console certificate.
        /// </summary>
        /// <param name="validCertificatesOnly">
        /// If true, we will only return the console certificate if it can be verified.
        /// If false, we will return the console certificate, but callers can test for validity with the IsValid property.
        /// </param>
        /// <returns>The console certificate which we have on our machine.</returns>
        /// <exception cref="System.InvalidOperationException">
        /// There were too many console certificates in the local machine store. Typically this is an internal error because 
        /// console certificates should be pruned from the system when a new console certificate is imported.
        /// </exception>
        private X509Certificate2 FindConsoleCertificateInternal(bool validCertificatesOnly)
        {
            // With a cached entry, validCertificatesOnly only filters the result; the stores are
            // not searched again.
            if (_consoleCertificate != null)
            {
                return validCertificatesOnly && !_consoleCertificate.IsValid ? null : _consoleCertificate.Certificate;
            }
            X509Certificate2 certificate = null;
            using (X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection consoleCertificates = store.Certificates.Find(X509FindType.FindByExtension, Constants.ExtendedKeyUsageOid, false);
                foreach (X509Certificate2 consoleCertificate in consoleCertificates)
                {
                    if (!consoleCertificate.HasPrivateKey)
                    {
                        continue;
                    }
                    X509EnhancedKeyUsageExtension extension = (X509EnhancedKeyUsageExtension)consoleCertificate.Extensions[Constants.ExtendedKeyUsageOid];
                    // A console certificate is recognised by the console usage OID inside its
                    // enhanced key usage extension, and it must have a private key. Other
                    // certificates carrying an EKU extension are ignored.
                    if (extension == null || extension.EnhancedKeyUsages["1.3.6.1.4.1.27623.10.2"] == null)
                    {
                        continue;
                    }
                    // Finding a second matching certificate is an error rather than a choice,
                    // because the rest of the class assumes a single console identity.
                    if (certificate != null)
                    {
                        throw new InvalidOperationException(Properties.Resources.TooManyConsoleCertsFoundInLocalMachineStore);
                    }
                    certificate = consoleCertificate;
                }
            }
            if (certificate == null)
            {
                return null;
            }
            // The found certificate is cached before the validity filter is applied, so a later
            // call with validCertificatesOnly false can still return an invalid certificate.
            _consoleCertificate = new ConsoleCertificateManager.CertificateCacheEntry(certificate);
            return validCertificatesOnly && !_consoleCertificate.IsValid ? null : _consoleCertificate.Certificate;
        }

        private static X509Certificate2 FindDeprecatedConsoleCertificate(X509FindType findType, object findValue)
        {
            using (X509Store deprecatedStore = ConsoleCertificateStores.OpenDeprecated(false))
            {
                // Only the first deprecated certificate with a private key is returned, and the
                // store's own instance is handed back as is.
                foreach (X509Certificate2 certificate in deprecatedStore.Certificates.Find(findType, findValue, false))
                {
                    if (!certificate.HasPrivateKey)
                    {
                        continue;
                    }
                    return certificate;
                }
            }
            return null;
        }

        private X509Certificate2 FindIssuingCertificate(X509Certificate2 consoleCertificate)
        {
            // A null certificate, or one without an authority key identifier, has no identifiable
            // issuer and gives null.
            X509Extension akiExtension = consoleCertificate?.Extensions[Constants.AuthorityKeyIdentifierOid];
            if (akiExtension == null)
            {
                return null;
            }
            var certificateAuthorityKeyIdentifierExtension = new X509AuthorityKeyIdentifierExtension(akiExtension, akiExtension.Critical);
            // This walks the cached console chain, so FindConsoleCertificateInternal must have
            // filled _consoleCertificate before this is called.
            foreach (X509ChainElement issuingElement in _consoleCertificate.Chain.ChainElements)
            {
                X509Extension skiExtension = issuingElement.Certificate.Extensions[Constants.SubjectKeyIdentifierOid];
                if (skiExtension == null)
                {
                    continue;
                }
                var certificateSubjectKeyIdentifierExtension = new X509SubjectKeyIdentifierExtension(skiExtension, skiExtension.Critical);
                // The authority key identifier of the console certificate is compared with the
                // subject key identifier of each chain element. An exact ordinal match picks the
                // signer.
                if (string.Equals(certificateAuthorityKeyIdentifierExtension.AuthorityKeyIdentifier, certificateSubjectKeyIdentifierExtension.SubjectKeyIdentifier, StringComparison.Ordinal))
                {
                    return issuingElement.Certificate;
                }
            }
            return null;
        }

        private X509Certificate2 FindIssuingCertificateInternal(bool validOnly, bool dontThrowErrors)
        {
            // A cached issuer is reused even if it was cached under a different validOnly setting;
            // only the validity filter is reapplied.
            if (_issuingCertificate != null)
            {
                return validOnly && !_issuingCertificate.IsValid ? null : _issuingCertificate.Certificate;
            }
            X509Certificate2 consoleCertificate = FindConsoleCertificateInternal(validOnly);
            if (consoleCertificate == null)
            {
                // dontThrowErrors switches every failure in this method from an exception to a
                // traced error with a null return.
                if (!dontThrowErrors)
                {
                    throw new InvalidOperationException(Properties.Resources.NoValidConsoleCertificate);
                }
                Trace.Out().Error(Properties.Resources.NoValidConsoleCertificate);
                return null;
            }
            if (consoleCertificate.Thumbprint == null)
            {
                string message = Properties.Resources.ConsoleCertisMissingThumbprint;
                if (!dontThrowErrors)
                {
                    throw new InvalidOperationException(message);
                }
                Trace.Out().Error(message);
                return null;
            }
            // An issuing console certificate is its own issuing certificate. Otherwise the issuer
            // comes from the cached chain.
            if (IsAnIssuer(consoleCertificate))
            {
                using (X509Store caStore = new X509Store(StoreName.CertificateAuthority, StoreLocation.LocalMachine))
                {
                    caStore.Open(OpenFlags.ReadOnly);
                    // The lookup is by the console's own thumbprint because an issuing console
                    // certificate is also stored in the CertificateAuthority store. Anything other
                    // than exactly one match is treated as an error, with the count placed in the
                    // message.
                    X509Certificate2Collection issuingCertificates = caStore.Certificates.Find(X509FindType.FindByThumbprint, consoleCertificate.Thumbprint, validOnly);
                    if (issuingCertificates.Count != 1)
                    {
                        string exceptionMessage = string.Format(CultureInfo.CurrentCulture, Properties.Resources.FoundExtraIdentityCert_1, issuingCertificates.Count);
                        if (!dontThrowErrors)
                        {
                            throw new InvalidOperationException(exceptionMessage);
                        }
                        Trace.Out().Error(exceptionMessage);
                        return null;
                    }

                    _issuingCertificate = new ConsoleCertificateManager.CertificateCacheEntry(issuingCertificates[0]);
                }
            }
            else
            {
                _issuingCertificate = new ConsoleCertificateManager.CertificateCacheEntry(_consoleCertificate.CertificateIssuer);
            }

            return validOnly && !_issuingCertificate.IsValid ? null : _issuingCertificate.Certificate;
        }

        private X509Certificate2 FindPendingRootCertificate()
        {
            // A pending root is first searched among non-self-signed SubAuthority enrollments, and
            // then among roots that name the current issuer's thumbprint as their previous CA
            // certificate hash.
            return FindRootByPendingSubAuthority(false) ?? FindRootByPreviousCACertificateHash();
        }

        private X509Certificate2 FindRootByConsoleAki()
        {
            X509Certificate2 consoleCertificate = FindConsoleCertificateInternal(false);
            return FindIssuingCertificate(consoleCertificate);
        }

        private static X509Certificate2 FindRootByPendingSubAuthority(bool enrollmentRequest)
        {
            using (X509Store subAuthorityStore = ConsoleCertificateStores.OpenSubAuthorityEnrollmentRequests(false))
            {
                // The first matching certificate wins. Store order decides which one is returned
                // when several match.
                foreach (X509Certificate2 certificate in subAuthorityStore.Certificates)
                {
                    X509Extension basicConstraintsExtension = certificate.Extensions[Constants.BasicConstraints2Oid];
                    if (basicConstraintsExtension == null)
                    {
                        continue;
                    }
                    X509KeyUsageExtension keyUsageExtension = (X509KeyUsageExtension)certificate.Extensions[Constants.KeyUsageOid];
                    // A candidate must be able to sign certificates and must carry a subject key
                    // identifier; anything else in the store is skipped.
                    if (keyUsageExtension == null || !keyUsageExtension.KeyUsages.HasFlag(X509KeyUsageFlags.KeyCertSign) || string.IsNullOrEmpty(certificate.GetSubjectKeyIdentifier()))
                    {
                        continue;
                    }
                    // When enrollmentRequest is true, only self-signed certificates are accepted.
                    // When it is false, only signed ones are. The same store therefore serves both
                    // the request placeholder and the issued SubAuthority certificate.
                    if (enrollmentRequest && !certificate.IsSelfSigned())
                    {
                        continue;
                    }
                    if (!enrollmentRequest && certificate.IsSelfSigned())
                    {
                        continue;
                    }
                    return certificate;
                }
            }
            return null;
        }

        private X509Certificate2 FindRootByPreviousCACertificateHash()
        {
            X509Certificate2 issuer = FindRootByConsoleAki();
            if (issuer == null)
            {
                return null;
            }
            foreach (X509Certificate2 certificate in CertificateAuthority.FindCandidateRootCertificates())
            {
                X509Extension pacExtension = certificate.Extensions[Constants.PreviousCACertificateExtensionOid];
                if (pacExtension == null)
                {
                    continue;
                }
                // A candidate counts as the successor when its previous CA certificate hash equals
                // the current issuer's thumbprint. Thumbprints are hex text, so letter case is
                // ignored.
                if (string.Equals((new X509PreviousCACertificateHashExtension(pacExtension, pacExtension.Critical)).PreviousCACertificateHash, issuer.Thumbprint, StringComparison.OrdinalIgnoreCase))
                {
                    return certificate;
                }
            }
            return null;
        }

        private X509Certificate2 FindRootCertificateInternal(RootCertificateSelection selection, bool throwIfNotFound)
        {
            if (selection == RootCertificateSelection.Current)
            {
                if (_rootCertificate == null)
                {
                    X509Certificate2 consoleCertificate = FindConsoleCertificateInternal(false);
                    if (consoleCertificate == null)
                    {
                        if (throwIfNotFound)
                        {
                            throw new ConsoleCertificateNotFoundException();
                        }
                        return null;
                    }
                    // The root is taken from the console certificate's chain by matching its
                    // authority key identifier, not from a store by name.
                    X509Certificate2 issuingCertificate = FindIssuingCertificate(consoleCertificate);
                    if (issuingCertificate == null)
                    {
                        if (throwIfNotFound)
                        {
                            throw new InvalidOperationException(Properties.Resources.NoValidRootCert);
                        }
                        return null;
                    }
                    // Only a found root is cached. A miss is searched again on the next call.
                    _rootCertificate = new ConsoleCertificateManager.CertificateCacheEntry(issuingCertificate);
                }
                return _rootCertificate.Certificate;
            }
            // Pending lookups are cached even when nothing is found. A null result is wrapped in
            // an empty entry, so later calls in the same instance skip the store search.
            if (_pendingRootCertificate == null)
            {
                X509Certificate2 pendingRootCertificate = FindPendingRootCertificate();
                _pendingRootCertificate = new ConsoleCertificateManager.CertificateCacheEntry(pendingRootCertificate);
            }
            return _pendingRootCertificate.Certificate;
        }

        /// <summary>
        /// Every cached entry is disposed and cleared, so the next lookup reads the stores again.
        /// </summary>
        private void Invalidate()
        {
            if (_consoleCertificate != null)
            {
                _consoleCertificate.Dispose();
            }
            _consoleCertificate = null;
            if (_issuingCertificate != null)
            {
                _issuingCertificate.Dispose();
            }
            _issuingCertificate = null;
            if (_rootCertificate != null)
            {
                _rootCertificate.Dispose();
            }
            _rootCertificate = null;
            if (_pendingRootCertificate != null)
            {
                _pendingRootCertificate.Dispose();
            }
            _pendingRootCertificate = null;
        }

        private static bool IsAnIssuer(X509Certificate2 certificate)
        {
            X509KeyUsageExtension keyUsageExtension = (X509KeyUsageExtension)certificate.Extensions[Constants.KeyUsageOid];
            // A missing key usage extension counts as not being able to sign certificates.
            bool hasKeyCertSign = keyUsageExtension != null ? keyUsageExtension.KeyUsages.HasFlag(X509KeyUsageFlags.KeyCertSign) : false;
            X509Extension basicConstraintsExtension = certificate.Extensions[Constants.BasicConstraints2Oid];
            // All three conditions are needed. Basic constraints are checked only for presence,
            // not for their CA flag.
            return hasKeyCertSign && basicConstraintsExtension != null && certificate.HasPrivateKey;
        }

        private bool IsConsoleIssuedLocallyInternal()
        {
            if (FindConsoleCertificateInternal(false) == null)
            {
                throw new InvalidOperationException(Properties.Resources.NoValidConsoleCertificate);
            }
            // The console counts as issued locally when this machine holds the private key of the
            // issuing certificate. A self-signed console certificate is its own issuer, so it
            // counts as local when its own key is present.
            return _consoleCertificate.CertificateIssuer.HasPrivateKey;
        }

        private bool IsRootASubAuthorityInternal()
        {
            // This call fills _rootCertificate as a side effect, or throws when no root is found,
            // so the field is never read while null.
            FindRootCertificateInternal(RootCertificateSelection.Current, true);
            // A root counts as a SubAuthority only when it is not self-signed and its private key
            // is on this machine. A foreign intermediate without a local key does not qualify.
            return !_rootCertificate.Certificate.IsSelfSigned() && _rootCertificate.Certificate.HasPrivateKey;
        }

        /// <summary>
        /// Revocation checking is off, so only chain structure and time validity decide the result.
        /// </summary>
        private static bool IsValidChainNoRevocation(X509Certificate2 certificate)
        {
            using (X509Chain chain = new X509Chain(true))
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                return chain.Build(certificate);
            }
        }

        private static string MakeKeyContainerName(string consoleId)
        {
            // The UTC tick count makes each key container name unique, for example
            // "abc_console_638000000000000000". A new key never overwrites an earlier container
            // for the same console.
            return string.Format(CultureInfo.InvariantCulture, "{0}_console_{1}", consoleId, DateTime.UtcNow.Ticks);
        }

        /// <summary>
        /// The order matters. The issuing copy in the CertificateAuthority store is removed first,
        /// then broken console certificates there are cleared, then the current certificate is
        /// copied to the deprecated store before it is removed from My. The copy lets lookups by
        /// thumbprint or key identifier still find it later.
        /// </summary>
        private void RemoveConsoleCertificate()
        {
            X509Certificate2 certificate = FindConsoleCertificateInternal(false);
            if (certificate != null && IsAnIssuer(certificate))
            {
                using (X509Store store = new X509Store(StoreName.CertificateAuthority, StoreLocation.LocalMachine))
                {
                    store.Open(OpenFlags.ReadWrite);
                    using (X509Certificate2 issuingCertificate = FindIssuingCertificateInternal(false, true))
                    {
                        if (issuingCertificate != null)
                        {
                            store.Remove(issuingCertificate);
                        }
                    }
                }
            }
            RemoveInvalidConsoleCertificates(StoreName.CertificateAuthority);
            if (certificate != null)
            {
                using (X509Store deprecatedStore = ConsoleCertificateStores.OpenDeprecated(true))
                {
                    deprecatedStore.Add(certificate);
                }
                using (X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine))
                {
                    store.Open(OpenFlags.ReadWrite);
                    store.Remove(certificate);
                }
                // The cache still refers to the removed certificate, so it is dropped before My is
                // cleaned again.
                Invalidate();
            }
            else
            {
                Trace.Out().Warning("Unable to deprecate existing console certificate. One could not be found.");
            }
            // The current certificate is already gone at this point, so this pass only removes
            // other console certificates in My that fail to chain.
            RemoveInvalidConsoleCertificates(StoreName.My);
        }

        private static void RemoveInvalidConsoleCertificates(StoreName storeName)
        {
            using (X509Store store = new X509Store(storeName, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadWrite);
                // Each console certificate in the store is checked in turn, so several invalid
                // ones can be removed in one pass.
                foreach (X509Certificate2 certificate in store.Certificates.Find(X509FindType.FindByExtension, Constants.ExtendedKeyUsageOid, false))
                {
                    X509EnhancedKeyUsageExtension extension = (X509EnhancedKeyUsageExtension)certificate.Extensions[Constants.ExtendedKeyUsageOid];
                    if (extension == null || extension.EnhancedKeyUsages["1.3.6.1.4.1.27623.10.2"] == null)
                    {
                        continue;
                    }
                    DispositionCertificate(certificate, store);
                }
            }
        }

        private bool RootCertificateInstalledInternal(RootCertificateSelection selection)
        {
            X509Certificate2 rootCertificate = FindRootCertificateInternal(selection, false);
            return rootCertificate != null;
        }

        /// <summary>
        /// Holds a certificate together with its built chain and issuer so that lookups done once
        /// per manager instance are not repeated. Every member is released in Dispose.
        /// </summary>
        private sealed class CertificateCacheEntry : IDisposable
        {
            private readonly X509Certificate2 _certificate;

            private readonly X509Certificate2 _certificateIssuer;

            private readonly X509Chain _chain;

            private readonly bool _isValid;

            internal X509Certificate2 Certificate
            {
                get
                {
                    return _certificate;
                }
            }

            internal X509Certificate2 CertificateIssuer
            {
                get
                {
                    return _certificateIssuer;
                }
            }

            internal X509Chain Chain
            {
                get
                {
                    return _chain;
                }
            }

            internal bool IsValid
            {
                get
                {
                    return _isValid;
                }
            }

            internal CertificateCacheEntry(X509Certificate2 certificate)
            {
                // A null certificate gives an entry with no certificate, chain or issuer, and
                // IsValid false. This lets a "not found" result be cached as well as a found one.
                if (certificate == null)
                {
                    _isValid = false;
                    return;
                }
                // The entry keeps its own copy of the certificate, so disposing the entry never
                // disposes the caller's instance.
                _certificate = new X509Certificate2(certificate);
                _chain = new X509Chain(true);
                _chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                // Validity is the chain build result with revocation checking off, so an
                // unreachable revocation list never marks the entry invalid. The chain is kept
                // even when the build fails, so callers can still read its elements.
                _isValid = _chain.Build(certificate);
                // The issuer is the second chain element when the chain has more than one element;
                // a self-signed certificate builds a one-element chain and is treated as its own
                // issuer. For example, console, subordinate and root give three elements, and
                // element 1, the subordinate, is kept.
                _certificateIssuer = _chain.ChainElements.Count > 1
                    ? new X509Certificate2(_chain.ChainElements[1].Certificate)
                    : new X509Certificate2(_chain.ChainElements[0].Certificate);
            }

            public void Dispose()
            {
                if (_certificate != null)
                {
                    _certificate.Dispose();
                }
                if (_certificateIssuer != null)
                {
                    _certificateIssuer.Dispose();
                }
                if (_chain != null)
                {
                    _chain.Dispose();
                }
            }
        }
    }
}
