/*
 * Sends result streams to a remote receiver endpoint, using a fresh ReceiverClient configured from
 * the "ResultsReceiverService" endpoint entry.
 */
using System;
using System.IdentityModel.Selectors;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.ServiceModel;

namespace MELRERO.Console.Client.Results
{
    using Engines = MELRERO.Engines;

    internal sealed class RemoteResultSink : Engines.IResultSink
    {
        private const string RemoteEndpointConfigurationName = "ResultsReceiverService";

        private readonly EndpointAddress _endpointAddress;
        private readonly X509CertificateValidator _validator;

        internal RemoteResultSink(EndpointAddress endpointAddress, X509CertificateValidator validator)
        {
            _endpointAddress = endpointAddress;
            _validator = validator;
        }

        /// <summary>
        /// Creates and disposes a client on each call, so no channel is shared between uploads. The
        /// receiver's response is awaited but discarded.
        /// </summary>
        public async Task AddAsync(Stream result, CancellationToken cancellationToken)
        {
            using (var client = new ReceiverClient(RemoteEndpointConfigurationName, _endpointAddress, _validator))
            {
                await client.ReceiveResultsAsync(result, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
