/*
 * Hosts the token service as a self-hosted OWIN Web API over HTTPS. StartAsync starts the
 * listener, and its configuration callback builds a JSON-only pipeline, loads the console
 * certificate, and registers the OpenID server with a ClientValidator backed by CertificateStore.
 * Dispose and ShutdownAsync both stop the listener and release that certificate. Each clears its
 * fields, so a repeated call does nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Dispatcher;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Owin;
using MELRERO.AgentSupport.OpenIdServer;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Host;
using IAppBuilder = Owin.IAppBuilder;
using WebApp = Microsoft.Owin.Hosting.WebApp;

namespace MELRERO.Services.Sts.Protect
{
	public sealed class StsComponent : IHostedComponent, IDisposable
	{
		private X509Certificate2 _consoleCert;
		/// <summary>
		/// This is the handle returned by WebApp.Start; disposing it stops the listener.
		/// </summary>
		private IDisposable _tokenApp;

		public void Dispose()
		{
			if (_tokenApp != null)
			{
				_tokenApp.Dispose();
				_tokenApp = null;
			}

			if (_consoleCert != null)
			{
				_consoleCert.Dispose();
				_consoleCert = null;
			}
		}

		public Task ShutdownAsync(TimeSpan timeout)
		{
			if (_tokenApp != null)
			{
				_tokenApp.Dispose();
				_tokenApp = null;
			}

			if (_consoleCert != null)
			{
				_consoleCert.Dispose();
				_consoleCert = null;
			}

			return Task.CompletedTask;
		}

		public Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
		{
			StartTokenService();

			return Task.FromResult(ComponentState.Running);
		}

		private void ConfigureTokenService(IAppBuilder app)
		{
			var config = new HttpConfiguration();
			try
			{
				// configure JSON formatter to use camelCase and to skip null values
				config.Formatters.Clear();
				var jsonFormatter = new JsonMediaTypeFormatter
				{
					SerializerSettings =
					{
						ContractResolver = new CamelCasePropertyNamesContractResolver(),
						NullValueHandling = NullValueHandling.Ignore
					}
				};
				config.Formatters.Add(jsonFormatter);

				// Restricts controller discovery to the OpenIdServer assembly, so
				// MapHttpAttributeRoutes maps only that assembly's routes.
				config.Services.Replace(typeof(IAssembliesResolver), new AssembliesResolver());
				// With excludeMatchOnTypeOnly set to true, an Accept header that matches no
				// formatter gets no fallback to JSON, and Web API answers 406.
				config.Services.Replace(typeof(IContentNegotiator), new DefaultContentNegotiator(true));

				// The issuer is this machine's fully qualified name, combined with the same port
				// and path that the listener binds.
				var issuer = new UriBuilder(Uri.UriSchemeHttps, EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualified), STEnvironment.ConsoleServicesPort, STEnvironment.SecureTokenServiceValidIssuerPath).ToString();

				_consoleCert = ConsoleCertificateManager.FindConsoleCertificate();

				config.ConfigureOpenIdServerDependencies(
					new OpenIdConfiguration(issuer, _consoleCert, TimeSpan.FromHours(1), TimeSpan.FromMinutes(1)),
					new ClientValidator(new CertificateStore(), TimeSpan.FromHours(1)));

				config.MapHttpAttributeRoutes();

				app.UseWebApi(config);
			}
			catch
			{
				// If configuration fails, the HttpConfiguration has no other owner, so it is
				// disposed before the exception is rethrown.
				config.Dispose();
				throw;
			}
		}

		private void StartTokenService()
		{
			// The "+" host makes the listener accept requests for any host name on that port and
			// path.
			var serviceUri = string.Format(CultureInfo.InvariantCulture, "{0}://+:{1}/{2}", Uri.UriSchemeHttps, STEnvironment.ConsoleServicesPort, STEnvironment.SecureTokenServiceValidIssuerPath);

			_tokenApp = WebApp.Start(serviceUri, ConfigureTokenService);
		}

		public StsComponent()
		{
		}

		private sealed class AssembliesResolver : IAssembliesResolver
		{
			public ICollection<Assembly> GetAssemblies()
			{
				return new[] { typeof(MELRERO.AgentSupport.OpenIdServer.HttpConfigurationExtensions).Assembly };
			}
		}
	}
}
