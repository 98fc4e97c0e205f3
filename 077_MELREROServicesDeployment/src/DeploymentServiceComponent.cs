namespace MELRERO.Services.Deployment
{
    using System;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Host;
    using MELRERO.Services.VirtualDeployment;
    using MELRERO.ServiceModel;

    /// <summary>
    /// Represents the Protect deployment endpoint.
    /// </summary>
    public sealed class DeploymentServiceComponent : IHostedComponent, IDisposable
    {
        /// <summary>
        /// Static so that the static PublishCatalogDataChangedMessage can reach the host; it holds
        /// whichever host last started a component.
        /// </summary>
        private static IHost _host;
        private ServiceHost _serviceHost;

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            if (_serviceHost != null)
            {
                ((IDisposable)_serviceHost).Dispose();
                // Cleared so a later Dispose or ShutdownAsync sees nothing left to release.
                _serviceHost = null;
            }
        }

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
                // CloseAsync is given the caller's timeout; the remarks say the host is aborted if
                // closing overruns it.
                await _serviceHost.CloseAsync(timeout).ConfigureAwait(false);
                // Cleared only after a completed close, so a failed close leaves the reference for
                // Dispose to release.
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
            _host = host;
            // Named pipe on localhost, so only processes on this machine can reach the endpoint.
            var address = new Uri("net.pipe://localhost/ST/Console/Deployment/");
            // DeploymentService is per-session, so each console connection gets its own instance.
            this._serviceHost = new ServiceHost(typeof(DeploymentService), address);
            await this._serviceHost.OpenAsync().ConfigureAwait(false);

            return ComponentState.Running;
        }

        internal static void PublishCatalogDataChangedMessage()
        {
            // Requires StartAsync to have run first; before that _host is null and this call
            // throws.
            var eventAggregator = _host.GetService<MELRERO.Core.Messaging.IEventAggregator>();
            // A missing aggregator is logged and skipped rather than failing the caller.
            if (eventAggregator == null)
            {
                Trace.Out().Warning("No event aggregator is registered with the host, will not publish catalog data changed event.");
                return;
            }

            eventAggregator.Publish(new MELRERO.Services.Interfaces.Console.CatalogDataChangedMessage());
        }
    }
}
