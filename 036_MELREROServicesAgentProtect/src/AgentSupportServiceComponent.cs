/*
 * Hosts the agent support Web API as a self-hosted OWIN HTTPS endpoint inside the service host.
 * StartAsync builds the three stores and hands them to StartAgentSupport, which starts the
 * listener. The listener's startup callback, ConfigureApp, sets up JSON formatting, controller
 * discovery, bearer token checks and the store dependencies. The running app and the console
 * certificate loaded during that callback are kept in fields so that Dispose or ShutdownAsync can
 * release them. ShutdownAsync also stops the license cache maintenance that StartAsync begins.
 */
using Microsoft.Owin.Hosting;
using Owin;
using MELRERO.AgentSupport.Api;
using System;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Web.Http;

namespace MELRERO.Services.Agent.Protect
{
    public sealed class AgentSupportServiceComponent : Host.IHostedComponent
    {
        public AgentSupportServiceComponent()
        {
        }

        /// <summary>
        /// Handle returned by WebApp.Start; disposing it stops the listener.
        /// </summary>
        IDisposable _app;
        /// <summary>
        /// Console certificate whose key checks token signatures; it is held for the app's lifetime
        /// and disposed with it.
        /// </summary>
        X509Certificate2 _consoleCert;

        #region IHostedComponent

        /// <summary>
        /// Releases the app and then the certificate, nulling each field so that a second call, or
        /// a call after ShutdownAsync, does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_app != null)
            {
                _app.Dispose();
                _app = null;
            }

            if (_consoleCert != null)
            {
                _consoleCert.Dispose();
                _consoleCert = null;
            }
        }

        public Task<Host.ComponentState> StartAsync(Host.IHost host, System.Threading.CancellationToken cancellationToken)
        {
            var baseUri = new UriBuilder(
                scheme: Uri.UriSchemeHttps,
                host: Core.EnvironmentExtensions.GetComputerName(),
                port: MELRERO.BusinessObjects.Configuration.STEnvironment.ConsoleServicesPort,
                pathValue: MELRERO.BusinessObjects.Configuration.STEnvironment.SecureTokenServicePath);

            var registrationServiceStore = new AgentRegistrationStore(baseUri.Uri, MELRERO.BusinessObjects.Configuration.STEnvironment.PrivateApiServiceUri);
            var supportServiceStore = new AgentServiceStore();
            StartAgentSupport(registrationServiceStore, supportServiceStore, new AgentResultStore());

            // Start background agent license cache maintenance
            AgentLicenseCacheMaintenance.Initialize();

            // All startup work here is synchronous, so the state comes back as an already
            // completed task.
            return Task.FromResult(Host.ComponentState.Running);
        }

        public Task ShutdownAsync(TimeSpan timeout)
        {
            // License cache maintenance is stopped before the listener and certificate are
            // released, using the same null-and-dispose steps as Dispose.
            AgentLicenseCacheMaintenance.Shutdown();

            if (_app != null)
            {
                _app.Dispose();
                _app = null;
            }

            if (_consoleCert != null)
            {
                _consoleCert.Dispose();
                _consoleCert = null;
            }

            return Task.CompletedTask;
        }

        #endregion

        void ConfigureApp(Owin.IAppBuilder app, MELRERO.Agent.Common.IRegistrationServiceStore registrationServiceStore, MELRERO.Agent.Common.ISupportServiceStore supportServiceStore, MELRERO.Agent.Common.IResultServiceStore resultServiceStore)
        {
            var httpConfig = new System.Web.Http.HttpConfiguration();
            try
            {
                // Removes the default formatters so that only the JSON formatter below serves
                // requests, with camelCase property names and null properties left out.
                httpConfig.Formatters.Clear();
                var formatter = new System.Net.Http.Formatting.JsonMediaTypeFormatter();
                formatter.SerializerSettings.ContractResolver  = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver();
                formatter.SerializerSettings.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
                httpConfig.Formatters.Add(formatter);

                // Limits controller discovery to the assembly holding the agent support API, so
                // attribute routes are found only there.
                httpConfig.Services.Replace(typeof(System.Web.Http.Dispatcher.IAssembliesResolver), new AssembliesResolver());
                // Passing true makes a request whose Accept header matches no formatter get 406
                // Not Acceptable instead of falling back to JSON.
                httpConfig.Services.Replace(typeof(System.Net.Http.Formatting.IContentNegotiator), new System.Net.Http.Formatting.DefaultContentNegotiator(true));

                // Bearer authentication is added to the OWIN pipeline before UseWebApi, so tokens
                // are checked before requests reach controllers.
                ConfigureAuthentication(app);

                httpConfig.ConfigureAgentSupportDependencies(
                    registrationServiceStore,
                    supportServiceStore,
                    resultServiceStore
                );
                httpConfig.MapHttpAttributeRoutes();

                app.UseWebApi(httpConfig);
            }
            catch (Exception)
            {
                // On any failure the configuration is disposed here and the exception rethrown, so
                // WebApp.Start in StartAgentSupport fails as well.
                httpConfig.Dispose();
                throw;
            }
        }

        private sealed class AssembliesResolver : System.Web.Http.Dispatcher.IAssembliesResolver
        {
            public System.Collections.Generic.ICollection<Assembly> GetAssemblies() => new[] { typeof(MELRERO.AgentSupport.Api.HttpConfigurationExtensions).Assembly };
        }

        void ConfigureAuthentication(Owin.IAppBuilder app)
        {
            // Kept in the field so the certificate outlives this call and is disposed along with
            // the component.
            _consoleCert = CA.ConsoleCertificateManager.FindConsoleCertificate();

            var consoleBaseUri = new UriBuilder(
scheme: Uri.UriSchemeHttps,
host: Core.EnvironmentExtensions.GetComputerName(),
port: MELRERO.BusinessObjects.Configuration.STEnvironment.ConsoleServicesPort,
pathValue: MELRERO.BusinessObjects.Configuration.STEnvironment.SecureTokenServiceValidIssuerPath);

            // Tokens must name this URI as issuer and the issuer plus "/resources" as audience,
            // and must be signed with the console certificate's key. For example, issuer X gives
            // audience X/resources.
            var issuer = consoleBaseUri.ToString();
            var audience = issuer + "/resources";

            app.UseOAuthBearerAuthentication(
                new Microsoft.Owin.Security.OAuth.OAuthBearerAuthenticationOptions
                {
                    AccessTokenFormat =
                        new Microsoft.Owin.Security.Jwt.JwtFormat(new Microsoft.IdentityModel.Tokens.TokenValidationParameters
                        {
                            IssuerSigningKey =
                                new Microsoft.IdentityModel.Tokens.X509SecurityKey(_consoleCert),
                            ValidIssuer = issuer,
                            ValidAudience = audience
                        })
                });
        }

        void StartAgentSupport(MELRERO.Agent.Common.IRegistrationServiceStore registrationServiceStore, MELRERO.Agent.Common.ISupportServiceStore supportServiceStore, MELRERO.Agent.Common.IResultServiceStore resultServiceStore)
        {
            // Listen on all host names at the console services port.
            var uriString = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}://+:{1}/st/console/privateapi", Uri.UriSchemeHttps, MELRERO.BusinessObjects.Configuration.STEnvironment.ConsoleServicesPort);

            // ConfigureApp runs as the startup callback inside WebApp.Start, so the stores
            // captured here become the Web API dependencies.
            _app = WebApp.Start(uriString, (app) => ConfigureApp(app, registrationServiceStore, supportServiceStore, resultServiceStore));
        }
    }
}
