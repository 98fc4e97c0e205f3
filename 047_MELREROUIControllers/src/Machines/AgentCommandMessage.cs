/*
 * Describes one command a controller sends to a group of agents, recording the controller id, the
 * command and the targeted agents. Unlike the per-agent messages, it holds the whole target
 * collection instead of a single managed-machine id.
 */
using System;
using System.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data.Services.Agents;

namespace MELRERO.UI.Controllers.Machines
{
	public sealed class AgentCommandMessage : Message
	{
		private readonly IReadOnlyCollection<IListeningAgent> _agentsTargetedForCommand;
		private readonly AgentCommand _commandIssued;
		private readonly Guid _controllerId;

		internal AgentCommandMessage(Guid controllerId, AgentCommand commandIssued, IReadOnlyCollection<IListeningAgent> agentsTargetedForCommand)
		{
			_controllerId = controllerId;
			_commandIssued = commandIssued;
			_agentsTargetedForCommand = agentsTargetedForCommand;
		}

		public IReadOnlyCollection<IListeningAgent> AgentsTargetedForCommand => _agentsTargetedForCommand;

		public AgentCommand CommandIssued => _commandIssued;

		public Guid ControllerId => _controllerId;
	}
}
