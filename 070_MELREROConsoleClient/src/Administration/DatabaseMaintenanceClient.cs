namespace MELRERO.Console.Client.Administration
{
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Services.Interfaces.Console.Administration.Maintenance;

    /// <summary>
    /// A client for the database maintenance service.
    /// </summary>
    internal sealed class DatabaseMaintenanceClient : System.ServiceModel.ClientBase<IDatabaseMaintenance>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseMaintenanceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// The name of the endpoint configuration element specified in the application config file.
        /// </param>
        /// <param name="remoteAddress">
        /// The location of the service.
        /// </param>
        internal DatabaseMaintenanceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Finds settings for database maintenance.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancel token to use to cancel this operation.
        /// </param>
        /// <returns>
        /// A task that represents the operation.
        /// </returns>
        internal async Task<DatabaseMaintenanceFindOptionsResponse> FindOptionsAsync(CancellationToken cancellationToken)
        {
            // Registering Abort ties cancellation to the channel, because the service call takes
            // no token. When the token fires, Abort tears down the channel and the pending call
            // faults rather than completing. The registration is disposed on exit, so a later
            // cancel does not abort a client that is still in use.
            using var tokenRegistration = cancellationToken.Register(this.Abort);
            // ConfigureAwait(false) avoids resuming on the caller's synchronization context, so a
            // console UI thread that blocks on this task does not deadlock.
            return await this.Channel.FindOptionsAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Runs the AC event database maintenance now.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancel token to use to cancel this operation.
        /// </param>
        /// <returns>
        /// A task that represents the operation.
        /// </returns>
        internal async Task RunACEventNowAsync(CancellationToken cancellationToken)
        {
            // Cancellation aborts the whole client, not just this call. After the token fires, the
            // instance cannot be reused.
            using var tokenRegistration = cancellationToken.Register(this.Abort);
            await this.Channel.RunACEventNowAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Runs the database maintenance now.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancel token to use to cancel this operation.
        /// </param>
        /// <returns>
        /// A task that represents the operation.
        /// </returns>
        internal async Task RunNowAsync(CancellationToken cancellationToken)
        {
            // A token that is already cancelled runs Abort at once during Register, before the
            // call starts.
            using var tokenRegistration = cancellationToken.Register(this.Abort);
            await this.Channel.RunNowAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Updates settings for database maintenance.
        /// </summary>
        /// <param name="request">
        /// The request containing the options to update.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancel token to use to cancel this operation.
        /// </param>
        /// <returns>
        /// A task that represents the operation.
        /// </returns>
        internal async Task UpdateOptionsAsync(DatabaseMaintenanceUpdateOptionsRequest request, CancellationToken cancellationToken)
        {
            // The request goes to the service unchanged. No validation or null check happens here.
            using var tokenRegistration = cancellationToken.Register(this.Abort);
            await this.Channel.UpdateOptionsAsync(request).ConfigureAwait(false);
        }
    }
}
