/*
 * Storage contracts behind the cloud services agents talk to: registration, agent state and
 * certificates, result uploads, and lookup of client signing keys. All operations are asynchronous
 * and take a cancellation token. Agents are keyed by AgentIdentity and consoles by
 * ConsoleIdentity, with the registration store's console operations taking the company-qualified
 * CompanyConsoleIdentity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Engines;

namespace MELRERO.Agent.Common
{
    /// <summary>Where the agent registration service keeps and looks up registrations.</summary>
    public interface IRegistrationServiceStore
    {
        Uri AgentResultsUri { get; }

        Uri AgentStateUri { get; }

        Uri CloudSynchronizationUri { get; }

        Uri FrameworkServiceUri { get; }

        Uri SecureTokenServiceUri { get; }

        Task DeleteConsoleAsync(CompanyConsoleIdentity consoleId, CancellationToken cancellationToken);

        Task<IReadOnlyList<RegisteredConsole>> FindRegisteredConsolesAsync(Guid companyId, int maxCount, CancellationToken cancellationToken);

        Task<AgentRegistration> ProcessAgentRegistrationRequestAsync(AgentRegistrationRequest agentRegistration, CancellationToken cancellationToken);

        Task<IReadOnlyList<PolicyIdentification>> RetrieveAllPoliciesAsync(IIdentity identity, CancellationToken cancellationToken);

        Task<PolicySelection> RetrieveAssignedPolicyAsync(AgentIdentity agentId, string machineName, string domain, string fqdn, CancellationToken cancellationToken);

        Task StoreConsoleAsync(CompanyConsoleIdentity consoleId, X509Certificate2Collection certificateChain, long resultQuota, string friendlyName, Version version, byte[] machineDigest, CancellationToken cancellationToken);
    }

    /// <summary>Where the agent state service reconciles check-ins and certificates.</summary>
    public interface ISupportServiceStore
    {
        /// <summary>
        /// The current thumbprint is passed as raw bytes, unlike CertificateControlEntry, which
        /// holds thumbprints as text.
        /// </summary>
        Task<X509Certificate2> GetLatestConsoleCertificateAsync(ConsoleIdentity consoleId, byte[] currentCertificateThumbprint, CancellationToken cancellationToken);

        Task<X509Certificate2> IssueAgentCertificateAsync(ConsoleIdentity consoleId, AgentCertificationRequest agentRequest, CancellationToken cancellationToken);

        Task<AgentConfiguration> ReconcileAsync(ConsoleIdentity consoleId, AgentState agentState, CancellationToken cancellationToken);

        Task StoreAgentCertificateRequestAsync(ConsoleIdentity consoleId, AgentCertificationRequest certRequest, CancellationToken cancellationToken);

        /// <summary>
        /// A separate Guid is passed alongside the update, which itself holds only the certificate
        /// and the agent id.
        /// </summary>
        Task StoreAgentCertificateUpdateAsync(ConsoleIdentity consoleId, AgentCertificationUpdate cert, Guid certificateUpdateId, CancellationToken cancellationToken);
    }

    /// <summary>Where agents' result uploads are queued for import.</summary>
    public interface IResultServiceStore
    {
        /// <summary>
        /// The upload is handed over as a Stream together with both the agent and the console it
        /// belongs to.
        /// </summary>
        Task EnqueueResultAsync(AgentIdentity agentId, ConsoleIdentity consoleId, Stream result, CancellationToken cancellationToken);
    }

    /// <summary>Finds the certificate a client (agent or console site) signs with.</summary>
    public interface ICertificateStore
    {
        /// <summary>
        /// Lookup is by Site and yields only the public key, not the whole certificate.
        /// </summary>
        Task<PublicKey> FindClientCertificatePublicKeyAsync(Site clientIdentifier, CancellationToken cancellationToken);
    }
}
