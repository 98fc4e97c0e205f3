/*
 * Read-only view of an agent's identity, names, last known address, listening flag and optional
 * port, platform, framework and patch definition versions, and optional assigned policy.
 */
using System;
using System.Net;
using MELRERO.Agent.Common;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Data.Services.Agents
{
	public interface IListeningAgent
	{
		AgentIdentity AgentId { get; }

		Guid? AssignedPolicyId { get; }

		string DnsName { get; }

		string Domain { get; }

		Version FrameworkVersion { get; }

		bool IsListening { get; }

		IPAddress LastKnownAddress { get; }

		int? ListeningPort { get; }

		string MachineName { get; }

		int ManagedMachineId { get; }

		Platform Platform { get; }

		Version PatchDefinitionVersion { get; }
	}
}
