/*
 * Carries the outcome of a root certificate operation: warning reasons for the console, warning
 * reasons paired with each agent, and whether the operation was executed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Services.Agents;

namespace MELRERO.BusinessObjects.Security
{
	using Agent = MELRERO.Data.Services.Agents.Agent;

	public sealed class RootCertificateOperationResult
	{
		private readonly Tuple<Agent, RootUpdateWarningReasons>[] _agentWarnings;
		private readonly RootUpdateWarningReasons _consoleWarnings;
		/// <summary>
		/// The constructor accepts any combination, so a result can hold warnings even when this is
		/// false.
		/// </summary>
		private readonly bool _operationExecuted;

		public RootCertificateOperationResult(RootUpdateWarningReasons consoleWarnings, IEnumerable<Tuple<Agent, RootUpdateWarningReasons>> agentWarnings, bool operationExecuted)
		{
			Argument.NotNull(agentWarnings, "agentWarnings");
			_consoleWarnings = consoleWarnings;
			// ToArray enumerates the sequence once, so later changes to a lazy or mutable source
			// do not change AgentWarnings.
			_agentWarnings = agentWarnings.ToArray();
			_operationExecuted = operationExecuted;
		}

		public IReadOnlyList<Tuple<Agent, RootUpdateWarningReasons>> AgentWarnings
		{
			get { return _agentWarnings; }
		}

		public RootUpdateWarningReasons ConsoleWarnings
		{
			get { return _consoleWarnings; }
		}

		public bool OperationExecuted
		{
			get { return _operationExecuted; }
		}
	}
}
