namespace MELRERO.Services.Deployment
{
    using System;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.Host;
    using MELRERO.Services.Deployment.Tracker;
    using MELRERO.Services.VirtualDeployment;
    using MELRERO.ServiceModel;

    /// <summary>
    /// Manages the lifetime of the <see cref="VirtualDeploymentService"/>.
    /// </summary>
    public sealed class VirtualDeploymentComponent : IHostedComponent, IDisposable
    {
        private ServiceHost _serviceHost;

        /// <summary>
        /// Causes the underlying component to shut down asynchronously (if possible).
        /// </summary>
        /// <param name="timeout">
        /// The amount of time to allow for the shutdown process to complete.
        /// </param>
        /// <returns>
        /// A task which represents the asynchronous operation.
        /// </returns>
        /// <remarks>
        /// If the component does not complete shutdown within the specified timeout
        /// the underlying component will be 'aborted'. If an underlying component
        /// does not support asynchronous operations by design (because its shut
        /// downprocess executes so quickly), the timeout will be ignored.
        /// </remarks>
        public async Task ShutdownAsync(TimeSpan timeout)
        {
            if (_serviceHost != null)
            {
                // As in the deployment component, the caller's timeout is passed to CloseAsync,
                // and the reference is cleared only after a completed close.
                await _serviceHost.CloseAsync(timeout).ConfigureAwait(false);
                _serviceHost = null;
            }
        }

        /// <summary>
        /// Causes the underlying component to start execution asynchronously.
        /// </summary>
        /// <param name="host">
        /// The service host.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// A task representing this asynchronous operation.
        /// </returns>
        public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
        {
            // Configuration must be built and handed to Initialize before the host opens, so the
            // first call sees it.
            var configuration = new VirtualDeploymentServiceConfiguration(
                 STEnvironment.ArrivalsDirectory,
                 STEnvironment.DataFilesDirectory,
                 STEnvironment.EsxGateThrottle,
                 STEnvironment.VirtualDeploymentTimeout,
                 STEnvironment.WebServiceClientTimeout);

            VirtualDeploymentService.Initialize(configuration);

            // Local named pipe endpoint, separate from the agent deployment endpoint.
            var address = new Uri("net.pipe://localhost/ST/Console/VirtualDeployment/");
            this._serviceHost = new ServiceHost(typeof(VirtualDeploymentService), address);
            await this._serviceHost.OpenAsync().ConfigureAwait(false);
            // The manager is created only after the host has opened; if opening throws, it is
            // never created.
            VirtualDeploymentManager.Create(new TrackingClient());
            return ComponentState.Running;
        }

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            if (_serviceHost != null)
            {
                ((IDisposable)_serviceHost).Dispose();
                // Cleared so ShutdownAsync after Dispose does nothing.
                _serviceHost = null;
            }
        }
    }
}
