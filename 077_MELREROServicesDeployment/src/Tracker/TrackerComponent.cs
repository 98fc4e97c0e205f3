/*
 * Hosts the deployment tracker for the service process. StartAsync opens a WCF service host for
 * TrackerService over HTTPS at the machine's fully qualified name and console services port. It
 * then creates and starts the RescanDispatcher and keeps the host in a static field so other
 * classes can resolve services through GetService. ShutdownAsync closes the service host and then
 * stops the dispatcher. Dispose releases both and clears the fields.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Host;
using MELRERO.ServiceModel;

namespace MELRERO.Services.Deployment.Tracker
{
    public sealed class TrackerComponent : IHostedComponent, IDisposable
    {
        private static IHost _host;

        private System.ServiceModel.ServiceHost _serviceHost;
        private RescanDispatcher _dispatcher;

        public async Task ShutdownAsync(TimeSpan timeout)
        {
            if (_serviceHost != null)
            {
                await this._serviceHost.CloseAsync(timeout).ConfigureAwait(false);
                _serviceHost = null;
            }
            // The same timeout is used again here, so a full shutdown can take up to twice the
            // given timeout.
            _dispatcher?.Shutdown(timeout);
            return;
        }
        public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
        {
            Argument.NotNull<IHost>(host, "host");
            UriBuilder address = new UriBuilder(Uri.UriSchemeHttps, EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualified), STEnvironment.ConsoleServicesPort, "ST/Console/Deployment/Tracker/");
            _serviceHost = new System.ServiceModel.ServiceHost(new TrackerService(), address.Uri);
            await this._serviceHost.OpenAsync().ConfigureAwait(false);
            _dispatcher = new RescanDispatcher();
            _dispatcher.Start();
            // The host is stored statically, so GetService reads whichever host was last passed to
            // StartAsync.
            _host = host;
            return ComponentState.Running;
        }

        public void Dispose()
        {
            if (_serviceHost != null)
            {
                ((IDisposable)_serviceHost).Dispose();
                _serviceHost = null;
            }
            if (_dispatcher != null)
            {
                _dispatcher.Dispose();
                _dispatcher = null;
            }
            return;
        }

        internal static TService GetService<TService>() where TService : class => _host.GetService<TService>();
    }
}
