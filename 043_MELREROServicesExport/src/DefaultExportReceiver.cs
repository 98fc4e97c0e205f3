/*
 * Forwards a serialized result stream to a remote console's result sink over WCF. The remote
 * console is accepted only when its certificate is already in the trusted-consoles store. The sink
 * is created once in the constructor with the nested validator attached, and ReceiveResultsAsync
 * passes each stream to it unchanged.
 */
using System;
using System.Globalization;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.CA;
using MELRERO.Console.Client.Results;
using MELRERO.Core;
using MELRERO.Services.Export.Properties;

namespace MELRERO.Services.Export
{
    using Engines = MELRERO.Engines;

    /// <summary>
    ///     Sends the results to another console.
    /// </summary>
    internal sealed class DefaultExportReceiver : IExportReceiver
    {
        private readonly Engines.IResultSink _resultSink;

        internal DefaultExportReceiver( Uri targetEndPoint )
        {
            // The sink is built once, so each ReceiveResultsAsync call reuses it along with the
            // validator passed here.
            _resultSink = ResultSink.CreateRemote( new EndpointAddress( targetEndPoint ), new TrustedConsolesCertificateValidator() );
        }

        /// <inheritdoc />
        public Task ReceiveResultsAsync( Stream stream, CancellationToken cancellationToken ) => _resultSink.AddAsync( stream, cancellationToken );

        /// <summary>
        ///     Ensures the certificate of the receiving console is trusted.
        /// </summary>
        private sealed class TrustedConsolesCertificateValidator : X509CertificateValidator
        {
            /// <inheritdoc />
            public override void Validate( X509Certificate2 certificate )
            {
                Argument.NotNull( certificate, nameof( certificate ) );
                using (X509Store trustedConsoles = ConsoleCertificateStores.OpenTrustedConsoles( false ))
                {
                    // Membership is the only test: a certificate found in the store passes, and
                    // any other throws below with its subject in the message, after the store has
                    // been disposed.
                    if (trustedConsoles.Certificates.Contains( certificate ))
                    {
                        return;
                    }
                }
                throw new SecurityTokenValidationException(
                    String.Format(
                        CultureInfo.CurrentCulture,
                        Resources.ConsoleNotTrusted_1,
                        certificate.Subject ) );
            }
        }
    }
}
