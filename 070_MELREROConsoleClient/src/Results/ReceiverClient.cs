/*
 * WCF client for the results receiver service, used by RemoteResultSink to upload one result
 * stream per call. It can optionally install a custom validator for the server's SSL certificate.
 */
using System;
using System.IdentityModel.Selectors;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.ServiceModel;
using System.ServiceModel.Security;
using MELRERO.Core.Diagnostics;
using MELRERO.Services.Interfaces.Console;
using MELRERO.Services.Interfaces.Console.Results;

namespace MELRERO.Console.Client.Results
{
    internal sealed class ReceiverClient : ClientBase<IReceiver>
    {
        /// <summary>
        /// When a validator is given, server SSL certificate checks switch to Custom mode with that
        /// validator. With null, the endpoint configuration settings stay in force.
        /// </summary>
        internal ReceiverClient(string endpointConfigurationName, EndpointAddress remoteAddress, X509CertificateValidator validator) : base(endpointConfigurationName, remoteAddress)
        {
            if (validator != null)
            {
                this.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication();
                this.ClientCredentials.ServiceCertificate.SslCertificateAuthentication.CertificateValidationMode = X509CertificateValidationMode.Custom;
                this.ClientCredentials.ServiceCertificate.SslCertificateAuthentication.CustomCertificateValidator = validator;
            }
        }

        public async Task<ReceiveResultsResponse> ReceiveResultsAsync(Stream results, CancellationToken cancellationToken)
        {
            // Cancelling the token aborts the whole client, which ends the pending call. The
            // registration is disposed when the call finishes, so a later cancellation does not
            // abort it.
            using (cancellationToken.Register(this.Abort))
            {
                return await this.Channel.ReceiveResultsAsync(results).ConfigureAwait(false);
            }
        }
    }
}
