/*
 * Carries the result of a command that finished for one agent, pairing the base message's
 * controller, command and machine id with the agent itself.
 */
using System;
using MELRERO.Data.Services.Agents;

namespace MELRERO.UI.Controllers.Machines
{
	public sealed class AgentCommandCompletedMessage : AgentMessage
	{
		private readonly IListeningAgent _agent;

		internal AgentCommandCompletedMessage(Guid controllerId, AgentCommand commandIssued, IListeningAgent agent, int agentManagedMachineId)
			: base(controllerId, commandIssued, agentManagedMachineId)
		{
			_agent = agent;
		}

		public IListeningAgent Agent => _agent;
	}
}
