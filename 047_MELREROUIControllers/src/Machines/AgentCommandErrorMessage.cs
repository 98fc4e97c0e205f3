/*
 * Reports a command that failed for one agent. Besides the controller id, command and machine id
 * held by the base message, it keeps the agent, the exception raised while running the command and
 * the error value describing the failure. AgentCommandErrorMessages groups these into a single
 * message.
 */
using System;
using MELRERO.Agent.Client.Protect.Command;
using MELRERO.Data.Services.Agents;

namespace MELRERO.UI.Controllers.Machines
{
	public sealed class AgentCommandErrorMessage : AgentMessage
	{
		private readonly IListeningAgent _agent;
		private readonly AgentCommandException _agentCommandException;
		private readonly AgentCommandError _error;

		internal AgentCommandErrorMessage(Guid controllerId, AgentCommand commandIssued, IListeningAgent agent, int agentManagedMachineId, AgentCommandException agentCommandException, AgentCommandError error)
			: base(controllerId, commandIssued, agentManagedMachineId)
		{
			_agent = agent;
			_agentCommandException = agentCommandException;
			_error = error;
		}

		public IListeningAgent Agent => _agent;

		public AgentCommandException AgentCommandException => _agentCommandException;

		public AgentCommandError Error => _error;
	}
}
