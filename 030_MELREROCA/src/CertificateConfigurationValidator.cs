/*
 * Runs local certificate configuration checks and returns each outcome as a pass, warning or fail
 * result with a readable details text. ValidateConsole runs six independent console-certificate
 * tests in a fixed order. ValidateRoot runs a single, flag-driven check of the authority root
 * certificate. Each test builds its own StringBuilder of details, looks up certificates through
 * ConsoleCertificateManager, and disposes them when it is done. Expected argument and
 * cryptographic exceptions are turned into Fail results by BuildFailResult, or by equivalent
 * inline code in ValidateRoot, so text gathered before the error still reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using MELRERO.Core;

using MELRERO.Core.Security.Cryptography;
using MELRERO.CA.Properties;

namespace MELRERO.CA
{
    /// <summary>
    /// Stateless: nothing is shared between tests except ConsoleCertificateManager lookups, so each
    /// test can be run or reordered on its own.
    /// </summary>
    public static class CertificateConfigurationValidator
    {
        /// <summary>
        /// Performs the configuration validation for the local machine's console indentity certificate.
        /// </summary>
        public static IReadOnlyList<ValidationResult> ValidateConsole()
        {
            // The collection initializer runs the six tests in the listed order and keeps that
            // order in the result. Each test catches only its own listed exception types, so any
            // other exception ends the whole call.
            return new List<ValidationResult>
            {
                TestCountOfConsoleCertificates(),
                TestPrivateKeysForConsoleCertificate(),
                TestIssuingCertificate(),
                TestConsoleCertificateInstallation(),
                TestConsoleNameValid(),
                TestConsoleTrustChain(),
            };
        }

        /// <summary>
        /// Performs the configuration validation for the retrieving the authority root certificate.
        /// </summary>
        public static IReadOnlyList<ValidationResult> ValidateRoot()
        {
            // Every return path in this method adds exactly one result, so the list capacity is
            // one.
            var results = new List<ValidationResult>(1);

            var message = new StringBuilder(100);

            message.AppendLine(Resources.ValidateRootCertHeader);

            // The states value is a flag set, and each check below reports one bit of it, so a
            // single certificate can produce several messages.
            var stateInformation = ConsoleCertificateManager.DetermineAuthorityCertificateState();

            var states = stateInformation.States;

            // This is an exact equality test, not a bit test, so it returns early only when
            // NotFound is the whole state. A missing root is a Warning, not a Fail.
            if (states == RootCertificateStates.NotFound)
            {
                message.AppendLine(Resources.NoValidRootCert);

                results.Add(new ValidationResult(TestResult.Warning, Resources.RootAuthorityConfiguration, message.ToString()));

                return results;
            }

            // When the root is not the local one, the early return reports Pass and skips the
            // expiry, algorithm and key checks below.
            if ((states & RootCertificateStates.NotLocal) == RootCertificateStates.NotLocal)
            {
                message.AppendLine(Resources.RootCertIsNotLocalRootCert);

                results.Add(new ValidationResult(TestResult.Pass, Resources.RootAuthorityConfiguration, message.ToString()));

                return results;
            }

            //  Validate the current state of the root certificate.
            var overallResult = TestResult.Pass;

            // The sub-authority and reissue-pending branches only add text and never change
            // overallResult.
            if ((states & RootCertificateStates.SubAuthority) == RootCertificateStates.SubAuthority)
            {
                //  This just needs to be a note.
                message.AppendFormat(CultureInfo.CurrentCulture, Resources.RootCertIsASubAuthorityIntermediateCert_1, Environment.NewLine);

                message.AppendLine();
                message.AppendLine();
            }

            if ((states & RootCertificateStates.ReissuePending) == RootCertificateStates.ReissuePending)
            {
                message.AppendLine(Resources.PendingRootCertUpdateDetected);

                message.AppendLine();
            }

            // Each warning condition folds into overallResult through CombineResult, so a later
            // warning can never undo an earlier Fail. For example, with Expired and
            // InvalidKeyLength both set, the sequence is Pass, then Fail, then stays Fail.
            if ((states & RootCertificateStates.ExpirationImminent) == RootCertificateStates.ExpirationImminent)
            {
                message.AppendLine(Resources.RootCertExpiringSoon);

                message.AppendLine();

                overallResult = CombineResult(overallResult, TestResult.Warning);
            }

            // Expired is the only state flag here that forces Fail.
            if ((states & RootCertificateStates.Expired) == RootCertificateStates.Expired)
            {
                message.AppendLine(Resources.RootCertExpired);

                message.AppendLine();

                overallResult = CombineResult(overallResult, TestResult.Fail);
            }

            if ((states & RootCertificateStates.InvalidValidPeriod) == RootCertificateStates.InvalidValidPeriod)
            {
                message.AppendLine(Resources.InvalidRootCertValidPeriod);

                message.AppendLine();

                overallResult = CombineResult(overallResult, TestResult.Warning);
            }

            if ((states & RootCertificateStates.InvalidHashAlgorithm) == RootCertificateStates.InvalidHashAlgorithm)
            {
                message.AppendLine(Resources.RootCertUsesDeprecatedHashAlgorithm);

                message.AppendLine();

                overallResult = CombineResult(overallResult, TestResult.Warning);
            }

            if ((states & RootCertificateStates.InvalidKeyLength) == RootCertificateStates.InvalidKeyLength)
            {
                message.AppendLine(Resources.RootCertKeyLengthTooShort);

                message.AppendLine();

                overallResult = CombineResult(overallResult, TestResult.Warning);
            }

            // The current root certificate is looked up again here, separately from the state
            // query, so that its private key can be inspected.
            using (var authorityCertificate = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Current))
            {
                try
                {
                    using (var rsaKey = authorityCertificate.GetRSAPrivateKey())
                    {
                        // A missing RSA private key lowers the result to Fail, while a present key
                        // leaves the result that the flags produced unchanged. GetRSAPrivateKey
                        // returns null for a certificate without a key or with a non-RSA key.
                        overallResult = CombineResult(overallResult, (rsaKey == null) ? TestResult.Fail : TestResult.Pass);

                        message.AppendFormat(CultureInfo.CurrentCulture, Resources.RootCertInstalled, authorityCertificate.SubjectName.Name);
                        message.AppendLine();

                        if (rsaKey == null)
                        {
                            message.AppendFormat(CultureInfo.CurrentCulture, Resources.RootCertNoPrivateKey);
                        }
                        else
                        {
                            message.AppendFormat(CultureInfo.CurrentCulture, Resources.RootCertHasPrivateKey);
                        }
                    }

                    message.AppendLine();
                }
                catch (CryptographicException e)
                {
                  // This mirrors BuildFailResult: the error text goes after everything collected
                  // so far, and the method returns at once with Fail, ignoring overallResult.
                  message.AppendFormat(CultureInfo.CurrentCulture, Resources.FailedWithError_1, e.Message);

                  message.AppendLine();

                  results.Add(new ValidationResult(TestResult.Fail, Resources.RootAuthorityConfiguration, message.ToString()));

                  return results;
                }
                catch (ArgumentException e)
                {
                    message.AppendFormat(CultureInfo.CurrentCulture, Resources.FailedWithError_1, e.Message);

                    message.AppendLine();

                    results.Add(new ValidationResult(TestResult.Fail, Resources.RootAuthorityConfiguration, message.ToString()));

                    return results;
                }
            }

            // Reached only when no exception occurred. The single result carries the combined
            // worst-case state and the full message.
            results.Add(new ValidationResult(overallResult, Resources.RootAuthorityConfiguration, message.ToString()));

            return results;
        }

        /// <summary>
        /// Appends the exception message to the details already gathered, so the partial trace of
        /// the test stays visible, and always produces a Fail result.
        /// </summary>
        private static ValidationResult BuildFailResult(StringBuilder details, string testName, Exception e)
        {
            details.AppendFormat(
                CultureInfo.CurrentCulture,
                Resources.FailedWithError_1,
                e.Message);

            details.AppendLine();

            return new ValidationResult(TestResult.Fail, testName, details.ToString());
        }

        /// <summary>
        /// With the three values used here, the ranking is Fail over Warning over Pass. For
        /// example, (Pass, Warning) gives Warning, (Warning, Pass) stays Warning, and (Warning,
        /// Fail) gives Fail.
        /// </summary>
        private static TestResult CombineResult(TestResult current, TestResult update)
        {
            //  Set to the worst case.
            if (current == TestResult.Fail || update == TestResult.Fail)
            {
                return TestResult.Fail;
            }
            else if (current == TestResult.Warning)
            {

                return TestResult.Warning;
            }
            else
            {
                // The current value is Pass here, so the update decides the outcome.
                return update;
            }
        }

        /// <summary>
        /// Returns the name of the stored key behind an RSA object, for display only. For CNG keys
        /// it is the CNG key name, and for CSP keys it is the key container name. Any other type,
        /// or a null argument (both casts yield null), returns the Invalid resource text.
        /// </summary>
        private static string GetKeyName(RSA rsa)
        {
            var cngEphemeralKey = rsa as RSACng;

            if (cngEphemeralKey != null)
            {
                return cngEphemeralKey.Key.KeyName;
            }

            var csp = rsa as RSACryptoServiceProvider;

            if (csp != null)
            {
                return csp.CspKeyContainerInfo.KeyContainerName;
            }

            return Resources.Invalid;
        }

        /// <summary>
        /// Reports the console certificate and its issuing certificate, including key presence and
        /// key names. It passes only when both are found.
        /// </summary>
        private static ValidationResult TestConsoleCertificateInstallation()
        {
            var testName = Resources.ConsoleCertPairInstallationHeader;

            var details = new StringBuilder(100);

            try
            {
                // A null console certificate fails at once, before any key access.
                using (var consoleCertificate = ConsoleCertificateManager.FindConsoleCertificate())
                {
                    if (consoleCertificate == null)
                    {
                        details.AppendLine(Resources.UnableToFindConsoleIdentityCert);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    using (var rsaKey = consoleCertificate.GetRSAPrivateKey())
                    {
                        // The resource format takes six arguments: subject, issuer, key-presence
                        // text, key name, newline and tab, so the resource string controls the
                        // layout.
                        details.AppendFormat(
                            CultureInfo.CurrentCulture,
                            Resources.IdentityCertDetails_6,
                            consoleCertificate.SubjectName.Name,
                            consoleCertificate.IssuerName.Name,
                            consoleCertificate.HasPrivateKey ? Resources.True : Resources.False,
                            GetKeyName(rsaKey),
                            Environment.NewLine,
                            '\t');
                    }

                    // Starts at Fail, so only the branch where an issuing certificate is found can
                    // raise it to Pass.
                    var testResult = TestResult.Fail;
                    // Unlike TestIssuingCertificate, which passes false for both arguments, this
                    // lookup passes true for both.
                    using (var issuingCertificate = ConsoleCertificateManager.FindIssuingCertificate(true, true))
                    {
                        if (issuingCertificate == null)
                        {
                            details.AppendLine(Resources.UnableToFindConsoleIdentityCert);

                            testResult = TestResult.Fail;
                        }
                        else
                        {
                            using (var rsaKey = issuingCertificate.GetRSAPrivateKey())
                            {
                                details.AppendFormat(
                                    CultureInfo.CurrentCulture,
                                    Resources.IdentityCertDetails_6,
                                    issuingCertificate.SubjectName.Name,
                                    issuingCertificate.IssuerName.Name,
                                    issuingCertificate.HasPrivateKey ? Resources.True : Resources.False,
                                    GetKeyName(rsaKey),
                                    Environment.NewLine,
                                    '\t');
                            }

                            // Pass depends only on finding the issuing certificate. Its key
                            // presence is displayed but not required here.
                            testResult = TestResult.Pass;
                        }
                    }

                    return new ValidationResult(testResult, testName, details.ToString());
                }
            }
            catch (CryptographicException e)
            {
                return BuildFailResult(details, testName, e);
            }
            catch (ArgumentException e)
            {
                return BuildFailResult(details, testName, e);
            }
        }

        /// <summary>
        /// Checks that the certificate's subject alternative name DNS entries contain the machine's
        /// names: the fully qualified name when it is available, always the DNS host name, and the
        /// NetBIOS name when it differs from the host name. The first missing name fails the test.
        /// </summary>
        private static ValidationResult TestConsoleNameValid()
        {
            var testName = Resources.TestConsoleNameHeader;

            var details = new StringBuilder(100);

            try
            {
                using (var identityCertificate = ConsoleCertificateManager.FindConsoleCertificate(false))
                {
                    if (identityCertificate == null)
                    {
                        details.AppendLine(Resources.NoIdendityCertFound);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    // A certificate without a private key fails before its names are examined.
                    if (!identityCertificate.HasPrivateKey)
                    {
                        details.AppendLine(Resources.IdentityCertMissingPrivateKey);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    var alternateNameExtension = identityCertificate.Extensions["2.5.29.17"];

                    if (alternateNameExtension == null)
                    {
                        details.AppendLine(Resources.IdentityCertMissingSubjectAlternativeNameExtension);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    var altNames = new X509SubjectAlternativeNameExtension(alternateNameExtension, alternateNameExtension.Critical);


                    // Stays null if the lookup throws, and then the FQDN check below is skipped
                    // rather than failed.
                    string fullyQualifiedName = null;
                    try
                    {
                        // A Win32Exception from this call is recorded in the details but does not
                        // fail the test.
                        fullyQualifiedName = EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsFullyQualified);
                    }
                    catch (System.ComponentModel.Win32Exception e)
                    {
                        // There are cloud configurations where this error can occur and mean nothing

                        details.AppendFormat(CultureInfo.CurrentCulture, Resources.CouldNotFindConsole_1, e.Message);
                        details.AppendLine();
                    }

                    if (!string.IsNullOrEmpty(fullyQualifiedName))
                    {
                        details.AppendFormat(CultureInfo.CurrentCulture, Resources.SearchingSubjectAlternativeNameExtesion_1, fullyQualifiedName);
                        details.AppendLine();

                        // All name comparisons ignore case with ordinal rules, so
                        // "HOST01.example.com" matches the entry "host01.EXAMPLE.com".
                        if (!altNames.DnsNames.Contains(fullyQualifiedName, StringComparer.OrdinalIgnoreCase))
                        {
                            details.AppendLine(Resources.FqdnNotFound);

                            return new ValidationResult(TestResult.Fail, testName, details.ToString());
                        }

                        details.AppendLine(Resources.FqdnFound);
                    }

                    // The host name check is mandatory. Exceptions from this call are not caught
                    // locally, and only the outer handlers apply.
                    var computerName = EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsHostname);

                    details.AppendFormat(CultureInfo.CurrentCulture, Resources.SearchingSubjectAlternativeNameExtesion_1, computerName);
                    details.AppendLine();

                    if (!altNames.DnsNames.Contains(computerName, StringComparer.OrdinalIgnoreCase))
                    {
                        details.AppendLine(Resources.HostNameNotFound);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    details.AppendLine(Resources.HostNameFound);

                    var netbiosName = EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBios);

                    // The NetBIOS name is checked only when it differs from the host name,
                    // ignoring case. For example, a host name of "web01" and a NetBIOS name of
                    // "WEB01" count as equal and skip the check.
                    if (!string.Equals(computerName, netbiosName, StringComparison.OrdinalIgnoreCase))
                    {
                        details.AppendFormat(CultureInfo.CurrentCulture, Resources.SearchingSubjectAlternativeNameExtesion_1, netbiosName);
                        details.AppendLine();

                        if (!altNames.DnsNames.Contains(netbiosName, StringComparer.OrdinalIgnoreCase))
                        {
                            details.AppendLine(Resources.NetBiosNotFound);

                            return new ValidationResult(TestResult.Fail, testName, details.ToString());
                        }

                        details.AppendLine(Resources.NetBiosFound);
                    }

                    // Pass means every name that was checked appears among the DNS entries.
                    return new ValidationResult(TestResult.Pass, testName, details.ToString());
                }
            }
            catch (ArgumentException e)
            {
                return BuildFailResult(details, testName, e);
            }
            catch (CryptographicException e)
            {
                return BuildFailResult(details, testName, e);
            }
        }

        /// <summary>
        /// Builds a trust chain for the console certificate and passes only if the chain builds
        /// successfully. The chain elements are listed only on success.
        /// </summary>
        private static ValidationResult TestConsoleTrustChain()
        {
            var testName = Resources.ConsoleTrustChainHeader;

            var details = new StringBuilder(100);

            try
            {
                using (var consoleCertificate = ConsoleCertificateManager.FindConsoleCertificate())
                {
                    if (consoleCertificate == null)
                    {
                        details.AppendLine(Resources.NoConsoleCertFound);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    // The true argument builds the chain in the machine context rather than the
                    // current user's.
                    using (var consoleCertificateChain = new X509Chain(true))
                    {
                        // Revocation is not checked, so unreachable revocation lists cannot cause
                        // a chain failure. Revoked certificates are therefore not detected by this
                        // test.
                        consoleCertificateChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;

                        //  Build the certificate chain and inform the caller of the current state of the certificate.
                        var certificateChainValid = consoleCertificateChain.Build(consoleCertificate);

                        if (certificateChainValid)
                        {
                            details.AppendLine(Resources.ConsoleValid);
                        }
                        else
                        {
                            details.AppendLine(Resources.ConsoleInvalid);
                        }

                        details.AppendLine();

                        if (certificateChainValid)
                        {
                            details.AppendLine(Resources.ValidationChain);

                            // Element 0 is the console certificate itself, labelled with the
                            // Console text. Every later element is labelled as an issuer, moving
                            // toward the root.
                            for (int i = 0; i < consoleCertificateChain.ChainElements.Count; ++i)
                            {
                                // Format placeholders are 0 for the index, 1 for the subject and 2
                                // for the label, so element 0 renders as a tab, the label, "[0]"
                                // and the subject.
                                details.AppendFormat(
                                    CultureInfo.CurrentCulture,
                                    "\t{2}[{0}] {1}",
                                    i,
                                    consoleCertificateChain.ChainElements[i].Certificate.SubjectName.Name,
                                    i == 0 ? Resources.Console : Resources.IssuedBy);

                                details.AppendLine();
                            }
                        }

                        return new ValidationResult(certificateChainValid ? TestResult.Pass : TestResult.Fail, testName, details.ToString());
                    }
                }
            }
            catch (ArgumentException e)
            {
                return BuildFailResult(details, testName, e);
            }
            catch (CryptographicException e)
            {
                return BuildFailResult(details, testName, e);
            }
        }

        /// <summary>
        /// Verifies that only one valid SyteVio console certificate and key pair is present.
        /// </summary>
        /// <returns>A TestResult declaring the local configuration state of this assertion as a
        /// result.</returns>
        private static ValidationResult TestCountOfConsoleCertificates()
        {
            // Counts only certificates whose details were read without an exception.
            var certificatesFound = 0;

            var testName = Resources.ConsoleIdentityCertificateHeader;

            var details = new StringBuilder(128);

            details.Append(Resources.LookingInMyCertStore);
            details.AppendLine();

            try
            {
                // Searches the local machine's personal store directly instead of using
                // ConsoleCertificateManager. Disposing the store closes it.
                using (var selfStore = new X509Store(StoreName.My, StoreLocation.LocalMachine))
                {
                    selfStore.Open(OpenFlags.ReadOnly);

                    foreach (var cert in selfStore.Certificates.Find(X509FindType.FindByExtension, "2.5.29.37", true))
                    {
                        // Certificates without a private key are skipped silently and do not
                        // appear in the details.
                        if (cert.HasPrivateKey)
                        {
                            var keyUsageExtension = (X509EnhancedKeyUsageExtension)cert.Extensions["2.5.29.37"];

                            // Only certificates whose enhanced key usage list contains this
                            // specific usage OID qualify. The OidCollection string indexer returns
                            // null when the OID is absent.
                            if (keyUsageExtension?.EnhancedKeyUsages["1.3.6.1.4.1.27623.10.2"] != null)
                            {
                                try
                                {
                                    using (var rsaKey = cert.GetRSAPrivateKey())
                                    {
                                        details.AppendFormat(
                                            CultureInfo.CurrentCulture,
                                            Resources.FoundCertDetails_7,
                                            cert.SubjectName.Name,
                                            cert.IssuerName.Name,
                                            cert.HasPrivateKey ? Resources.True : Resources.False,
                                            GetKeyName(rsaKey),
                                            cert.NotAfter,
                                            Environment.NewLine,
                                            '\t');
                                    }

                                    // Incremented only after the details were formatted without
                                    // error. A certificate whose key read throws is reported and
                                    // the loop continues without counting it.
                                    ++certificatesFound;
                                }
                                catch (ArgumentException e)
                                {
                                    // Per-certificate errors are caught inside the loop, so one
                                    // bad certificate does not stop the scan of the others.
                                    details.AppendFormat(
                                        CultureInfo.CurrentCulture,
                                        Resources.FailedReadingCertWithError_1,
                                        e.Message);

                                    details.AppendLine();
                                }
                                catch (CryptographicException e)
                                {
                                    details.AppendFormat(
                                        CultureInfo.CurrentCulture,
                                        Resources.FailedReadingCertWithError_1,
                                        e.Message);

                                    details.AppendLine();
                                }
                            }
                        }
                    }
                }

                details.AppendFormat(
                    CultureInfo.CurrentCulture,
                    Resources.TotalCertsFound_1,
                    certificatesFound);

                // Exactly one qualifying certificate is required. Both zero and two or more fail,
                // for example two certificates that both hold the usage OID.
                return new ValidationResult((certificatesFound == 1) ? TestResult.Pass : TestResult.Fail, testName, details.ToString());
            }
            catch (ArgumentException e)
            {
                return BuildFailResult(details, testName, e);
            }
            catch (CryptographicException e)
            {
                return BuildFailResult(details, testName, e);
            }
        }
        /// <summary>
        /// Verifies that a valid SyteVio intermediate issuing certificate and key pair is present,
        /// and that it is not expiring soon.
        /// </summary>
        /// <returns>A TestResult declaring the local configuration state of this assertion as a
        /// result.</returns>
        private static ValidationResult TestIssuingCertificate()
        {
            // Checks that the issuing certificate exists, is not expired and has a usable RSA
            // private key. Nearing expiry adds a warning text but does not change the result.
            var testName = Resources.ConsoleIssueCertConfiguration;

            var details = new StringBuilder(100);

            try
            {
                using (var certificate = ConsoleCertificateManager.FindIssuingCertificate(false, false))
                {
                    if (certificate == null)
                    {
                        details.Append(Resources.ConsoleIssuingCertNotPresent);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    // X509Certificate2.NotAfter is in local time, so comparing it with
                    // DateTime.Now keeps both sides in the same time zone.
                    var now = DateTime.Now;

                    // Equality counts as expired, so a NotAfter exactly equal to now fails.
                    if (certificate.NotAfter <= now)
                    {
                        details.Append(Resources.ConsoleIssuingCertExpired);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    // RecertificationWindow is subtracted from the expiry date. If the window were
                    // 30 days and NotAfter were 20 days away, NotAfter minus 30 days would already
                    // be past, so the warning text is added. The result still depends only on the
                    // key check.
                    if (certificate.NotAfter - ConsoleCertificateManager.RecertificationWindow <= now)
                    {
                        details.Append(Resources.ConsoleIssingCertExpirationWarning);
                    }

                    using (var rsaKey = certificate.GetRSAPrivateKey())
                    {
                        details.AppendFormat(
                            CultureInfo.CurrentCulture,
                            Resources.IdentityCertDetails_6,
                            certificate.SubjectName.Name,
                            certificate.IssuerName.Name,
                            certificate.HasPrivateKey ? Resources.True : Resources.False,
                            GetKeyName(rsaKey),
                            Environment.NewLine,
                            '\t');

                        // Both HasPrivateKey and a non-null RSA key are required, so a certificate
                        // with a non-RSA private key fails.
                        return new ValidationResult(certificate.HasPrivateKey && rsaKey != null ? TestResult.Pass : TestResult.Fail, testName, details.ToString());
                    }
                }
            }
            catch (ArgumentException e)
            {
                return BuildFailResult(details, testName, e);
            }
            catch (InvalidOperationException e)
            {
                return BuildFailResult(details, testName, e);
            }
            catch (CryptographicException e)
            {
                return BuildFailResult(details, testName, e);
            }
        }

        /// <summary>
        /// Verifies that the single SyteVio certificate has a valid private key, and that the certificate is not expiring soon.
        /// </summary>
        private static ValidationResult TestPrivateKeysForConsoleCertificate()
        {
            // Applies the same expiry, window and RSA key rules as TestIssuingCertificate, but to
            // the console identity certificate.
            var testName = Resources.ConsoleIdentityCertPrivateKey;

            var details = new StringBuilder(100);

            try
            {
                // Uses the same lookup argument as TestConsoleNameValid, while
                // TestConsoleCertificateInstallation and TestConsoleTrustChain call the
                // parameterless overload.
                using (var certificate = ConsoleCertificateManager.FindConsoleCertificate(false))
                {
                    if (certificate == null)
                    {
                        details.Append(Resources.ConsoleIdentityCertNotPresent);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    var now = DateTime.Now;

                    if (certificate.NotAfter <= now)
                    {
                        details.Append(Resources.ConsoleIdentityCertExpired);

                        return new ValidationResult(TestResult.Fail, testName, details.ToString());
                    }

                    // The expiry warning is only text. A certificate inside the window with a good
                    // key still passes.
                    if (certificate.NotAfter - ConsoleCertificateManager.RecertificationWindow <= now)
                    {
                        details.Append(Resources.ConsoleIdentityCertExpirationWarning);
                    }

                    using (var rsaKey = certificate.GetRSAPrivateKey())
                    {
                        details.AppendFormat(
                            CultureInfo.CurrentCulture,
                            Resources.IdentityCertDetails_6,
                            certificate.SubjectName.Name,
                            certificate.IssuerName.Name,
                            certificate.HasPrivateKey ? Resources.True : Resources.False,
                            GetKeyName(rsaKey),
                            Environment.NewLine,
                            '\t');

                        // Fails when the certificate reports no private key or the key cannot be
                        // opened as RSA.
                        return new ValidationResult(certificate.HasPrivateKey && rsaKey != null ? TestResult.Pass : TestResult.Fail, testName, details.ToString());
                    }
                }
            }
            catch (ArgumentException e)
            {
                return BuildFailResult(details, testName, e);
            }
            catch (InvalidOperationException e)
            {
                return BuildFailResult(details, testName, e);
            }
            catch (CryptographicException e)
            {
                return BuildFailResult(details, testName, e);
            }
        }
    }
}
