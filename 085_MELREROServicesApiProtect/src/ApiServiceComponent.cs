/*
 * Hosts the console Web API as a component. StartAsync starts a local HTTP app on a freshly chosen
 * port and writes that port to the registry. It then starts the external HTTPS app and stores the
 * host. It subscribes to catalog change messages when an event aggregator exists, and registers an
 * OperationsMonitor. The host and monitor live in static fields, so the static GetService works
 * only after StartAsync has run. ShutdownAsync and Dispose unsubscribe and tear down both apps.
 */
using Microsoft.Owin.Hosting;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Owin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http.Formatting;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Dispatcher;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Host;
using MELRERO.Services.Interfaces.Console;

namespace MELRERO.Services.Api.Protect
{
    public sealed class ApiServiceComponent : IHostedComponent, IDisposable, IListener<CatalogDataChangedMessage>
    {
        /// <summary>
        /// This field is static so that GetService can reach the host without an instance;
        /// StartAsync sets it.
        /// </summary>
        private static IHost _host;
        private static OperationsMonitor _operationsMonitor;
        private IDisposable _app;
        private bool _listeningForEvents;
        private IDisposable _localApp;

        /// <summary>
        /// StopListening runs first because it reads _host. Each app field is set to null after it
        /// is disposed, so a repeated call does nothing more.
        /// </summary>
        public void Dispose()
        {
            StopListening();
            _operationsMonitor = null;

            if (_app != null)
            {
                _app.Dispose();
                _app = null;
            }

            if (_localApp != null)
            {
                _localApp.Dispose();
                _localApp = null;
            }
        }

        public Task ShutdownAsync(TimeSpan timeout)
        {
            Dispose();
            return Task.CompletedTask;
        }
        public Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
        {
            Argument.NotNull(host, nameof(host));
            TryStartLocalWebApp();
            StartExternalWebApp();
            _host = host;

            IEventAggregator eventAggregator = _host.GetService<IEventAggregator>();

            if (eventAggregator == null)
            {
                Trace.Out().Warning("No event aggregator is registered with the host, will not listen for the configuration changes events.");
            }
            else
            {
                eventAggregator.Subscribe(this);
                _listeningForEvents = true;
            }
            _operationsMonitor = new OperationsMonitor();
            host.AddService(_operationsMonitor);

            return Task.FromResult<ComponentState>(ComponentState.Running);
        }
        /// <summary>
        /// The flag means Unsubscribe is tried only after Subscribe has run, and only once.
        /// </summary>
        public void StopListening()
        {
            if (_listeningForEvents)
            {
                _host.GetService<IEventAggregator>()?.Unsubscribe<CatalogDataChangedMessage>(this);
                _listeningForEvents = false;
            }
        }

        /// <summary>
        /// Runs for each CatalogDataChangedMessage and leaves the decision to invalidate catalog
        /// data to CatalogDataManager.
        /// </summary>
        public async void Receive(CatalogDataChangedMessage receivedEvent)
        {
            await CatalogDataManager.InvalidateCatalogDataIfNecessaryAsync(CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Resolves a service from the host stored by StartAsync. If the service is not registered,
        /// it throws InvalidOperationException instead of returning null.
        /// </summary>
        internal static TService GetService<TService>() where TService : class
        {
            TService service = _host.GetService<TService>();

            if (service == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "{0} service is not registered with the host", nameof(TService)));
            }

            return service;
        }

