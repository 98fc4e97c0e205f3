/*
 * Base type for the per-agent command messages. It records which controller issued which command
 * and the managed-machine id of the agent concerned; the completed and error messages extend it
 * with agent details.
 */
using System;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers.Machines
{
	public class AgentMessage : Message
	{
		private readonly int _agentManagedMachineId;
		private readonly AgentCommand _commandIssued;
		private readonly Guid _controllerId;

		internal AgentMessage(Guid controllerId, AgentCommand commandIssued, int agentManagedMachineId)
		{
			_commandIssued = commandIssued;
			_agentManagedMachineId = agentManagedMachineId;
			_controllerId = controllerId;
		}

		public int AgentManagedMachineId => _agentManagedMachineId;

		public AgentCommand CommandIssued => _commandIssued;

		public Guid ControllerId => _controllerId;
	}
}
