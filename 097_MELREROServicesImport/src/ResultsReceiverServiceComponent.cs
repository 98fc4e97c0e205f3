/*
 * Hosts the results receiver as a WCF service over HTTPS at the fully qualified computer name, the
 * configured console services port and path ST/Console/Results/. StartAsync must run before
 * NewResultAvailable, because that static method reads the host saved in the static field. The
 * signal is forwarded to the queue monitor component only when the host provides one.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Host;
using MELRERO.Services.Import.BatchImporter;
using MELRERO.ServiceModel;

namespace MELRERO.Services.Import
{
	public sealed class ResultsReceiverServiceComponent : IHostedComponent
	{
		private static IHost _host;
		private System.ServiceModel.ServiceHost _serviceHost;

		public async Task ShutdownAsync(TimeSpan timeout)
		{
			if (_serviceHost != null)
			{
				await _serviceHost.CloseAsync(timeout).ConfigureAwait(false);
				// Clearing the field makes a later Dispose or repeated shutdown do nothing.
				_serviceHost = null;
			}
		}

		public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
		{
			Argument.NotNull(host, nameof(host));

			_host = host;
			var baseAddress = new UriBuilder(
				Uri.UriSchemeHttps,
				EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualified),
				STEnvironment.ConsoleServicesPort,
				"ST/Console/Results/").Uri;

			var service = new ResultsReceiverService();
			_serviceHost = new System.ServiceModel.ServiceHost(service, baseAddress);

			await _serviceHost.OpenAsync().ConfigureAwait(false);

			return ComponentState.Running;
		}

		public void Dispose()
		{
			if (_serviceHost != null)
			{
				((IDisposable)_serviceHost).Dispose();
				_serviceHost = null;
			}
		}

		internal static void NewResultAvailable() => _host.GetService<QueueMonitorServiceComponent>()?.NewResultAvailable();
	}
}
