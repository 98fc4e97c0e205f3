/*
 * Connects to a remote console's inter-console authentication service over WCF, either to fetch
 * that console's certificate or to renew the locally stored trusted console certificate. To renew,
 * every trusted certificate in the store is ranked and tried in turn. For each one, a random GUID
 * is encrypted with the certificate's public key and sent as a challenge, and the response is
 * accepted only if it echoes that GUID. The returned certificate bytes must then verify against
 * the same certificate's key before they are committed. Communication and timeout failures are
 * logged and become null responses, so the remote calls report null or false instead of throwing.
 */
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Console.Client.Properties;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Data.Services.Configuration;
using MELRERO.Services.Interfaces.Console.Administration;
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Console.Client.Administration
{
    /// <summary>
    /// Provides communication with other trusted consoles.
    /// </summary>
    public static class InterConsoleTrust
    {
        // The name of the endpoint configuration in App.config.
        private const string EndpointConfigurationName = "InterConsoleAuthenticationService";

        /// <summary>
        /// Finds the certificate trust for the remote console.
        /// </summary>
        /// <param name="settings">The <see cref="DataRollupSettings"/> that contains the remote machine name to authenticate the server.</param>
        /// <param name="cancellationToken">The optional <see cref="CancellationToken"/>.</param>
        /// <returns>The <see cref="X509Certificate2"/>.</returns>
        public static async Task<X509Certificate2> FindTrustAsync(DataRollupSettings settings, CancellationToken cancellationToken)
        {
            Argument.NotNull(settings, "settings");

            // The same URI is built again in UpdateTrustAsync, so both calls reach the same remote
            // endpoint.
            Uri uri = STEnvironment.BuildInterConsoleAuthenticationUri(settings);
            FindTrustResponse response = null;

            try
            {
                // A new client is created and disposed for each call, so no channel state is kept
                // between requests.
                using (var client = new InterConsoleAuthenticationClient(EndpointConfigurationName, new EndpointAddress(uri)))
                {
                    response = await client.FindTrustAsync(cancellationToken).ConfigureAwait(false);
                }
            }
            catch (CommunicationException ex)
            {
                // Swallowing the exception leaves response null, so the caller receives null
                // instead of an exception.
                Trace.Out().Error(ex);
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
            }

            // The response carries raw certificate bytes, which are turned into a new
            // X509Certificate2 here.
            return response == null ? null : new X509Certificate2(response.Certificate);
        }

        /// <summary>
        /// Updates the trusted certificate for the target console.
        /// </summary>
        /// <param name="settings">The <see cref="DataRollupSettings"/> that contains the remote machine name to authenticate the server.</param>
        /// <param name="cancellationToken">The optional <see cref="CancellationToken"/>.</param>
        /// <returns>A task.</returns>
        public static async Task<bool> UpdateTargetConsoleCertificateAsync(DataRollupSettings settings, CancellationToken cancellationToken)
        {
            Argument.NotNull(settings, "settings");

            // These certificates are reset in the finally block below, whichever way the method
            // exits.
            X509Certificate2Collection certs = TrustedConsoleCertificate.FindAll();
            // An empty store returns false before any network call is made.
            if (certs.Count == 0)
            {
                Trace.Out().Error("No trusted console certificates exist in the store. Inter-console operations may fail.");
                return false;
            }

            try
            {
                // Certificates whose names match the host sort first, because true sorts above
                // false when descending, and ties go to the latest NotBefore. For example, with
                // two matching certificates issued in different years, the newer one is tried
                // first.
                foreach (X509Certificate2 cert in certs
                    .Cast<X509Certificate2>()
                    .OrderByDescending(cert => IsNameOrAlternateNameMatch(cert, settings.HostName))
                    .ThenByDescending(cert => cert.NotBefore))
                {
                    // A fresh GUID per attempt means a reply to an earlier challenge cannot match
                    // this one.
                    Guid challengeUid = Guid.NewGuid();
                    UpdateTrustRequest ct = CreateRegistrationChallenge(cert, challengeUid);
                    UpdateTrustResponse result = await UpdateTrustAsync(settings, ct, cancellationToken).ConfigureAwait(false);
                    // Only a holder of the matching RSA private key can decrypt the challenge and
                    // echo the GUID. A failed call or a mismatch only logs a warning, and the loop
                    // moves on to the next certificate.
                    if (result == null || result.ResponseUid != challengeUid)
                    {
                        Trace.Out().Warning("Unable to validate identify of remote roll-up console with cert: {0}, expiring on {1}, thumbprint {2}.", cert.SubjectName.Name, cert.NotAfter, cert.Thumbprint);
                    }
                    else if (result.NewCertificate != null)
                    {
                        // This HashAlgorithmName value is a fallback if the existing certificate
                        // signature algorithm isn't recognized.
                        HashAlgorithmName hashAlgorithmName = cert.SignatureAlgorithm.Value.FromCompatibleRsaOid() ?? HashAlgorithmName.SHA1;
                        // A bad signature throws instead of trying the next certificate, but the
                        // finally block still resets all certificates.
                        if (!cert.VerifyData(result.NewCertificate, result.Signature, hashAlgorithmName))
                        {
                            throw new InvalidOperationException(Resources.InvalidSignatureOnNewCert);
                        }

                        // The first certificate that verifies is committed, and the method returns
                        // at once without trying the rest.
                        using (var newTrustedCert = new X509Certificate2(result.NewCertificate))
                        {
                            TrustedConsoleCertificate.Commit(newTrustedCert);
                            return true;
                        }
                    }
                }
            }
            finally
            {
                // Reset releases the resources of every certificate in the collection, whether the
                // method returned normally or threw.
                foreach (X509Certificate2 c in certs)
                {
                    c.Reset();
                }
            }

            // This line is reached when every challenge failed, or when the challenges passed but
            // no response carried a new certificate.
            Trace.Out().Error("None of the trusted console certificates were updated. Inter-console operations may fail.");

            return false;
        }

        /// <summary>
        /// Encrypts the GUID's 16 bytes with PKCS#1 padding and sends the thumbprint, so the remote
        /// side can tell which of its keys should decrypt the challenge.
        /// </summary>
        private static UpdateTrustRequest CreateRegistrationChallenge(X509Certificate2 cert, Guid challengeUid)
        {
            byte[] encryptedUid;
            using (RSA rsa = cert.GetRSAPublicKey())
            {
                encryptedUid = rsa.Encrypt(challengeUid.ToByteArray(), RSAEncryptionPadding.Pkcs1);
            }

            return new UpdateTrustRequest
            {
                Challenge = encryptedUid,
                Thumbprint = cert.Thumbprint
            };
        }

        private static bool IsNameOrAlternateNameMatch(X509Certificate2 certificate, string remoteEndpoint)
        {
            IPAddress ipAddress;
            if (IPAddress.TryParse(remoteEndpoint, out ipAddress))
            {
                X509SubjectAlternativeNameExtension ext = ConsoleCertificateManager.FindCertificateSubjectAlternativeNames(certificate);
                // Without the subject alternative name extension, an IP address cannot match.
                if (ext == null)
                {
                    return false;
                }

                return ext.IPAddresses.Any(address => address.Equals(ipAddress));
            }
            else
            {
                // Host names are compared case-insensitively, first with the DNS name and then
                // with the simple name, before the alternative names are checked.
                if (string.Equals(certificate.GetNameInfo(X509NameType.DnsName, false), remoteEndpoint, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                else if (string.Equals(certificate.GetNameInfo(X509NameType.SimpleName, false), remoteEndpoint, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                X509SubjectAlternativeNameExtension ext = ConsoleCertificateManager.FindCertificateSubjectAlternativeNames(certificate);
                if (ext == null)
                {
                    return false;
                }

                return ext.DnsNames.Any(name => string.Equals(name, remoteEndpoint, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Called once per candidate certificate, each time over a new client connection.
        /// </summary>
        private static async Task<UpdateTrustResponse> UpdateTrustAsync(DataRollupSettings settings, UpdateTrustRequest challenge, CancellationToken cancellationToken)
        {
            Uri uri = STEnvironment.BuildInterConsoleAuthenticationUri(settings);
            UpdateTrustResponse response = null;

            try
            {
                using (var client = new InterConsoleAuthenticationClient(EndpointConfigurationName, new EndpointAddress(uri)))
                {
                    // As in FindTrustAsync, CommunicationException and TimeoutException are caught
                    // here, so a failed attempt yields a null response.
                    response = await client.UpdateTrustAsync(challenge, cancellationToken).ConfigureAwait(false);
                }
            }
            catch (CommunicationException ex)
            {
                Trace.Out().Error(ex);
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
            }

            return response;
        }
    }
}
