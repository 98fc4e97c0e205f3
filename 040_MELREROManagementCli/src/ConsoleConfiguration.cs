/*
 * Runs diagnostic checks on the local console's certificate setup, and can print or save that
 * certificate's serial number. ValidateConfiguration runs three checks in a fixed order. Each
 * check first looks for a console certificate and returns Fail if there is none; otherwise it
 * builds a text log in a StringBuilder of what it compared. The exception types each check catches
 * are turned by BulidFailResult into Fail results that keep the partial log, so one failing check
 * does not stop the others. DumpProperty is separate: it reads the "view" and "of" parameters from
 * a CommandLineRequest.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CA;
using MELRERO.ServiceModel.Configuration;

namespace MELRERO.Management.Cli
{
    using Console = System.Console;

    /// <summary>
    /// Provides methods for testing the configuration of the local Console.
    /// </summary>
    internal static class ConsoleConfiguration
    {
        #region Methods

        /// <summary>
        /// Reads some configuration from the Console and writes it to a file.
        /// </summary>
        /// <param name="request">The CommandLineRequest.</param>
        /// <exception cref="ArgumentException">when unknown parameters are specified.</exception>
        internal static void DumpProperty(CommandLineRequest request)
        {
            // The view must equal "console_sn" exactly, by case-sensitive ordinal comparison. If
            // "view" is absent, TryGetParameter leaves view null, and that case also throws.
            string view;
            // Currently we only have one property view.
            if (!request.TryGetParameter("view", out view) || view != "console_sn")
            {
                // The requested view name goes into the message; string.Format renders a null name
                // as empty text.
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
                                                          Properties.Resources.UnsupportedProperty_1, view));
            }
            // Go locate the Serial Number of the certificate.
            string serial = ConsoleCertificateManager.FindConsoleCertificateSerialNumber();
            // With "of" the serial goes to that file; without it, the serial goes to standard
            // output.
            string outFile;
            if (request.TryGetParameter("of", out outFile))
            {
                // Path.GetFullPath resolves a relative name against the current working directory.
                // File.CreateText creates or overwrites the file as UTF-8, and disposing the
                // writer flushes it.
                using (StreamWriter sw = File.CreateText(
                    Path.GetFullPath(outFile)))
                {
                    // Write, not WriteLine, so the file holds the serial with no trailing newline,
                    // unlike the console output.
                    sw.Write(serial);
                }
            }
            else
            {
                System.Console.WriteLine(serial);
            }
        }

        /// <summary>
        /// Tests the validity of the current console configuration.
        /// </summary>
        /// <returns>An array of validation test results.</returns>
        internal static ValidationResult[] ValidateConfiguration()
        {
            // Results come back in this order: serial number, console Id, SSL. An exception type a
            // check does not catch escapes and aborts the whole call, so no array is returned.
            return new[] { TestEnvironmentConfig(), TestConsoleIdInCertificate(), TestSslConfiguration() };
        }        

        /// <summary>
        /// The error message is added after whatever the check had already logged, so the details
        /// show how far it got. For example, if the SSL hash lookup throws, the port line stays
        /// above the error. The result is Fail.
        /// </summary>
        private static ValidationResult BulidFailResult(string testName, StringBuilder details, Exception e)
        {
            details.AppendFormat(CultureInfo.CurrentCulture, "Failed with error '{0}' during test.", e.Message);
            details.AppendLine();
            return new ValidationResult(TestResult.Fail, testName, details.ToString());
        }        

        private static ValidationResult TestConsoleIdInCertificate()
        {
            var sb = new StringBuilder(50);
            // This lookup sits outside the try block, so exceptions it throws are not turned into
            // a Fail result.
            if (ConsoleCertificateManager.FindConsoleCertificate() == null)
            {
                sb.AppendLine("No console certificate found.");
                return new ValidationResult(TestResult.Fail, "Console Certificate Contains Console Id",
                                            sb.ToString());
            }
            try
            {
                X500DistinguishedName subjectName =
                    ConsoleCertificateManager.FindConsoleCertificateSubjectName();
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                "Checking for our console Id '{0}' in the subject name of the console certificate.",
                                STEnvironment.ConsoleId);
                sb.AppendLine();
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                "Console Subject: {0}", subjectName.Name);
                sb.AppendLine();
                bool result;
                // A null subject name counts as "not found", which gives Warning rather than an
                // exception.
                if (subjectName.Name == null)
                {
                    result = false;
                }
                else
                {
                    // Case-insensitive substring search anywhere in the full distinguished name.
                    // The Id can appear in any attribute and still count as found.
                    result = subjectName.Name.IndexOf(STEnvironment.ConsoleId.ToString(), StringComparison.OrdinalIgnoreCase) != -1;
                }
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                "Console Id {0} found.", result ? "was" : "was not");
                sb.AppendLine();
                // A missing Id gives Warning, not Fail; the other two checks report a mismatch as
                // Fail.
                return new ValidationResult(result ? TestResult.Pass : TestResult.Warning,
                                            "Console Certificate Contains Console Id", sb.ToString());
            }
            catch (ArgumentException e)
            {
                return BulidFailResult("Console Certificate Contains Console Id", sb, e);
            }
            catch (ConfigurationException e)
            {
                return BulidFailResult("Console Certificate Contains Console Id", sb, e);
            }
            catch (CryptographicException e)
            {
                return BulidFailResult("Console Certificate Contains Console Id", sb, e);
            }
            catch (IOException e)
            {
                return BulidFailResult("Console Certificate Contains Console Id", sb, e);
            }
        }

        private static ValidationResult TestEnvironmentConfig()
        {
            var sb = new StringBuilder(50);
            // The same presence check as the other tests; without a certificate no serial
            // comparison is attempted.
            if (ConsoleCertificateManager.FindConsoleCertificate() == null)
            {
                sb.AppendLine("No console certificate found.");
                return new ValidationResult(TestResult.Fail, "Certificate Serial Number Test",
                                            sb.ToString());
            }
            // Ordinal case-insensitive comparison, so a configured "0a1b" matches a certificate
            // serial "0A1B". string.Compare treats two nulls as equal, which would give Pass.
            try
            {
                // ReSharper disable AssignNullToNotNullAttribute
                bool result = string.Compare(
                    // ReSharper restore AssignNullToNotNullAttribute
                    STEnvironment.ConsoleCertificateSerialNumber,
                    ConsoleCertificateManager.FindConsoleCertificateSerialNumber(),
                    StringComparison.OrdinalIgnoreCase) == 0;
                sb.AppendLine(
                    "Checking to see if the serial number in " +
                    "STEnvironment.config matches the console certificate serial number.");
                // The serial is looked up again here for display; it is not reused from the
                // comparison above.
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                "Certificate Serial number: {0}",
                                ConsoleCertificateManager.FindConsoleCertificateSerialNumber());
                sb.AppendLine();
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                "Configured Serial number:  {0}",
                                STEnvironment.ConsoleCertificateSerialNumber);
                sb.AppendLine();
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                "Serial numbers {0} match.", result ? "do" : "do not");
                sb.AppendLine();
                // Unlike the console Id check, a serial mismatch is a hard Fail.
                return new ValidationResult(
                    result ? TestResult.Pass : TestResult.Fail,
                    "Certificate Serial Number Test",
                    sb.ToString());
            }
            catch (ArgumentException e)
            {
                return BulidFailResult("Certificate Serial Number Test", sb, e);
            }
            catch (ConfigurationException e)
            {
                return BulidFailResult("Certificate Serial Number Test", sb, e);
            }
            catch (CryptographicException e)
            {
                return BulidFailResult("Certificate Serial Number Test", sb, e);
            }
            catch (IOException e)
            {
                return BulidFailResult("Certificate Serial Number Test", sb, e);
            }
        }           

        private static ValidationResult TestSslConfiguration()
        {
            var sb = new StringBuilder(50);
            if (ConsoleCertificateManager.FindConsoleCertificate() == null)
            {
                sb.AppendLine("No console certificate found.");
                return new ValidationResult(TestResult.Fail, "Console SSL Configuration", sb.ToString());
            }
            try
            {
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                "Checking SSL Configuration of listening port '{0}'.",
                                STEnvironment.ConsoleServicesPort);
                sb.AppendLine("Console certificate must be associated with port.");
                // BitConverter gives "AB-01" for bytes {0xAB, 0x01}; removing the dashes shows
                // "AB01", the same form used for the SSL hash below.
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                "Console Certificate Hash: {0}",
                                BitConverter.ToString(
                                    ConsoleCertificateManager.FindConsoleCertificateHash()).Replace("-",
                                                                                                    string.Empty));
                sb.AppendLine();
                // The SSL binding is looked up by the wildcard address IPAddress.Any together with
                // the configured console services port.
                IPEndPoint endpoint = new IPEndPoint(IPAddress.Any, STEnvironment.ConsoleServicesPort);
                byte[] hash;
                // The HttpApiConfig is disposed right after the lookup, so the hash is taken out
                // while it is still open.
                using (HttpApiConfig httpApiConfig = new HttpApiConfig())
                {
                    var parameters = httpApiConfig.GetSslConfiguration(endpoint);
                    sb.AppendFormat(CultureInfo.CurrentCulture,
                                    parameters != null
                                        ? "SSL port {0} was found."
                                        : "SSL port {0} was not found.", STEnvironment.ConsoleServicesPort);
                    sb.AppendLine();
                    // With no binding found, parameters is null and so is hash.
                    hash = parameters?.GetSslHash();
                }                
                // A null hash formats as an empty value after the label.
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                "SSL Certificate Hash:     {0}",
                                hash != null
                                    ? BitConverter.ToString(
                                    hash).Replace("-", string.Empty)
                                    : null);
                sb.AppendLine();
                // Byte-by-byte comparison with the console certificate's hash, fetched again. A
                // missing binding counts as not configured.
                var same = hash != null && Enumerable.SequenceEqual(hash, ConsoleCertificateManager.FindConsoleCertificateHash());
                sb.AppendFormat(CultureInfo.CurrentCulture,
                                same
                                    ? "SSL port {0} is properly configured."
                                    : "SSL port {0} is not properly configured.", STEnvironment.ConsoleServicesPort);
                sb.AppendLine();
                // Pass only when a binding exists and its hash equals the certificate hash;
                // otherwise Fail.
                return new ValidationResult(
                    same ? TestResult.Pass : TestResult.Fail,
                    "Console SSL Configuration",
                    sb.ToString());
            }
            catch (ArgumentException e)
            {
                return BulidFailResult("Console SSL Configuration", sb, e);
            }
            catch (ConfigurationException e)
            {
                return BulidFailResult("Console SSL Configuration", sb, e);
            }
            catch (CryptographicException e)
            {
                return BulidFailResult("Console SSL Configuration", sb, e);
            }
            catch (IOException e)
            {
                return BulidFailResult("Console SSL Configuration", sb, e);
            }
            catch (Win32Exception e)
            {
                // Only this check also turns Win32Exception into a Fail result.
                return BulidFailResult("Console SSL Configuration", sb, e);
            }
        }

        #endregion
    }
}
