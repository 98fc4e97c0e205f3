/*
 * Thin static wrappers over CheckAccess that the UI calls to test a remote path or an SMTP setup
 * with a given credential. The path check turns a ConsoleClientException into a message string
 * instead of throwing. The SMTP check returns the task directly, so its failures reach the caller
 * through the task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Console.Client;
using MELRERO.Console.Client.Administration;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.UI.Controllers.Credentials
{
    public static class CheckAccessController
    {
        public static async Task<string> PathCheckAsync(string path, EnvelopedCmsCredential credential,
            CancellationToken cancellationToken)
        {
            try
            {
                return await CheckAccess.CheckPathAccessAsync(path, credential, cancellationToken).ConfigureAwait(false);
            }
            catch (ConsoleClientException exception)
            {
                Trace.Out().Error(exception);
                // A timeout wrapped inside the client exception gets a fixed resource message; any
                // other client failure shows the exception's own message.
                return exception.InnerException is TimeoutException
                    ? Properties.Resources.RemotePathTimedout
                    : exception.Message;
            }
        }

        public static Task<SmtpCheckResult> SmtpCheckAsync(bool authenticated, string body,
            EnvelopedCmsCredential credential, bool enableSsl, string host, int port, string recipient, string sender,
            string subject, CancellationToken cancellationToken)
        {
            return CheckAccess.CheckSmtpAccessAsync(authenticated, body, credential, enableSsl, host, port, recipient,
                sender, subject, cancellationToken);
        }
    }
}
