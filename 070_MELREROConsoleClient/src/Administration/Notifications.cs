namespace MELRERO.Console.Client.Administration
{
    using System;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects.Configuration;

    /// <summary>
    /// Provides notifications to administrative services.
    /// </summary>
    public static class Notifications
    {
        /// <summary>
        /// This must match an endpoint element name in the application config file, or client
        /// construction fails.
        /// </summary>
        private const string EndpointConfigurationName = "AdministrationService";

        /// <summary>
        /// Broadcasts the message to administrative services that data has changed in the data store.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancel token to use to cancel this operation.
        /// </param>
        /// <returns>
        /// A task that represents the operation.
        /// </returns>
        public static Task NotifyCatalogChangedAsync(CancellationToken cancellationToken)
        {
            // Only the started operation is chosen here. Client creation and error translation are
            // shared in StartChangedAsync.
            return StartChangedAsync((AdministrationClient client, CancellationToken ct) => client.StartCatalogDataChangedAsync(ct), cancellationToken);
        }

        /// <summary>
        /// Broadcasts the message to administrative services that data has changed in the configuration data store.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancel token to use to cancel this operation.
        /// </param>
        /// <returns>
        /// A task that represents the operation.
        /// </returns>
        public static Task NotifyConfigurationChangedAsync(CancellationToken cancellationToken)
        {
            return StartChangedAsync((AdministrationClient client, CancellationToken ct) => client.StartConfigurationChangedAsync(ct), cancellationToken);
        }

        /// <summary>
        /// A new client is opened for each notification and disposed afterwards, so no channel
        /// state carries over between calls.
        /// </summary>
        private static async Task StartChangedAsync(Func<AdministrationClient, CancellationToken, Task> startChangedAsync, CancellationToken cancellationToken)
        {
            try
            {
                // Construction sits inside the try, so WCF communication failures while creating
                // the client are also translated.
                using var client = new AdministrationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.AdministrativeServiceUri));
                await startChangedAsync(client, cancellationToken).ConfigureAwait(false);
            }
            catch (CommunicationException exception)
            {
                // Communication and timeout failures become ConsoleClientException with the
                // original as the inner exception. Other exception types propagate unchanged.
                throw new ConsoleClientException(exception.Message, exception);
            }
            catch (TimeoutException exception)
            {
                throw new ConsoleClientException(exception.Message, exception);
            }
        }
    }
}
