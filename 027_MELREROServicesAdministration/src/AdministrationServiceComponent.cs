/*
 * Hosts the administration service and ties its background maintenance helpers to the host's
 * lifecycle. StartAsync stores the host in a static field and runs proxy configuration. It then
 * initializes three maintenance helpers, registers itself with the host, and opens a WCF
 * ServiceHost for AdministrationService on a named-pipe address and an HTTPS address. A
 * ConnectionException during proxy configuration makes it return Queued before any of that setup
 * happens. ShutdownAsync shuts the helpers down in reverse order and closes the host. The static
 * publish helpers send change messages through the stored host's event aggregator, so they depend
 * on StartAsync having run first.
 */
using System;
using System.ServiceModel;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.CA;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Host;
using MELRERO.Host.Configuration;
using MELRERO.Services.Interfaces.Console;
using MELRERO.ServiceModel;
using MELRERO.Services.Administration.Maintenance;

namespace MELRERO.Services.Administration
{
    public sealed class AdministrationServiceComponent : IHostedComponent, IDisposable
    {
        /// <summary>
        /// Null until StartAsync opens it; ShutdownAsync and Dispose both reset it to null, so
        /// whichever runs second skips the host.
        /// </summary>
        private System.ServiceModel.ServiceHost _synchronizationServiceHost;
        
        /// <summary>
        /// Static so the static publish methods can reach host services; it is assigned on every
        /// StartAsync call, including calls that end Queued.
        /// </summary>
        internal static IHost _host;

        #region IDisposable

        public void Dispose()
        {
            if (_synchronizationServiceHost != null)
            {
                ((IDisposable)_synchronizationServiceHost).Dispose();
                _synchronizationServiceHost = null;
            }
        }

        #endregion

        #region IHostedComponent

        /// <summary>
        /// The three maintenance helpers are shut down before the host is closed; the timeout
        /// bounds only the host close.
        /// </summary>
        public async Task ShutdownAsync(TimeSpan timeout)
        {
            TelemetrySync.Shutdown();
            ConsoleMaintenance.Shutdown();
            LicenseRefresh.Shutdown();

            if (_synchronizationServiceHost != null)
            {
                await _synchronizationServiceHost.CloseAsync(timeout).ConfigureAwait(false);
                _synchronizationServiceHost = null;
            }
        }

        public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
        {
            Argument.NotNull(host, "host");

            // Assigned before the proxy step, so _host is set even when start-up is re-queued.
            _host = host;

            try
            {
                await ProxyConfiguration.SafeConfigureAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (ConnectionException ex)
            {
                using (new Tracer().WarningFormat("Unable to connect to the database on start-up, re-queuing the component to start later: {0}.", ex))
                {
                    // Queued is returned before the helpers are initialized and before any service
                    // host is created.
                    return ComponentState.Queued;
                }
            }

            LicenseRefresh.Initialize();
            ConsoleMaintenance.Initialize();
            TelemetrySync.Initialize();

            host.AddService<AdministrationServiceComponent>(this);
            
            Uri pipeUri = new UriBuilder(
                                    Uri.UriSchemeNetPipe,
                                    "localhost",
                                    -1,
                                    "ST/Console/Administration/").Uri;

            Uri httpUri = new UriBuilder(
                                    Uri.UriSchemeHttps,
                                    EnvironmentExtensions.GetComputerName(),
                                    STEnvironment.ConsoleServicesPort,
                                    "ST/Console/Administration/").Uri;
          
            // Passing an instance rather than a type makes WCF serve every call on both addresses
            // with this one AdministrationService object.
            _synchronizationServiceHost = new System.ServiceModel.ServiceHost(
                                                new AdministrationService(),
                                                pipeUri, httpUri);

            // Started is reported only after OpenAsync completes; if opening throws, the exception
            // reaches the caller with the helpers already initialized.
            await _synchronizationServiceHost.OpenAsync().ConfigureAwait(false);
            return ComponentState.Started;
        }

        #endregion

        /// <summary>
        /// Sends a message to notify anyone on the current host that catalog data has changed.
        /// </summary>
        internal static void PublishCatalogDataChangedMessage()
        {
            // Requires _host to have been set by StartAsync; with no aggregator registered, the
            // message is dropped after a warning instead of throwing.
            IEventAggregator eventAggregator = _host.GetService<IEventAggregator>();
            if (eventAggregator == null)
            {
                using (new Tracer().WarningFormat("No event aggregator is registered with the host, will not publish catalog data changed event."))
                {
                    return;
                }
            }

            eventAggregator.Publish(new CatalogDataChangedMessage());
        }

        /// <summary>
        /// Sends a message to notify anyone on the current host that the system configuration has changed.
        /// </summary>
        internal static void PublishConfigurationChangedMessage()
        {
            // LicenseRefresh.RunAsync calls this after the license has been applied to deployment
            // seats.
            IEventAggregator eventAggregator = _host.GetService<IEventAggregator>();
            if (eventAggregator == null)
            {
                using (new Tracer().WarningFormat("No event aggregator is registered with the host, will not publish configuration changed event."))
                {
                    return;
                }
            }

            eventAggregator.Publish(new ConfigurationChangedMessage());
        }
    }
}
