using MELRERO.Core.Net.Http;
using MELRERO.Core.Security;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms
{
    /// <summary>Accepts certificates of remote servers.</summary>
    internal static class AcceptCertificatePresenter
    {
        #region Methods...

        /// <summary>Gets the thumbprint of a server's certificate.</summary>
        /// <param name="owner">An owner window.</param>
        /// <param name="dnsEntry">The DNS entry to obtain the certificate's thumbprint of.</param>
        /// <param name="port">The port the server is connected on.</param>
        /// <param name="existingThumbprint">The existing thumbprint of the certificate, if one exists.</param>
        /// <param name="credential">The credential to access the server with if acceptance is required.</param>
        /// <returns>
        /// Returns the existing thumbprint if the certificate is unchanged, the thumbprint of the server's
        /// certificate if accepted, or null otherwise.
        /// </returns>
        internal static async Task<byte[]> GetUserValidatedCertificateThumbprintAsync(IWin32Window owner, string dnsEntry, int port, byte[] existingThumbprint, Credential credential)
        {
            // Connect to the machine to pick up the thumbprint of its certificate
            using (var certificate = await GetCertificateAsync(dnsEntry, port, credential).ConfigureAwait(true))
            {
                // Comparing the raw hash bytes lets an unchanged certificate through without
                // prompting; a null existing thumbprint always leads to the acceptance check.
                if (existingThumbprint != null && certificate.GetCertHash().SequenceEqual(existingThumbprint))
                {
                    // The certificate has not changed, return the existing thumbprint to the caller
                    return existingThumbprint;
                }

                // Prompt the user whether to accept the certificate
                return PromptForUserAcceptance(owner, certificate) ? certificate.GetCertHash() : null;
            }
        }

        /// <summary>Prompts the user to accept a certificate.</summary>
        /// <param name="owner">An owner of the dialog.</param>
        /// <param name="certificate">The certificate to validate.</param>
        /// <returns>Whether the user accepted the certificate.</returns>
        internal static bool PromptForUserAcceptance(IWin32Window owner, X509Certificate2 certificate)
        {
            string verifyCertificate(bool useMachineContext)
            {
                using var chain = new X509Chain(useMachineContext);
                chain.ChainPolicy.RevocationMode = X509RevocationMode.Offline; // Avoid web-based revocation checks
                // With revocation checks kept offline, an unknown revocation status is ignored so
                // it alone does not fail the chain.
                chain.ChainPolicy.VerificationFlags |= X509VerificationFlags.IgnoreEndRevocationUnknown | X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown | X509VerificationFlags.IgnoreRootRevocationUnknown;
                // Null means the chain built; otherwise the status messages are joined, one per
                // line, for display in the dialog.
                return chain.Build(certificate) ? null : string.Join(Environment.NewLine, chain.ChainStatus.Select(s => s.StatusInformation.Trim()));
            }

            // Check if it's valid
            var result = verifyCertificate(true);

            // It is valid if we have no result either in the machine or user stores
            if (result == null || verifyCertificate(false) == null)
            {
                // A chain that builds in either the machine or the user context counts as trusted,
                // so no prompt is shown.
                return true;
            }

            // Only the machine-context errors are shown to the user, since a user-context success
            // would already have returned.
            using (var dialog = new AcceptCertificateForm(certificate, result))
            {
                return dialog.ShowDialog(owner) == DialogResult.Yes;
            }
        }

        /// <summary>Gets the certificate the specified host uses.</summary>
        /// <param name="dnsEntry">The DNS entry to obtain the certificate for.</param>
        /// <param name="port">The port to obtain the certificate on.</param>
        /// <param name="credential">The credential to use when querying the host.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        private static async Task<X509Certificate2> GetCertificateAsync(string dnsEntry, int port, Credential credential)
        {
            ICredentials networkCredential;
            // The secure password wrapper is disposed once the network credential has been built
            // from it.
            using (var securePassword = credential.Password.FromSecureData())
            {
                networkCredential = new NetworkCredential(credential.UserName, securePassword);
            }
            X509Certificate2 certificate = null;
            var certificateRejected = false;
            bool callback(object sender, X509Certificate serverCertificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
            {
                // The certificate is captured before deciding, so it is available even when the
                // handshake is refused.
                certificate = new X509Certificate2(serverCertificate);

                // Only continue the request (and send the credential) over a connection the platform validates
                certificateRejected = sslPolicyErrors != System.Net.Security.SslPolicyErrors.None;
                return !certificateRejected;
            }

            try
            {
                // The callback rejects untrusted certificates, so the credential is only sent once
                // the platform accepts the server.
                using (var handler = new WebRequestHandler() { Credentials = networkCredential, ServerCertificateValidationCallback = callback })
                using (var client = new HttpClient(handler, false))
                {
                    client.AddUserAgent();
                    // A HEAD request is enough to complete the TLS handshake; the response itself
                    // is discarded.
                    using (var headMessage = new HttpRequestMessage() { Method = HttpMethod.Head, RequestUri = new UriBuilder { Scheme = Uri.UriSchemeHttps, Host = dnsEntry, Port = port }.Uri })
                    using (await client.SendAsync(headMessage).ConfigureAwait(false))
                    {
                    }
                }
            }
            catch (HttpRequestException) when (certificateRejected && certificate != null)
            {
                // The certificate was captured during the handshake and is left for the user to accept
            }

            // Null when no handshake reached the callback; other request failures propagate as
            // exceptions.
            return certificate;
        }

        #endregion
    }
}
