/*
 * Runs machine resolution for one scan run and streams the results to a PowerShell engine over a
 * named-pipe service channel. RunAsync builds a dispatcher, connects and initializes the engine
 * and starts the resolver. Only then does it register the dispatcher in a static map keyed by run
 * id, while HandleResultsAsync consumes results in the background. Cancel finds a run in that map
 * and cancels both the local token and the engine. A static one-shot timer rearms itself after
 * each pass, and it disposes dispatchers whose engine has finished, been canceled or cannot be
 * reached.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.Serialization;
using MELRERO.Services.Engines.PowerShell;
using MELRERO.Services.Interfaces.Engines;
using MELRERO.Services.Interfaces.Engines.PowerShell;

using MachineResolutionResult = MELRERO.Engines.MachineResolver.MachineResolutionResult;
using ResolutionResult = MELRERO.Engines.MachineResolver.ResolutionResult;
using ResolvableMachineGroup = MELRERO.Services.Interfaces.Engines.ResolvableMachineGroup;
using VMwareServerResolutionResult = MELRERO.Engines.MachineResolver.VMware.VMwareServerResolutionResult;
using ContainerResolutionResult = MELRERO.Engines.MachineResolver.ContainerResolutionResult;

namespace MELRERO.Services.Engines
{
	internal sealed class MachineTaskDispatcher : IDisposable
	{
		private const int CleanupTimeout = 60 * 1000;

		private static readonly ConcurrentDictionary<Guid, MachineTaskDispatcher> _activeDispatchers = new ConcurrentDictionary<Guid, MachineTaskDispatcher>();
		/// <summary>
		/// This timer fires once after one minute with no period. OnCleanupTimerElapsed rearms it,
		/// and Shutdown disposes and clears it to end the cycle.
		/// </summary>
		private static Timer? _cleanupTimer = new Timer(OnCleanupTimerElapsed, null, CleanupTimeout, Timeout.Infinite);

		private readonly ContainerResolutionResultClient _containerResolutionResultClient;
		private CancellationTokenSource? _cancelTokenSource;
		private ChannelFactory<IPowerShellEngine>? _channelFactory;
		/// <summary>
		/// Starts from the caller's value and rises once per container result submitted. The total
		/// becomes the expected count in the completion batch.
		/// </summary>
		private int _containerResolutionResultErrors;
		private IEngine? _engine;
		private Resolver? _resolver;
		private PowerShellStatusClient? _statusClient;

		private MachineTaskDispatcher(IResultSink resultSink, Guid runUid, ScriptEngineInput engineInitialization, int containerResolutionResultErrors)
		{
			_containerResolutionResultClient = ContainerResolutionResultClient.CreateClientForPowerShell(resultSink, runUid, engineInitialization);
			_containerResolutionResultErrors = containerResolutionResultErrors;
			if (engineInitialization.MachineStatusUri != null)
			{
				_statusClient = new PowerShellStatusClient(engineInitialization.MachineStatusUri);
			}
		}

		/// <summary>
		/// Each field is cleared after release, so a second call does nothing. The channel factory
		/// is closed last, after the channel it created.
		/// </summary>
		public void Dispose()
		{
			if (_engine != null)
			{
				// A CommunicationException from Close is only logged, and the channel is still
				// disposed and cleared in finally.
				try { ((ICommunicationObject)_engine).Close(); }
				catch (CommunicationException ex) { Trace.Out().Error(ex); }
				finally { ((IDisposable)_engine).Dispose(); _engine = null; }
			}

			if (_resolver != null)
			{
				_resolver.Dispose();
				_resolver = null;
			}

			if (_statusClient != null)
			{
				_statusClient.Dispose();
				_statusClient = null;
			}

			if (_cancelTokenSource != null)
			{
				_cancelTokenSource.Dispose();
				_cancelTokenSource = null;
			}

			if (_channelFactory != null)
			{
				_channelFactory.CloseAndDispose();
				_channelFactory = null;
			}
		}

		internal static void Cancel(Guid runUid)
		{
			if (_activeDispatchers.TryGetValue(runUid, out var runDispatcher))
			{
				// locking here guards against the dispatcher getting disposed of because CleanupTimeout passed while the client is canceling a scan
				if (Monitor.TryEnter(runDispatcher))
				{
					try
					{
						runDispatcher.CancelInternal();

						Trace.Out().Information("Canceling '{0}'.", runUid);
					}
					finally { Monitor.Exit(runDispatcher); }
				}
				else
				{
					// TryEnter does not wait. If the cleanup pass holds the lock while disposing
					// this dispatcher, the cancel is dropped with a warning.
					Trace.Out().Warning("'{0}' being disposed.", runUid);
				}
			}
			else
			{
				// Don't throw an exception because the run might have ended before cancellation.
				Trace.Out().Warning("'{0}' not found.", runUid);
			}
		}

		/// <summary>
		/// Returns once the engine is initialized and resolution has started, not when resolution
		/// ends.
		/// </summary>
		internal static async Task RunAsync(IResultSink resultSink, Guid runUid, IEnumerable<ResolvableMachineGroup> machineGroups, bool useGlobalExclusion, byte[] serializedEngineInitialization, int containerResolutionErrors)
		{
			var engineInitialization = CommandSerializer.ParseMessage<ScriptEngineInput>(serializedEngineInitialization);

			var dispatcher = new MachineTaskDispatcher(resultSink, runUid, engineInitialization, containerResolutionErrors);

			try
			{
				await dispatcher.RunInternalAsync(runUid, machineGroups, useGlobalExclusion, serializedEngineInitialization, engineInitialization.RunInformationData.RunName).ConfigureAwait(false);

				// add the dispatcher after everything has initialized to prevent a race with the cleanup timer
				_ = _activeDispatchers.TryAdd(runUid, dispatcher);

				Trace.Out().Information("Running '{0}' - {1} total.", runUid, _activeDispatchers.Count);
			}
			catch (CommunicationException ex)
			{
				// The dispatcher was never added to the map, so the timer cannot clean it up and
				// it is disposed here.
				dispatcher.Dispose();

				Trace.Out().Error(ex);

				throw;
			}
			catch (TimeoutException ex)
			{
				dispatcher.Dispose();

				Trace.Out().Error(ex);

				throw;
			}
		}

		internal static void Shutdown()
		{
			if (_cleanupTimer != null)
			{
				_cleanupTimer.Dispose();
				_cleanupTimer = null;
			}
		}

		/// <summary>
		/// Throws if no run has started. A second cancel sees the token already cancelled and does
		/// not call the engine again.
		/// </summary>
		private void CancelInternal()
		{
			if (_cancelTokenSource == null)
			{
				throw new InvalidOperationException(Properties.Resources.CancelCalledWhileNotRunning);
			}

			if (!_cancelTokenSource.IsCancellationRequested)
			{
				_cancelTokenSource.Cancel();
				_engine!.Cancel();
			}
		}

		/// <summary>
		/// Returns true for Canceled or Finished, and also when the status call fails. An
		/// unreachable engine is therefore removed rather than kept in the map.
		/// </summary>
		private bool CanCleanup()
		{
			try
			{
				var engineStatus = _engine!.GetStatus();
				return engineStatus == EngineStatus.Canceled || engineStatus == EngineStatus.Finished;
			}
			catch (CommunicationException ex) { Trace.Out().Error(ex); }
			catch (TimeoutException ex) { Trace.Out().Error(ex); }

			return true;
		}

		private void ConnectToEngine()
		{
			if (_channelFactory != null)
			{
				return;
			}

			var endpointBinding = new NetNamedPipeBinding();
			endpointBinding.Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell";

			var endpoint = new EndpointAddress("net.pipe://localhost/ST/Console/Engines/PowerShell/PowerShellService");
			_channelFactory = new ChannelFactory<IPowerShellEngine>(endpointBinding, endpoint);

			// Impersonate the Orchestrator to provide user credentials to the PowerShell Engine.
			if (_channelFactory.Credentials != null)
			{
				// This impersonation level lets the engine service act under the Windows identity
				// of whoever calls through this channel.
				_channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Impersonation;
			}
			else
			{
				Trace.Out().Warning("Unable to impersonate.");
			}

			_engine = _channelFactory.CreateChannel();
		}

		/// <summary>
		/// Being async void, this method returns to RunInternalAsync at its first await, and
		/// nothing awaits its completion. Machine results go to the engine, container results go to
		/// the result sink, and completion is reported to both.
		/// </summary>
		private async void HandleResultsAsync(IEnumerable<ResolutionResult> results)
		{
			// Yield immediately so our caller can continue about its business instead of being paused while we wait for the resolution enumeration to return.
			await Task.Yield();

			var count = 0;

			try
			{
				try
				{
					foreach (var result in results)
					{
						if (result is ContainerResolutionResult containerResolutionResult)
						{
							await _containerResolutionResultClient.SubmitAsync(containerResolutionResult, _cancelTokenSource!.Token).ConfigureAwait(false);
							_containerResolutionResultErrors++;
							continue;
						}

						var machineResolutionResult = result as MachineResolutionResult;
						if (machineResolutionResult == null)
						{
							Trace.Out().Error("Invalid type.");
							continue;
						}

						// We don't count every resolution result, just those that are real machines and are expected to get submitted to the orchestrator.
						++count;

						// A Workstation result is swapped for one carrying a
						// NotSupportedException. It still counts toward count.
						if (result is VMwareWorkstationResolutionResult vmwareWorkstationResolutionResult)
						{
							machineResolutionResult = new VMwareWorkstationResolutionResult(vmwareWorkstationResolutionResult.WorkstationMachine, new NotSupportedException(Properties.Resources.VMwareWorkstationNotSupported));
						}

						try
						{
							// Non-server results are built from machineResolutionResult, which
							// holds the swapped-in result for a workstation.
							var serializableResult = result is VMwareServerResolutionResult vmwareServerResolutionResult
								? new Interfaces.Engines.VMwareServerResolutionResult(vmwareServerResolutionResult)
								: new Interfaces.Engines.MachineResolutionResult(machineResolutionResult);

							await _engine!.AddMachineAsync(CommandSerializer.Serialize(serializableResult, DataProtectionScope.LocalMachine)).ConfigureAwait(false);
						}
						catch (FaultException<EngineFault> ex)
						{
							Trace.Out().Error(ex, "Failed to add machine '{0}'.", machineResolutionResult.Machine.MachineName);
						}
					}
				}
				finally
				{
					// The status client is released once enumeration stops, whether it finished,
					// was cancelled or failed.
					if (_statusClient != null)
					{
						_statusClient.Dispose();
						_statusClient = null;
					}
				}

				// With five machine results, two container results and 0 passed in at start, the
				// engine is told 5 and the completion batch expects 2.
				await _engine!.ResolutionCompleteAsync(count).ConfigureAwait(false);

				await _containerResolutionResultClient.SubmitCompletionAsync(_containerResolutionResultErrors, _cancelTokenSource!.Token).ConfigureAwait(false);
			}
			catch (CommunicationException ex) { Trace.Out().Error(ex); }
			catch (TimeoutException ex) { Trace.Out().Error(ex); }
			catch (OperationCanceledException)
			{
				// Tell the engine we're done using an uncanceled token.
				try
				{
					// Only the count reached before cancellation is reported.
					await _engine!.ResolutionCompleteAsync(count).ConfigureAwait(false);

					await _containerResolutionResultClient.SubmitCompletionAsync(_containerResolutionResultErrors, CancellationToken.None).ConfigureAwait(false);
				}
				catch (CommunicationException ex) { Trace.Out().Error(ex); }
				catch (TimeoutException ex) { Trace.Out().Error(ex); }
			}
		}

		/// <summary>
		/// Whether or not the pass throws, finally rearms the timer unless Shutdown has cleared it.
		/// </summary>
		private static void OnCleanupTimerElapsed(object state)
		{
			try
			{
				if (_activeDispatchers.IsEmpty)
				{
					return;
				}

				// The query is lazy, so CanCleanup, which is a call to the engine, runs for each
				// entry as the loop iterates.
				var inactiveDispatchers = from runDispatcher in _activeDispatchers
										  where runDispatcher.Value.CanCleanup()
										  select runDispatcher;

				foreach (var orchestrator in inactiveDispatchers)
				{
					// locking here guarantees that we don't dispose of the orchestrator while the client is canceling it
					if (_activeDispatchers.TryRemove(orchestrator.Key, out var runDispatcher))
					{
						// Only one remover can succeed with TryRemove. The lock makes disposal
						// wait while a Cancel holds the monitor.
						lock (runDispatcher)
						{
							runDispatcher.Dispose();
						}

						Trace.Out().Information("Cleaning up '{0}' - {1} left.", orchestrator.Key, _activeDispatchers.Count);
					}
				}
			}
			finally
			{
				if (_cleanupTimer != null)
				{
					_ = _cleanupTimer.Change(CleanupTimeout, System.Threading.Timeout.Infinite);
				}
			}
		}

		/// <summary>
		/// The token source is created before the resolver gets its token, and the engine is
		/// initialized before any machine can be sent to it.
		/// </summary>
		private async Task RunInternalAsync(Guid runUid, IEnumerable<ResolvableMachineGroup> machineGroups, bool useGlobalExclusion, byte[] serializedEngineInitialization, string runName)
		{
			_cancelTokenSource = new CancellationTokenSource();

			ConnectToEngine();

			await _engine!.InitAsync(runUid, runName, serializedEngineInitialization).ConfigureAwait(false);

			var machineGroupsToResolve = machineGroups.Select(rmg => rmg.ToResolvableMachineGroup()).ToArray();

			_resolver = new Resolver(machineGroupsToResolve, useGlobalExclusion, Resolver.DefaultConnectionTimeout, Resolver.DefaultNixConnectionTimeout);

			// This call is not awaited. HandleResultsAsync yields at once, so this method returns
			// while enumeration continues.
			HandleResultsAsync(_resolver.Resolve(_cancelTokenSource.Token));
		}
	}
}
