/*
 * Bundles several per-agent command error messages into one message so they travel together; the
 * list reference is stored as given.
 */
using System.Collections.Generic;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers.Machines
{
	public sealed class AgentCommandErrorMessages : Message
	{
		private readonly IReadOnlyList<AgentCommandErrorMessage> _messages;

		internal AgentCommandErrorMessages(IReadOnlyList<AgentCommandErrorMessage> messages)
		{
			_messages = messages;
		}

		public IReadOnlyList<AgentCommandErrorMessage> Messages => _messages;
	}
}
