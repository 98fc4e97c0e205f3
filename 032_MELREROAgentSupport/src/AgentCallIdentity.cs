/*
 * Pairs the calling agent's identity with the identity of the console that owns it, so that
 * state-service calls can act on the agent and route store operations to that console. It is built
 * from a validated claims principal, and both values are fixed at construction.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using MELRERO.Agent.Common;

namespace MELRERO.AgentSupport
{
	/// <summary>Agent Call Identity</summary>
	public sealed class AgentCallIdentity
	{
		private readonly AgentIdentity _agentIdentity;
		private readonly ConsoleIdentity _consoleIdentity;

		public AgentCallIdentity( AgentIdentity identity, ConsoleIdentity consoleIdentity )
		{
			_agentIdentity = identity;
			_consoleIdentity = consoleIdentity;
		}

		/// <summary>
		/// Gets the agent identity.
		/// </summary>
		public AgentIdentity AgentIdentity
		{
			[DebuggerStepThrough]
			get { return _agentIdentity; }
		}

		/// <summary>
		/// Gets the console identity.
		/// </summary>
		public ConsoleIdentity ConsoleIdentity
		{
			[DebuggerStepThrough]
			get { return _consoleIdentity; }
		}

		public override string ToString()
		{
			// Formats as agent@console using the invariant culture, so the text does not depend on
			// the server's locale.
			return String.Format( CultureInfo.InvariantCulture, "{0}@{1}", _agentIdentity, _consoleIdentity );
		}
	}
}
