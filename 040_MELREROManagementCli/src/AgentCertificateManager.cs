/*
 * Creates agent certificate requests, installs the issued responses and hands certificate
 * distribution and trust revocation to the PKI configuration layer. CreateAgentCertificateRequest
 * makes a new 2048-bit RSA key in its own container and turns it into a request with fixed key
 * usage and extended key usage extensions. AcceptAgentCertificateResponse later installs the
 * response. Both pass the same "Request" label and LocalMachine location to CertificateRequestor.
 * The two async methods echo their arguments to the console and then delegate to
 * PkiCertificateConfiguration.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Management.Cli.Properties;

namespace MELRERO.Management.Cli
{
    using Console = System.Console;

    /// <summary>
    /// Creates agent certificates.
    /// </summary>
    internal static class AgentCertificateManager
    {
        #region Methods

        internal static void AcceptAgentCertificateResponse(byte[] certBuffer)
        {
            Argument.NotNull(certBuffer, nameof(certBuffer));

            // The response goes into the LocalMachine personal (My) store, with the same "Request"
            // label and location that CreateAgentCertificateRequest passes to GenerateRequest.
            CertificateRequestor.InstallResponse(
                StoreName.My,
                StoreLocation.LocalMachine,
                certBuffer,
                "Request",
                StoreLocation.LocalMachine);
        }
        
        internal static byte[] CreateAgentCertificateRequest(string agentId, string[] subjectAlternativeNames)
        {
            Argument.NotNullOrEmpty(agentId, nameof(agentId));

            // Server and client authentication are the standard TLS extended key usages. All three
            // identifiers go into one enhanced key usage extension marked critical.
            var serverAuthentication = new Oid("1.3.6.1.5.5.7.3.1");
            var certificateRequestAuthentication = new Oid("1.3.6.1.4.1.27623.10.3");
            var clientAuthentication = new Oid("1.3.6.1.5.5.7.3.2");

            // * KeyAgreement is for ECC curves
            // * KeyEncpherment is for RSA
            // * DigitalSignature is for signing (both)
            var keyUsage = X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyAgreement | X509KeyUsageFlags.KeyEncipherment;
            var extensions = new X509ExtensionCollection
            {
                new X509KeyUsageExtension(keyUsage, true),
                new X509EnhancedKeyUsageExtension(
                    new OidCollection { clientAuthentication, serverAuthentication, certificateRequestAuthentication },
                    true),
            };

            // The subject alternative name extension is added, non-critical, only when at least
            // one name is given. Null and empty arrays both leave it out.
            if ((subjectAlternativeNames != null) && (subjectAlternativeNames.Length != 0))
            {
                extensions.Add(new X509SubjectAlternativeNameExtension(subjectAlternativeNames, false));
            }

            // Appending UtcNow.Ticks gives each call a new container, so a second request for the
            // same agent does not reuse the earlier key. For example, agent "a1" yields
            // "a1_agent_" followed by the current tick count.
            var containerName = string.Format(CultureInfo.InvariantCulture, "{0}_agent_{1}", agentId, DateTime.UtcNow.Ticks);

            // Container name is derived from the unique agent identifier.
            using (RSACryptoServiceProvider key = Capi.CreateRsaKey(2048, containerName, exportable: true, algorithm: KeyNumber.Exchange))
            {
                try
                {
                    string subject = string.Format(
                        CultureInfo.InvariantCulture,
                        "CN={0}, OU=MELRERO Agent",
                        agentId);

                    return CertificateRequestor.GenerateRequest(
                        subject,
                        key,
                        HashAlgorithmName.SHA256,
                        extensions,
                        "Request",
                        StoreLocation.LocalMachine);
                }
                catch (Exception)
                {
                    // When request generation fails, the new key container is deleted before the
                    // exception is rethrown. On success nothing here deletes the container.
                    Capi.DeleteKeyContainer(key.CspKeyContainerInfo, true);
                    throw;
                }
            }
        }

        internal static async Task DistributeCertificateAsync(string fileName, string storeName, CancellationToken cancellationToken)
        {
            Argument.NotEmpty(fileName, nameof(fileName));
            Argument.NotEmpty(storeName, nameof(storeName));

            Console.WriteLine(Resources.CommandDistributeCertificate);
            OutputFormat.ShowFileName(fileName);
            Console.WriteLine(Resources.ArgumentStoreName_1, storeName);

            // The certificate is loaded from the file and disposed once distribution completes,
            // faults or is cancelled.
            using (var certificate = new X509Certificate2(fileName))
            {
                await PkiCertificateConfiguration.DistributeCertificateAsync(certificate, storeName, cancellationToken).ConfigureAwait(false);
            }
        }

        internal static Task RevokeCertificateTrustAsync(string thumbprint, string storeName, CancellationToken cancellationToken)
        {
            Argument.NotEmpty(thumbprint, nameof(thumbprint));
            Argument.NotEmpty(storeName, nameof(storeName));

            Console.WriteLine(Resources.CommandRevokeTrust);
            Console.WriteLine(Resources.ArgumentThumbprint_1, thumbprint);
            Console.WriteLine(Resources.ArgumentStoreName_1, storeName);

            // The task is returned rather than awaited, so errors from the revocation surface
            // where the caller awaits it.
            return PkiCertificateConfiguration.RevokeCertificateTrustAsync(thumbprint, storeName, cancellationToken);
        }
        
        #endregion Methods
    }
}
