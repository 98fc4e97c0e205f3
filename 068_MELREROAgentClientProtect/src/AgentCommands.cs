/*
 * Sends one agent task to many listening agents at once and reports, per agent, either the queued
 * task identifier or an exception. Static Build methods turn an engine id, an operation id and a
 * task parameter into an AgentTask. Each public command method builds one and hands it to
 * CallServiceMethodAsync with no cancellation. That method splits the agents into batches, and
 * ValidateAndCallAsync checks each agent, waits for a concurrency slot and queues the task through
 * one AgentControlManager shared by the whole call. An expected failure for one agent becomes part
 * of that agent's result instead of stopping the others.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using AppControl.Capability;
using MELRERO.Agent.Client.Protect.Command;
using MELRERO.Agent.Client.Protect.Properties;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Services.Agents;
using MELRERO.Engines;
using MELRERO.Engines.Policy;

namespace MELRERO.Agent.Client.Protect
{
	/// <summary>
	/// Outcome for one agent. The success constructor sets TaskIdentifier and leaves Exception
	/// null; the failure constructor sets Exception and leaves TaskIdentifier at its default, so
	/// callers tell the two apart by checking Exception.
	/// </summary>
	public sealed class AgentCommandResult
	{
		private readonly IListeningAgent _agent;

		private readonly AgentTaskIdentifier _agentTaskIdentifier;

		private readonly Exception _exception;

		public IListeningAgent Agent => _agent;

		public Exception Exception => _exception;

		public AgentTaskIdentifier TaskIdentifier => _agentTaskIdentifier;

		internal AgentCommandResult(IListeningAgent agent, AgentTaskIdentifier agentTaskIdentifier)
		{
			_agent = agent;
			_agentTaskIdentifier = agentTaskIdentifier;
		}

		internal AgentCommandResult(IListeningAgent agent, Exception exception)
		{
			_agent = agent;
			_exception = exception;
		}
	}

	public sealed class AgentCommands
	{
		private readonly IReadOnlyCollection<IListeningAgent> _agents;

		/// <summary>
		/// Upper limit on queue calls in flight at once; it also sets the batch size, which is
		/// sixteen times this value.
		/// </summary>
		private readonly int _maxConcurrency;

		/// <summary>
		/// Only agents is checked for null; maxConcurrency is stored exactly as given.
		/// </summary>
		public AgentCommands(IReadOnlyCollection<IListeningAgent> agents, int maxConcurrency)
		{
			Argument.NotNull(agents, "agents");
			_agents = agents;
			_maxConcurrency = maxConcurrency;
		}

		public static AgentTask BuildAssetTaskRequest(string taskName)
		{
			return new AgentTask(AgentEngineId.AssetEngine, AgentEngineId.AssetScanOperation, TaskCommandBuilder.BuildUserTaskParameter(AgentEngineId.AssetEngine, taskName));
		}

		public static AgentTask BuildCollectEventsRequest()
		{
			return new AgentTask(AppControlCapability.ApplicationManagerEngineGuid, CollectEventsOperation.OperationGuid, TaskCommandBuilder.BuildSystemTaskParameter(CollectEventsOperation.TaskGuid));
		}

		/// <summary>
		/// Passes a null parameter id together with data already built for this engine and
		/// operation, so CreateTaskRequest uses that data and never serializes an object.
		/// </summary>
		public static AgentTask BuildLinuxClearRetryCountTaskRequest()
		{
			return CreateTaskRequest(AgentEngineId.LinuxPatchEngineId, AgentEngineId.LinuxPatchResetRetryCountsOpId, null, TaskCommandBuilder.CreateParameterData(AgentEngineId.LinuxPatchEngineId, AgentEngineId.LinuxPatchResetRetryCountsOpId, null), null);
		}

		public static AgentTask BuildLinuxPatchTaskRequest(string taskName)
		{
			return new AgentTask(AgentEngineId.LinuxPatchEngineId, AgentEngineId.LinuxScanDeployOpId, TaskCommandBuilder.BuildUserTaskParameter(AgentEngineId.LinuxPatchEngineId, taskName));
		}

		public static AgentTask BuildPowerTaskRequest(string taskName)
		{
			return new AgentTask(AgentEngineId.SafeRebootEngine, AgentEngineId.SafeRebootRebootOperation, TaskCommandBuilder.BuildUserTaskParameter(AgentEngineId.SafeRebootEngine, taskName));
		}

		public static AgentTask BuildUpdateBinariesTaskRequest()
		{
			return new AgentTask(AgentEngineId.UpdateEngine, AgentEngineId.UpdateDoUpdateOperation, TaskCommandBuilder.BuildSystemTaskParameter(AgentEngineId.UpdateBinariesArgument));
		}

		public static AgentTask BuildUpdatePatchDataTaskRequest()
		{
			return new AgentTask(AgentEngineId.UpdateEngine, AgentEngineId.UpdateDoUpdateOperation, TaskCommandBuilder.BuildSystemTaskParameter(AgentEngineId.UpdatePatchDataArgument));
		}

		public static AgentTask BuildWindowsClearRetryCountTaskRequest()
		{
			return CreateTaskRequest(AgentEngineId.WindowsPatchEngine, AgentEngineId.WindowsPatchResetRetryCountsOperation, null, TaskCommandBuilder.CreateParameterData(AgentEngineId.WindowsPatchEngine, AgentEngineId.WindowsPatchResetRetryCountsOperation, null), null);
		}

		public static AgentTask BuildWindowsPatchTaskRequest(string taskName)
		{
			return new AgentTask(AgentEngineId.WindowsPatchEngine, AgentEngineId.WindowsPatchScanOperation, TaskCommandBuilder.BuildUserTaskParameter(AgentEngineId.WindowsPatchEngine, taskName));
		}

		public Task<IReadOnlyList<AgentCommandResult>> ClearLinuxRetryCountCommandAsync()
		{
			AgentTask taskRequest = BuildLinuxClearRetryCountTaskRequest();
			return CallServiceMethodAsync(taskRequest, CancellationToken.None);
		}

		public Task<IReadOnlyList<AgentCommandResult>> ClearWindowsRetryCountCommandAsync()
		{
			AgentTask taskRequest = BuildWindowsClearRetryCountTaskRequest();
			return CallServiceMethodAsync(taskRequest, CancellationToken.None);
		}

		public Task<IReadOnlyList<AgentCommandResult>> ExecuteAssetTaskCommandAsync(string taskName)
		{
			return CallServiceMethodAsync(BuildAssetTaskRequest(taskName), CancellationToken.None);
		}

		public Task<IReadOnlyList<AgentCommandResult>> ExecuteCheckInCommandAsync()
		{
			AgentTask taskRequest = CreateTaskRequest(AgentEngineId.UpdateEngine, AgentEngineId.UpdateCheckInOperation, TaskCommandBuilder.BuildSystemTaskParameter(AgentEngineId.UpdateCheckInArgument));
			return CallServiceMethodAsync(taskRequest, CancellationToken.None);
		}

		public Task<IReadOnlyList<AgentCommandResult>> ExecuteCollectEventsCommandAsync()
		{
			return CallServiceMethodAsync(BuildCollectEventsRequest(), CancellationToken.None);
		}

		public Task<IReadOnlyList<AgentCommandResult>> ExecuteLinuxPatchTaskCommandAsync(string taskName)
		{
			return CallServiceMethodAsync(BuildLinuxPatchTaskRequest(taskName), CancellationToken.None);
		}

		public Task<IReadOnlyList<AgentCommandResult>> ExecutePowerTaskCommandAsync(string taskName)
		{
			return CallServiceMethodAsync(BuildPowerTaskRequest(taskName), CancellationToken.None);
		}

		public Task<IReadOnlyList<AgentCommandResult>> ExecuteUpdateBinariesCommandAsync()
		{
			return CallServiceMethodAsync(BuildUpdateBinariesTaskRequest(), CancellationToken.None);
		}

		public Task<IReadOnlyList<AgentCommandResult>> ExecuteUpdatePatchDataCommandAsync()
		{
			return CallServiceMethodAsync(BuildUpdatePatchDataTaskRequest(), CancellationToken.None);
		}

		public Task<IReadOnlyList<AgentCommandResult>> ExecuteWindowsPatchTaskCommandAsync(string taskName)
		{
			return CallServiceMethodAsync(BuildWindowsPatchTaskRequest(taskName), CancellationToken.None);
		}

		/// <summary>
		/// Agents are ordered by IsListening, non-listening first, then cut into batches of
		/// _maxConcurrency * 16. With a value of 4 that gives 64 agents per batch and at most 4
		/// queue calls running at once inside it. The next batch starts only after every task of
		/// the current one has finished. Each batch gets its own semaphore, which is disposed when
		/// that loop iteration ends. Results are gathered in a ConcurrentBag, so the returned list
		/// has no guaranteed order relative to _agents.
		/// </summary>
		private async Task<IReadOnlyList<AgentCommandResult>> CallServiceMethodAsync(AgentTask request, CancellationToken cancellationToken)
		{
			ConcurrentBag<AgentCommandResult> results = new ConcurrentBag<AgentCommandResult>();
			AgentControlManager manager = new AgentControlManager();
			foreach (IEnumerable<IListeningAgent> agentBatch in (from listening in _agents
				orderby listening.IsListening
				select listening).Batch(_maxConcurrency * 16))
			{
				using SemaphoreSlim concurrencyLimiter = new SemaphoreSlim(_maxConcurrency, _maxConcurrency);
				Task<AgentCommandResult>[] tasks = (from agent in agentBatch
					select ValidateAndCallAsync(agent, request, manager, concurrencyLimiter, cancellationToken)).ToArray();
				await Task.WhenAll(tasks).ConfigureAwait(continueOnCapturedContext: false);
				// Reads Result only from tasks that did not fault, since Result on a faulted task
				// would throw; rejected or unreachable agents still arrive here as completed tasks
				// carrying an exception result.
				Task<AgentCommandResult>[] completedTasks = tasks.Where((Task<AgentCommandResult> task) => !task.IsFaulted).ToArray();
				foreach (AgentCommandResult item in completedTasks.Select((Task<AgentCommandResult> task) => task.Result))
				{
					results.Add(item);
				}
			}
			return results.ToArray();
		}

		private static AgentTask CreateTaskRequest(Guid engineId, Guid operationId, string parameterId)
		{
			return new AgentTask(engineId, operationId, parameterId);
		}

		/// <summary>
		/// Chooses the task payload by precedence. A non-null parameterId is used alone and the
		/// other two arguments are ignored; otherwise parameterData is used when given, and
		/// parameterObject is serialized only when parameterData is null.
		/// </summary>
		private static AgentTask CreateTaskRequest(Guid engineId, Guid operationId, string parameterId, byte[] parameterData, IXmlSerializable parameterObject)
		{
			if (parameterId != null)
			{
				return new AgentTask(engineId, operationId, parameterId);
			}
			byte[] parameterData2 = parameterData ?? TaskCommandBuilder.CreateParameterData(parameterObject);
			return new AgentTask(engineId, operationId, parameterData2);
		}

		/// <summary>
		/// Returns a failure result instead of throwing for every expected problem, so one bad
		/// agent does not stop the batch. Only critical exceptions or a cancelled wait for a slot
		/// escape this method.
		/// </summary>
		private static async Task<AgentCommandResult> ValidateAndCallAsync(IListeningAgent agent, AgentTask taskRequest, AgentControlManager manager, SemaphoreSlim concurrencyLimiter, CancellationToken cancellationToken)
		{
			// Both checks run before the semaphore wait, so rejected agents never take a
			// concurrency slot.
			if (!ValidListeningAgent(agent))
			{
				return new AgentCommandResult(agent, new MELRERO.Agent.Client.Protect.Command.NotAListeningAgentException(Resources.CannotSendCommandToNonListening, agent.ManagedMachineId));
			}
			// A null DnsName falls back to MachineName; an empty DnsName is kept and then rejected
			// by the check below.
			string agentName = agent.DnsName ?? agent.MachineName;
			if (string.IsNullOrEmpty(agentName))
			{
				return new AgentCommandResult(agent, new AgentCommandException(Resources.CannotSendCommantToMachineWithoutDns, agent.ManagedMachineId));
			}
			// The wait happens outside the try, so a cancelled wait, which throws without
			// acquiring a slot, never reaches the Release in finally.
			await concurrencyLimiter.WaitAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			// ValidListeningAgent already required ListeningPort to be above zero, so this always
			// yields a real port.
			int port = agent.ListeningPort.GetValueOrDefault();
			try
			{
				AgentEndpoint endpoint = new AgentEndpoint(agentName, port, agent.AgentId);
				Trace.Out().Verbose("Attempting to queue listening agent command to: '{0}:{1}'", agentName, port);
				AgentTaskIdentifier indentifier = await manager.QueueTaskAsync(endpoint, taskRequest, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				return new AgentCommandResult(agent, indentifier);
			}
			catch (UnauthorizedAccessException exception)
			{
				// Authentication failures get their own message, formatted with the agent name and
				// LastKnownAddress, and carry no inner exception.
				Trace.Out().Error(exception, "Authentication failed to the listening agent: '{0}:{1}'", agentName, port);
				return new AgentCommandResult(agent, new AgentCommandException(string.Format(CultureInfo.CurrentCulture, Resources.AgentOnMachineFailedSecurity, agentName, agent.LastKnownAddress), null, agent.ManagedMachineId));
			}
			catch (Exception exception2)
			{
				// Critical exceptions are rethrown unchanged so they leave the task. All others
				// are logged and wrapped, with the original kept as the inner exception.
				if (exception2.IsCritical())
				{
					throw;
				}
				Trace.Out().Error(exception2, "Failed to queue the listening agent command to: '{0}:{1}'", agentName, port);
				return new AgentCommandResult(agent, new AgentCommandException(string.Format(CultureInfo.CurrentCulture, Resources.AgentOnMachineFailedToRespond_2, agentName, agent.LastKnownAddress), exception2, agent.ManagedMachineId));
			}
			finally
			{
				// Reached only after a slot was acquired, which keeps the semaphore count at or
				// below _maxConcurrency.
				concurrencyLimiter.Release();
			}
		}

		/// <summary>
		/// An agent qualifies only when it reports listening and has a port above zero; a null port
		/// makes the comparison false and fails.
		/// </summary>
		private static bool ValidListeningAgent(IListeningAgent agent)
		{
			if (agent.IsListening)
			{
				return agent.ListeningPort > 0;
			}
			return false;
		}
	}
}
