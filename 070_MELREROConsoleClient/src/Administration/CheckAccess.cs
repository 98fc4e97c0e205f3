using System;
using System.Globalization;
using System.Net;
using System.Net.Mail;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Interfaces.Console.Administration;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Console.Client.Properties;

namespace MELRERO.Console.Client.Administration {
    /// <summary>
    /// Each call opens its own short-lived client, so no channel is shared between calls or
    /// threads.
    /// </summary>
    public static class CheckAccess
    {
        /// <summary>
        /// Must match an endpoint name in the application configuration, or the client constructor
        /// throws.
        /// </summary>
        private const String EndpointConfigurationName = "CheckAccessService";

        /// <exception cref="ArgumentNullException"><paramref name="path"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="path"/> is empty.</exception>
        /// <exception cref="ConsoleClientException">An error occurred while communicating with the remote server.</exception>
        /// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        public static async Task<String> CheckPathAccessAsync(String path, EnvelopedCmsCredential credential, CancellationToken cancellationToken) {
            // Checked before any client is created, so a bad path never reaches the network.
            Argument.NotNullOrEmpty(path, "path");

            // A null credential stays null, so the service checks the path without explicit
            // credentials. Otherwise it is wrapped in the service's own credential type.
            var serviceCredential = (credential == null)
                ? null
                : new ServiceCredential(credential);

            // Communication and timeout failures reach the caller only as ConsoleClientException.
            // OperationCanceledException is not caught and passes through.
            try {
                // Dispose closes the client. On a faulted channel, Close can itself throw a
                // CommunicationException, which the catch below also wraps.
                using (var client = new CheckAccessClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.CheckAccessServiceUri)))
                    return await client.CheckPathAccessAsync(path, serviceCredential, cancellationToken).ConfigureAwait(false);
            } catch (CommunicationException ex) {
                throw new ConsoleClientException(ex.Message, ex);
            } catch (TimeoutException ex) {
                throw new ConsoleClientException(ex.Message, ex);
            }
        }

        /// <exception cref="ArgumentNullException"><paramref name="body"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="body"/> is empty.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="host"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="host"/> is empty.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="port"/> is less than zero.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="recipient"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="recipient"/> is empty.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="sender"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="sender"/> is empty.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="subject"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="subject"/> is empty.</exception>
        /// <exception cref="TimeoutException">The timeout elapsed before the operation could complete. The time allotted to this operation may have been a portion of a longer timeout.</exception>
        /// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        public static async Task<SmtpCheckResult> CheckSmtpAccessAsync(Boolean authenticated, String body, EnvelopedCmsCredential credential, Boolean enableSsl, String host, Int32 port, String recipient, String sender, String subject, CancellationToken cancellationToken) {
            // All string inputs must be non-empty. Port zero passes this check, and only negative
            // values are rejected.
            Argument.NotNullOrEmpty(body, "body");
            Argument.NotNullOrEmpty(host, "host");
            Argument.Nonnegative(port, "port");
            Argument.NotNullOrEmpty(recipient, "recipient");
            Argument.NotNullOrEmpty(sender, "sender");
            Argument.NotNullOrEmpty(subject, "subject");

            // The body sent is the caller's text wrapped by a four-argument resource format: body,
            // line break, host and port. This lets the received message show which server settings
            // produced it.
            var request = new CheckSmtpAccessRequest {
                 Authenticated = authenticated,
                 Body = String.Format(CultureInfo.CurrentCulture, Resources.DiagnosticEmailWrapper_4, body, Environment.NewLine, host, port),
                 Credential = (credential == null) ? null : new ServiceCredential(credential),
                 EnableSsl = enableSsl,
                 Host = host,
                 Port = port,
                 Recipient = recipient,
                 Sender = sender,
                 Subject = subject
            };

            // Unlike the path check, this method reports communication and timeout failures
            // through the returned result instead of throwing. Callers inspect the result rather
            // than catching.
            try {
                CheckSmtpAccessResponse response;

                // A new client is created for every check, so changed settings take effect on the
                // next call.
                using (var client = new CheckAccessClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.CheckAccessServiceUri)))
                    response = await client.CheckSmtpAccessAsync(request, cancellationToken).ConfigureAwait(false);

                // The service's outcome is passed through unchanged.
                return new SmtpCheckResult(response.Error, response.FailedRecipient, response.Status);
            } catch (CommunicationException ex) {
                // A communication failure is reported against the intended recipient, with
                // ConnectFailure as the status.
                return new SmtpCheckResult(ex.Message, recipient, WebExceptionStatus.ConnectFailure);
            } catch (TimeoutException ex) {
                // A timeout is also reported against the intended recipient, carrying the
                // exception message as the error.
                return new SmtpCheckResult(ex.Message, recipient, WebExceptionStatus.Timeout);
            }
        }
    }
}
