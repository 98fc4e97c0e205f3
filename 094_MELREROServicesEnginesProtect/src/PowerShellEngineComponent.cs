/*
 * Hosts the PowerShell engine service on a local named pipe as a hosted component. StartAsync
 * creates the service host, adds the behavior that builds each service instance around a local
 * result sink, and opens the host. ShutdownAsync closes it within a timeout, and Dispose disposes
 * any host still held.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Host;
using MELRERO.ServiceModel;

namespace MELRERO.Services.Engines.Protect
{
	public sealed class PowerShellEngineComponent : IHostedComponent
	{
		private System.ServiceModel.ServiceHost _serviceHost;

		public void Dispose()
		{
			if (_serviceHost != null)
			{
				((IDisposable)_serviceHost).Dispose();
				_serviceHost = null;
			}
		}

		public async Task ShutdownAsync(TimeSpan timeout)
		{
			if (_serviceHost != null)
			{
				await _serviceHost.CloseAsync(timeout).ConfigureAwait(continueOnCapturedContext: false);
				// Cleared so a later Dispose has nothing left to dispose.
				_serviceHost = null;
			}
		}

		public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
		{
			_serviceHost = new System.ServiceModel.ServiceHost(
				typeof(MELRERO.Services.Engines.PowerShell.PowerShellService),
				new Uri("net.pipe://localhost/ST/Console/Engines/PowerShell/"));

			_serviceHost.Description.Behaviors.Add(
				new LocalResultSinkInstanceProviderBehavior(resultSink => new MELRERO.Services.Engines.PowerShell.PowerShellService(resultSink)));

			await _serviceHost.OpenAsync().ConfigureAwait(continueOnCapturedContext: false);
			return ComponentState.Started;
		}
	}
}
