/*
 * Declares the asynchronous data-access contract for agent records: lookups by identity, name,
 * console, policy or managed machine ids, registration, certificate storage, state and policy
 * updates, uninstall, and removal of historical rows. Every member returns a Task and takes a
 * CancellationToken. Single lookups yield a nullable Agent or certificate, and list lookups yield
 * read-only lists.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.Data.Services.Machines;

#nullable enable

namespace MELRERO.Data.Services.Agents
{
	public interface IAgentRepository : IRepository
	{
		Task AssignPolicyAsync(Agent agent, Guid assignedPolicy, CancellationToken cancellationToken);

		/// <summary>
		/// Takes the current time plus two separate cutoffs, one of them only for certificates; the
		/// contract itself sets no order between them.
		/// </summary>
		Task DeleteHistoricalAsync( DateTime current, DateTime cutoff, DateTime certificateCutoff, CancellationToken cancellationToken );

		/// <summary>
		/// Only consoleUid is required; count, start, listening and name are nullable, so a caller
		/// can leave any of them unset.
		/// </summary>
		Task<IReadOnlyList<Agent>> FindAsync(int? count, int? start, bool? listening, Guid consoleUid, string? name, CancellationToken cancellationToken);

		Task<IReadOnlyList<Agent>> FindAsync(IEnumerable<int> managedMachineIds, CancellationToken cancellationToken);

		Task<IReadOnlyList<Agent>> FindAsync(Guid consoleUid, CancellationToken cancellationToken);

		Task<Agent?> FindAsync(AgentIdentity agentId, CancellationToken cancellationToken);

		Task<Agent?> FindAsync(string netBiosName, string domain, CancellationToken cancellationToken);

		Task<X509Certificate2?> FindCertificateAsync(AgentIdentity agentId, CancellationToken cancellationToken);

		Task<IReadOnlyList<Agent>> FindListeningAsync(Guid policyId, CancellationToken cancellationToken);

		Task<int> FindNumberOfActiveWindowsAgentsOlderThanVersionAsync(Guid consoleUid, Version maximumAgentVersion, CancellationToken cancellationToken);

		Task<int> FindSynchronizedAgentCountAsync(Guid consoleUid, CancellationToken cancellationToken);

		Task LogRegistrationRequestAsync(IIdentity requestUser, IPAddress address, Guid selectedPolicyId, string selectedPolicyName, AgentIdentity agentId, CancellationToken cancellationToken);

		/// <summary>
		/// The first registration overload is keyed by an install package cookie and a raw IP
		/// address. The second takes endpoint information, platform, attachment, an assigned policy
		/// and extra string properties. Both take the agent certificate as raw bytes and may yield
		/// null.
		/// </summary>
		Task<Agent?> RegisterAsync(AgentIdentity agentId, Guid installPackageCookie, byte[] agentCertificate, IPAddress address, Guid consoleUid, CancellationToken cancellationToken);

		Task<Agent?> RegisterAsync(AgentIdentity agentId, byte[] agentCertificate, EndPointInformation endPointInformation, Platform platform, Attachment attachment, Guid consoleUid, Guid assignedPolicyUid, IReadOnlyDictionary<string, string> additionalProperties, CancellationToken cancellationToken);

		Task SetPolicyUpdateFailedStatusAsync(Agent agent, CancellationToken cancellationToken);

		Task UninstallAsync(Agent agent, CancellationToken cancellationToken);

		Task UpdateCertificateAsync(AgentIdentity agentId, byte[] certificate, CancellationToken cancellationToken);

		Task UpdateStateAsync(Agent agent, AgentState agentState, Platform platform, string policyName, bool isListeningInPolicy, int? listeningPort, Version patchDefinitionVersion, DateTime? patchDefinitionDate, CancellationToken cancellationToken);
	}
}
