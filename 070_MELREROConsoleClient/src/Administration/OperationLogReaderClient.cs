using MELRERO.Services.Interfaces.Console.Administration.Logging;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Console.Client.Administration
{
    /// <summary>
    /// The service client for the remote operation log reader.
    /// </summary>
    internal sealed class OperationLogReaderClient : ClientBase<IOperationLogReader>
    {
        internal OperationLogReaderClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Queries the remote operation log, aborting the channel when <paramref name="cancellationToken"/> is cancelled.
        /// </summary>
        internal async Task<OperationLogReaderFindResponse> FindAsync(OperationLogReaderFindRequest request, CancellationToken cancellationToken)
        {
            // Registering Abort means cancellation tears down the channel, which makes the pending
            // call fault instead of completing. The registration is released once the call
            // finishes.
            using (cancellationToken.Register(Abort))
            {
                return await Channel.FindAsync(request).ConfigureAwait(false);
            }
        }
    }
}
