/*
 * Exposes run and cancel operations through a service whose calls may run concurrently. Both are
 * forwarded to the static MachineTaskDispatcher, and any exception becomes an EngineFault before
 * it leaves the service.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Engines;
using MELRERO.Engines.Serialization;
using MELRERO.Services.Interfaces.Engines;

namespace MELRERO.Services.Engines
{
	[ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Engines", ConcurrencyMode = ConcurrencyMode.Multiple)]
	public sealed class ScanOrchestratorService : IScanOrchestrator
	{
		private readonly IResultSink _resultSink;

		public ScanOrchestratorService(IResultSink resultSink)
		{
			Argument.NotNull(resultSink, nameof(resultSink));
			_resultSink = resultSink;
		}

		public static void Shutdown() => MachineTaskDispatcher.Shutdown();

		/// <summary>
		/// The operation runs under the caller's Windows identity, which the dispatcher's engine
		/// channel allows to be passed on.
		/// </summary>
		[OperationBehavior(Impersonation = ImpersonationOption.Required)]
		public async Task RunAsync(Guid runUid, byte[] serializedMachineGroups, bool useGlobalExclusion, byte[] serializedInitialization, int discoveryFilterResolutionResultErrors)
		{
			try
			{
				Argument.NotNull(serializedMachineGroups, nameof(serializedMachineGroups));
				Argument.NotNull(serializedInitialization, nameof(serializedInitialization));

				var machineGroups = CommandSerializer.ParseMessage<ResolvableMachineGroup[]>(serializedMachineGroups);

				await MachineTaskDispatcher.RunAsync(_resultSink, runUid, machineGroups, useGlobalExclusion, serializedInitialization, discoveryFilterResolutionResultErrors).ConfigureAwait(true);
			}
			catch (FaultException<EngineFault> ex)
			{
				Trace.Out().Error(ex);

				// An EngineFault is rethrown as a new fault with the same detail, reason and code.
				throw new FaultException<EngineFault>(ex.Detail, ex.Reason, ex.Code);
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);

				// Any other exception becomes an EngineFault carrying only its message and a
				// Server fault code.
				throw new FaultException<EngineFault>(new EngineFault { Description = ex.Message }, "ScanOrchestratorService error", new FaultCode("Server"));
			}
		}

		/// <summary>
		/// An unknown run id only logs a warning in the dispatcher, so this returns without a
		/// fault.
		/// </summary>
		public void Cancel(Guid runUid)
		{
			try { MachineTaskDispatcher.Cancel(runUid); }
			catch (FaultException<EngineFault> ex) { Trace.Out().Error(ex); throw new FaultException<EngineFault>(ex.Detail, ex.Reason, ex.Code); }
			catch (Exception ex) { Trace.Out().Error(ex); throw new FaultException<EngineFault>(new EngineFault { Description = ex.Message }, "ScanOrchestratorService error", new FaultCode("Server")); }
		}
	}
}
