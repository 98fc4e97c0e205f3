using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Host;
using MELRERO.ServiceModel;
using MELRERO.Services.Engines;

namespace MELRERO.Services.Engines.Protect
{
	/// <summary>
	/// Hosts the engine orchestrator, which queues engine commands on a per-user engine host, and the
	/// scan orchestrator at the addresses their clients call; the orchestrator is also handed to the
	/// host, for the components that queue commands in process.
	/// </summary>
	public sealed class EngineOrchestratorComponent : IHostedComponent
	{
		private EngineHostManager _manager;
		private System.ServiceModel.ServiceHost _orchestratorHost;
		private System.ServiceModel.ServiceHost _scanOrchestratorHost;

		public void Dispose()
		{
			((IDisposable)_scanOrchestratorHost)?.Dispose();
			((IDisposable)_orchestratorHost)?.Dispose();
			_manager?.Dispose();
			_scanOrchestratorHost = _orchestratorHost = null;
			_manager = null;
		}

		public async Task ShutdownAsync(TimeSpan timeout)
		{
			ScanOrchestratorService.Shutdown();
			if (_scanOrchestratorHost != null)
			{
				await _scanOrchestratorHost.CloseAsync(timeout).ConfigureAwait(false);
			}

			if (_orchestratorHost != null)
			{
				await _orchestratorHost.CloseAsync(timeout).ConfigureAwait(false);
			}
		}

		public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
		{
			Argument.NotNull(host, nameof(host));
			_manager = new EngineHostManager();
			var orchestrator = new EngineOrchestratorService(_manager);
			_orchestratorHost = new System.ServiceModel.ServiceHost(orchestrator, STEnvironment.EngineOrchestratorUri);
			_scanOrchestratorHost = new System.ServiceModel.ServiceHost(typeof(ScanOrchestratorService), STEnvironment.ScanOrchestratorUri);
			_scanOrchestratorHost.Description.Behaviors.Add(new LocalResultSinkInstanceProviderBehavior(resultSink => new ScanOrchestratorService(resultSink)));
			await _orchestratorHost.OpenAsync().ConfigureAwait(false);
			await _scanOrchestratorHost.OpenAsync().ConfigureAwait(false);
			host.AddService<MELRERO.Console.Client.Engines.IOrchestrator>(orchestrator);
			return ComponentState.Started;
		}
	}
}
