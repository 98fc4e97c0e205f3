namespace MELRERO.Console.Client.Administration
{
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Services.Interfaces.Console.Administration;

    /// <summary>
    /// A client for the inter-console authentication service.
    /// </summary>
    internal sealed class InterConsoleAuthenticationClient : ClientBase<IInterConsoleAuthentication>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InterConsoleAuthenticationClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// The name of the endpoint configuration element specified in the application config file.
        /// </param>
        /// <param name="remoteAddress">
        /// The location of the service.
        /// </param>
        internal InterConsoleAuthenticationClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Finds trust information.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancel token to use to cancel this operation.
        /// </param>
        /// <returns>
        /// A task that represents the operation.
        /// </returns>
        internal async Task<FindTrustResponse> FindTrustAsync(CancellationToken cancellationToken)
        {
            // Cancellation aborts the channel, because the trust call takes no token. The aborted
            // call surfaces as a faulted task rather than a cancelled one.
            using var tokenRegistration = cancellationToken.Register(this.Abort);
            return await this.Channel.FindTrustAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Updates trust information.
        /// </summary>
        /// <param name="request">
        /// The request containing the trust information to update.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancel token to use to cancel this operation.
        /// </param>
        /// <returns>
        /// A task that represents the operation.
        /// </returns>
        internal async Task<UpdateTrustResponse> UpdateTrustAsync(UpdateTrustRequest request, CancellationToken cancellationToken)
        {
            using var tokenRegistration = cancellationToken.Register(this.Abort);
            // Errors are not translated to ConsoleClientException here. Callers must handle WCF
            // communication and timeout exceptions themselves.
            return await this.Channel.UpdateTrustAsync(request).ConfigureAwait(false);
        }
    }
}
