using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data.Services.Logging;
using MELRERO.Services.Interfaces.Console.Administration.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Console.Client.Administration
{
    /// <summary>
    /// Provides a means to query the log from a remote console.
    /// </summary>
    public static class OperationLogReader
    {
        private const string EndpointConfigurationName = "OperationLogReaderService";

        /// <summary>
        /// Queries the operation log at the remote console using supplied <paramref name="filters"/>.
        /// </summary>
        /// <param name="filters">The <see cref="OperationLogFilters"/> to use when querying the log.</param>
        /// <param name="cancellationToken">The optional <see cref="CancellationToken"/>.</param>
        /// <returns>A <see cref="Task{TResult}"/> with results set to the found <see cref="OperationLog"/> objects.</returns>
        public static async Task<IReadOnlyList<OperationLog>> FindAsync(OperationLogFilters filters, CancellationToken cancellationToken)
        {
            OperationLogReaderFindResponse response;

            try
            {
                using (var client = new OperationLogReaderClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.OperationLogReaderServiceUri)))
                {
                    response = await client.FindAsync(new OperationLogReaderFindRequest(filters), cancellationToken).ConfigureAwait(false);
                }
            }
            catch (CommunicationException ex)
            {
                // Both communication and timeout failures are wrapped in ConsoleClientException,
                // so callers handle a single exception type. The original is kept as the inner
                // exception.
                throw new ConsoleClientException(ex.Message, ex);
            }
            catch (TimeoutException ex)
            {
                throw new ConsoleClientException(ex.Message, ex);
            }

            // This line is reached only when the call returned, so response is always assigned
            // here.
            return response.ToOperationLogs();
        }
    }
}
