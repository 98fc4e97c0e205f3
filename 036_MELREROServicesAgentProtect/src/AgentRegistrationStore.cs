/*
 * Handles agent enrollment for this console: it issues an agent certificate from the request's
 * signing request, records the agent in the database, and returns the console certificate, its
 * issuer chain and the new agent certificate. Requests with a Nonce identity register by cookie
 * and take the policy already assigned to that agent. All other requests must pass a passphrase
 * check or a Windows Administrators check and must name an existing policy. The same gate protects
 * policy listing, and RetrieveAssignedPolicyAsync resolves an agent's policy from its identity,
 * machine name or FQDN.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Client.Protect;
using MELRERO.Agent.Common;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Configuration;
using MELRERO.Services.Agent.Protect.Properties;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;
using X509Certificate2Collection = System.Security.Cryptography.X509Certificates.X509Certificate2Collection;

namespace MELRERO.Services.Agent.Protect
{
    using CertificateAuthority = MELRERO.BusinessObjects.Security.CertificateAuthority;
    /// <summary>
    /// Responsible for handle an agent registration request and returning an agent registration response.
    /// </summary>
    internal sealed class AgentRegistrationStore : IRegistrationServiceStore
    {
        /// <summary>
        /// Both repositories are created once in the constructor from the current RepositoryFactory
        /// and reused across calls.
        /// </summary>
        private readonly IAgentRepository _agentRepository;
        private readonly Uri _agentStateUri;
        private readonly IPolicyRepository _policyRepository;
        private readonly Uri _stsUri;

        /// <param name="sts">The endpoint for the Secure Token Service.</param>
        /// <param name="agentState">The endpoint for the Agent State Service.</param>
        internal AgentRegistrationStore(Uri sts, Uri agentState)
        {
            _stsUri = sts;
            _agentStateUri = agentState;
            _policyRepository = RepositoryFactory.Current.CreateInstance<IPolicyRepository>();
            _agentRepository = RepositoryFactory.Current.CreateInstance<IAgentRepository>();
        }

        /// <summary>
        /// Gets the URI for the result upload service.
        /// </summary>
        public Uri AgentResultsUri
        {
            // Not served by this store: reading it always throws NotSupportedException.
            // CloudSynchronizationUri, FrameworkServiceUri and the console storage and lookup
            // methods behave the same way.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the URI for the agent commnad queue service.
        /// </summary>
        public Uri AgentStateUri
        {
            get { return _agentStateUri; }
        }

        /// <summary>
        /// Gets the URI for the cloud synchronization service.
        /// </summary>
        public Uri CloudSynchronizationUri
        {
            get { throw new NotSupportedException(); }
        }

        /// <inheritdoc />
        public Task DeleteConsoleAsync(CompanyConsoleIdentity consoleId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public Task<IReadOnlyList<RegisteredConsole>> FindRegisteredConsolesAsync(Guid companyId, int maxCount, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets URI for this service.
        /// </summary>
        public Uri FrameworkServiceUri
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Process an agent registration request by registering with DB and returning an agent registration response.
        /// </summary>
        public async Task<AgentRegistration> ProcessAgentRegistrationRequestAsync(AgentRegistrationRequest agentRegistration, CancellationToken cancellationToken)
        {
            Argument.NotNull(agentRegistration, "agentRegistration");

            try
            {
                // The certificate is signed from the raw request data before either registration
                // path runs, so both paths store and return the same certificate.
                var signedCert = CertificateAuthority.IssueAgentCertificate(agentRegistration.CertRequest.RawData);
                var agentRepository = RepositoryFactory.Current.CreateInstance<IAgentRepository>();
                Policy policy;

                // In Nonce registration the identity name must parse as a GUID cookie; otherwise
                // Guid.Parse throws a FormatException, which the catch below does not translate.
                if (agentRegistration.Identity.AuthenticationType == "Nonce")
                {
                    var cookie = Guid.Parse(agentRegistration.Identity.Name);
                    var agent = await agentRepository.RegisterAsync(agentRegistration.AgentId, cookie, signedCert, agentRegistration.EndPoint.Address,
                            STEnvironment.ConsoleId, cancellationToken)
                        .ConfigureAwait(false);

                    // Cookie registration succeeds only if it yields an agent that already has a
                    // policy assigned; a null agent and a missing policy ID both end in
                    // CookieRegistrationFailed.
                    if (agent?.AssignedPolicyId == null)
                        throw new ServiceStoreException(Resources.CookieRegistrationFailed);

                    policy = await _policyRepository.FindAsync(agent.AssignedPolicyId.Value, cancellationToken).ConfigureAwait(false);
                }
                else
                {
                    // Any authentication type other than Passphrase is treated as Windows. An
                    // identity that is not a WindowsIdentity becomes null and is rejected for
                    // insufficient privileges.
                    if (agentRegistration.Identity.AuthenticationType == "Passphrase")
                        await ValidateManualRequestAuthorizationAsync(agentRegistration.Identity.Name, cancellationToken).ConfigureAwait(false);
                    else
                        ValidateManualRequestAuthorization(agentRegistration.Identity as WindowsIdentity);

                    // Manual registration picks the policy by the name sent in the request's
                    // policy selection.
                    policy = await _policyRepository.FindAsync(agentRegistration.PolicySelection.PolicyName, cancellationToken).ConfigureAwait(false);

                    if (policy == null)
                    {
                        Trace.Warning("No policy '{0}' in database.", agentRegistration.PolicySelection.PolicyName);
                        throw new ServiceStoreException(string.Format(CultureInfo.CurrentCulture, Resources.PolicyNotFound_1, agentRegistration.PolicySelection.PolicyName));
                    }

                    // The agent is recorded with its endpoint, mapped platform, the console ID,
                    // the chosen policy's UID and any additional properties from the request.
                    await agentRepository.RegisterAsync(agentRegistration.AgentId, signedCert, agentRegistration.EndPoint, PlatformAdapter.ToPlatform(agentRegistration.PlatformInfo),
                            null,
                            STEnvironment.ConsoleId, policy.Uid, agentRegistration.AdditionalProperties, cancellationToken)
                        .ConfigureAwait(false);
                }

                // Runs after either registration path, so the agent is registered before PKI
                // attachments are applied and before the request is logged with the resolved
                // policy.
                await PkiCertificateConfiguration.ApplyNecessaryAttachmentsAsync(agentRegistration.AgentId, cancellationToken).ConfigureAwait(false);
                await agentRepository.LogRegistrationRequestAsync(agentRegistration.Identity as WindowsIdentity, agentRegistration.EndPoint.Address, policy.Uid, policy.Name, agentRegistration.AgentId, cancellationToken).ConfigureAwait(false);

                // The response carries the console certificate, the issuer's chain and the newly
                // signed agent certificate.
                return new AgentRegistration(ConsoleCertificateManager.FindConsoleCertificate(), AddConsoleCertificationChain(), new X509Certificate2(signedCert));
            }
            catch (DbAccessLayerException dbex)
            {
                // Only database-layer failures are wrapped as DatabaseError;
                // ServiceStoreExceptions raised above and all other exceptions propagate
                // unchanged.
                throw new ServiceStoreException(Resources.DatabaseError, dbex);
            }
        }

        /// <summary>
        /// Gets policy unique IDs and names.
        /// </summary>
        public async Task<IReadOnlyList<PolicyIdentification>> RetrieveAllPoliciesAsync(IIdentity identity, CancellationToken cancellationToken)
        {
            // Listing policies requires the same authorization as manual registration, chosen by
            // authentication type in the same way.
            if (identity.AuthenticationType == "Passphrase")
                await ValidateManualRequestAuthorizationAsync(identity.Name, cancellationToken).ConfigureAwait(false);
            else
                ValidateManualRequestAuthorization(identity as WindowsIdentity);

            var policies = await _policyRepository.FindAsync(cancellationToken).ConfigureAwait(false);

            // Each policy is reduced to its UID, version and name and copied into an array.
            return policies.Select(policy => new PolicyIdentification(policy.Uid, policy.Version, policy.Name)).ToArray();
        }

        /// <summary>
        /// Retrieve the policy assigned to the given agent ID.
        /// </summary>
        public async Task<PolicySelection> RetrieveAssignedPolicyAsync(AgentIdentity agentId, string machineName, string domain, string fqdn, CancellationToken cancellationToken)
        {
            try
            {
                // Resolution order is the policy assigned to the agent ID, then the assigned
                // policy of an existing agent record with the same machine name and domain. Only
                // when no such record exists is the policy assigned to the FQDN used.
                var policyId = await _policyRepository.FindAssignedIdAsync(agentId, cancellationToken).ConfigureAwait(false);
                Guid? assignedId = null;

                if (policyId == null)
                {
                    // Try to look up from machine name.
                    var agent = await _agentRepository.FindAsync(machineName, domain, cancellationToken).ConfigureAwait(false);

                    // For example, an unknown agent ID whose machine name matches a record with no
                    // assigned policy yields null, because a found record skips the FQDN lookup.
                    if (agent == null)
                        policyId = await _policyRepository.FindAssignedIdAsync(fqdn, cancellationToken).ConfigureAwait(false);
                    else
                        assignedId = agent.AssignedPolicyId;
                }

                if (policyId != null)
                    assignedId = policyId;

                // The selection carries only the ID, and its name is left empty; null means no
                // policy could be resolved.
                return assignedId == null ? null : new PolicySelection(assignedId.Value, string.Empty);
            }
            catch (AggregateException e)
            {
                // A database failure wrapped in an AggregateException is converted as well; other
                // aggregate errors are rethrown unchanged.
                if (e.InnerException is DbAccessLayerException)
                    throw new ServiceStoreException(Resources.DatabaseError, e);

                throw;
            }
            catch (DbAccessLayerException dex)
            {
                throw new ServiceStoreException(Resources.DatabaseError, dex);
            }
        }

        /// <inheritdoc />
        public Uri SecureTokenServiceUri
        {
            get { return _stsUri; }
        }

        /// <inheritdoc />
        public Task StoreConsoleAsync(CompanyConsoleIdentity consoleId, X509Certificate2Collection certificateChain, long resultQuota, string friendlyName, Version version, byte[] machineDigest, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the console certificate chain.
        /// </summary>
        private static X509Certificate2Collection AddConsoleCertificationChain()
        {
            // The issuing certificate is disposed after its chain has been built.
            using (var issuer = ConsoleCertificateManager.FindIssuingCertificate())
                return issuer.GetCertificateChain(true);
        }

        /// <summary>
        /// Validate that actor is authorized to use manual registration option.
        /// </summary>
        private static void ValidateManualRequestAuthorization(WindowsIdentity user)
        {
            // Requires membership in the built-in Administrators role; a null identity fails the
            // same way.
            if (user == null || !new WindowsPrincipal(user).IsInRole(WindowsBuiltInRole.Administrator))
                throw new ServiceStoreException(Resources.InsufficientPrivileges);
        }

        private static async Task ValidateManualRequestAuthorizationAsync(string passphrase, CancellationToken cancellationToken)
        {
            // Settings are loaded on every call, so a change to the passphrase or its enablement
            // applies from the next request.
            EnvironmentSettings environmentSettings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);

            // A disabled passphrase option fails with PassphraseNotEnabled before the hash is
            // compared, and a mismatch against the stored hash fails with WrongPassphrase.
            if (environmentSettings.AgentSupportSettings.PassphraseEnabled == false)
                throw new ServiceStoreException(Resources.PassphraseNotEnabled);

            if (!AgentPassphraseValidation.IsValid(environmentSettings.AgentSupportSettings.PassphraseHash, passphrase))
                throw new ServiceStoreException(Resources.WrongPassphrase);
        }
    }
}