        /// <summary>
        /// Builds the pipeline that both apps share; only the authentication scheme differs between
        /// them.
        /// </summary>
        private static void ConfigureApp(IAppBuilder app, AuthenticationSchemes authenticationSchemes)
        {
            ((HttpListener)(app.Properties[typeof(HttpListener).FullName])).AuthenticationSchemes = authenticationSchemes;
            
            // Configure Web API for self-hosting.
            HttpConfiguration config = new HttpConfiguration();
            try
            {
                // Removing the default formatters leaves JSON as the only format, with camelCase
                // property names and null properties left out.
                config.Formatters.Clear();

                JsonMediaTypeFormatter jsonFormatter =
                    new JsonMediaTypeFormatter
                    {
                        SerializerSettings =
                        {
                            ContractResolver = new CamelCasePropertyNamesContractResolver(),
                            NullValueHandling = NullValueHandling.Ignore
                        }
                    };

                config.Formatters.Add(jsonFormatter);
                config.Services.Replace(typeof(IAssembliesResolver), new AssembliesResolver());
                // Passing true makes negotiation fail with 406 Not Acceptable when no formatter
                // matches the Accept header, instead of falling back to JSON by type alone.
                config.Services.Replace(typeof(IContentNegotiator), new DefaultContentNegotiator(true));
                config.MapHttpAttributeRoutes();
                // Registered before UseWebApi so that the telemetry middleware wraps and times
                // each Web API request.
                app.Use<ApplicationInsightsMiddleware>();
                // Inject the configuration into the OWIN pipeline.
                app.UseWebApi(config);
            }
            catch (Exception)
            {
                // The configuration is disposed only on failure; on success the running pipeline
                // keeps using it.
                config.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Binding to port 0 lets the operating system pick a free TCP port. The socket closes on
        /// return, so the port may be taken before WebApp.Start binds it, which is why the caller
        /// retries.
        /// </summary>
        private static int FindAvailablePort()
        {
            IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Any, 0);

            using (Socket socket = new Socket(ipEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
            {
                socket.Bind(ipEndPoint);

                return ((IPEndPoint)socket.LocalEndPoint).Port;
            }
        }

        private void StartExternalWebApp()
        {
            // Listens over HTTPS on every host name at the configured console services port and
            // requires NTLM.
            string baseUri = string.Format(CultureInfo.InvariantCulture, "{0}://+:{1}/st/console/api", Uri.UriSchemeHttps, STEnvironment.ConsoleServicesPort);
            _app = WebApp.Start(baseUri, app => ConfigureApp(app, AuthenticationSchemes.Ntlm));
        }

        private void TryStartLocalWebApp()
        {
            int port = -1;

            // Makes at most four attempts, for i from 1 to 4, each with a newly chosen port. A
            // failure logs a warning, disposes any partly started app and tries again; success
            // leaves the loop.
            for (int i = 1; i < 5; ++i)
            {
                try
                {
                    port = FindAvailablePort();
                    // The local app is bound to localhost over plain HTTP and uses integrated
                    // Windows authentication.
                    string localBaseUri = string.Format(CultureInfo.InvariantCulture, "{0}://localhost:{1}/st/console/api", Uri.UriSchemeHttp, port);
                    _localApp = WebApp.Start(localBaseUri, app => ConfigureApp(app, AuthenticationSchemes.IntegratedWindowsAuthentication));
                }
                catch (Exception exception) when (!exception.IsCritical() && i != 5)
                {
                    Trace.Out().Warning("Failed to start a local API application on port {0}, attempt {1}: {2}", port, i, exception);

                    if (_localApp != null)
                    {
                        _localApp.Dispose();
                        _localApp = null;
                    }

                    continue;
                }
                // success
                break;
            }
            // port holds the last port chosen, or -1 if FindAvailablePort never returned.
            UpdateLocalWebAppRegistration(port);
        }

        private static void UpdateLocalWebAppRegistration(int port)
        {
            // CreateSubKey opens the key, or creates it, with write access; a null result is
            // turned into an exception.
            using (RegistryKey runtimeKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Quamenia\Security Controls\Console\Runtime"))
            {
                if (runtimeKey == null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Failed to create '{0}' registry key", @"SOFTWARE\Quamenia\Security Controls\Console\Runtime"));
                }

                runtimeKey.SetValue("APILocalPort", port);
            }
        }

        /// <summary>
        /// Limits Web API controller discovery to the assembly that holds this component.
        /// </summary>
        private sealed class AssembliesResolver : IAssembliesResolver
        {
            public ICollection<Assembly> GetAssemblies() => new[] { typeof(ApiServiceComponent).Assembly };
        }
    }
}
