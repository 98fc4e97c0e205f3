/*
 * Builds the configuration returned to an agent at check-in and records the state the agent
 * reports. Each instance wraps one agent record, a credential facade and a service user.
 * GetAgentStateAsync gathers a license, the credentials the policy needs (encrypted against the
 * agent's certificate) and the signed policy bytes from a static cache. SaveAgentStateAsync first
 * parses engine status into patch definition fields on the instance, then writes them with the
 * rest of the state through the agent repository. Those fields therefore carry values only after
 * that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Services.Agent.Protect
{
    /// <summary>
    /// State required to build the Agent configuration that is sent to the
    /// Agent as part of the check-in response.
    /// </summary>
    internal sealed class UpdateAgentState
    {
        /// <summary>
        /// Agent whose check-in is being handled; it supplies the ID, certificate and policy
        /// assignment used throughout.
        /// </summary>
        private readonly MELRERO.Data.Services.Agents.Agent _agent;
        private readonly MELRERO.BusinessObjects.Security.ICredentialFacade _credentialFacade;
        /// <summary>
        /// Service account whose credentials are looked up; every credential usage key built in
        /// this class uses it.
        /// </summary>
        private readonly Data.Services.Credentials.CredentialUser _serviceCredentialUser;

        /// <summary>
        /// Set by InitEngineStatus from the patch engine's status and passed on by
        /// SaveAgentStateAsync. It stays null when the agent sends no patch data, reports a patch
        /// error, or gives no data source date.
        /// </summary>
        private DateTime? _patchDefinitionDate;
        private Version _patchDefinitionVersion;

        internal UpdateAgentState (MELRERO.Data.Services.Agents.Agent agent)
        {
            _agent                 = agent;
            _credentialFacade      = BusinessObjects.Security.CredentialFacade.Create();
            // Resolved once here and reused by every credential lookup this instance makes.
            _serviceCredentialUser = _credentialFacade.UserCertificateManagerAdapter.GetForService();
        }

        /// <summary>
        /// Gets the credentials the <see cref="ST.Data.Services.Agents.Agent"/> requires
        /// for the Policy.
        /// </summary>
        internal async Task<HashSet<RequiredCredentialUsage>> GetAgentCredentialsAsync(MELRERO.Data.Protect.Policies.Policy policy, CancellationToken cancellationToken)
        {
            // A set, so a credential added twice for the same entity appears once; equality comes
            // from RequiredCredentialUsage.
            var requiredCredentialUsages = new HashSet<RequiredCredentialUsage>();

            // Proxy credentials are looked up for every policy, whatever its engine download
            // choice.
            await AddProxyCredentialsAsync(policy.UniqueId, requiredCredentialUsages, cancellationToken).ConfigureAwait(false);

            switch (policy.EngineDownloadChoice)
            {
                case Data.Protect.Policies.DataEngineDownloadOption.DistributionServer:
                    await GetDistributionServerCredentialsAsync(policy, requiredCredentialUsages, cancellationToken).ConfigureAwait(false);
                    break;

                case Data.Protect.Policies.DataEngineDownloadOption.IPAddressMapping:
                    await GetIPAddressMapCredentialsAsync(requiredCredentialUsages, cancellationToken).ConfigureAwait(false);
                    break;

                // The default download choice adds nothing beyond a proxy credential, and any
                // value not listed in the switch is handled the same way.
                case Data.Protect.Policies.DataEngineDownloadOption.Default:
                    break;
            }

            return requiredCredentialUsages;
        }
        /// <summary>
        /// Builds the configuration for the <see cref="ST.Data.Services.Agents.Agent"/>
        /// assigned to the Policy.
        /// </summary>
        internal async Task<MELRERO.Agent.Common.AgentConfiguration> GetAgentStateAsync(MELRERO.Data.Protect.Policies.Policy agentPolicy, IReadOnlyCollection<MELRERO.Agent.Common.Attachment> attachments, CancellationToken cancellationToken)
        {
            byte[] license = null;
            try
            {
                // The seat age start passed here is the current UTC time.
                license = await GetSerializedLicenseAsync(_agent, agentPolicy, DateTime.UtcNow, cancellationToken).ConfigureAwait(false);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Trace.Out().Warning("Error '{0}' obtaining license for agent.", ex.ErrorCode);
            }

            // Decryption failures inside this call are not caught here, so they fail the whole
            // configuration build.
            var credentials = await GetEncryptedCredentialsAsync(agentPolicy, cancellationToken).ConfigureAwait(false);

            var serializedPolicy = await GetSerializedPolicyAsync(agentPolicy, cancellationToken).ConfigureAwait(false);

            // Create the agent configuration from the requested policy
            var agentConfiguration = new MELRERO.Agent.Common.AgentConfiguration(
                _agent.AgentId,
                new MELRERO.Agent.Common.PolicyPerConsole(
                    new MELRERO.Agent.Common.PolicyIdentification(
                        agentPolicy.Uid,
                        agentPolicy.Version,
                        agentPolicy.Name
                    ),
                    serializedPolicy
                ),
                _agent.PolicyAssignmentSerialNumber,
                _agent.GetCertificateBytes(),
                license,
                DateTime.UtcNow.Ticks,
                credentials,
                agentPolicy.CredentialSerialNumber,
                attachments
            );
            // Return the configured Agent policy
            return agentConfiguration;
        }

        /// <summary>
        /// Gets the credentials required by the Agent and returns the encrypted credentials.
        /// </summary>
        /// <param name="policy">The agents policy.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The encrypted credential mappings.</returns>
        internal async Task<IReadOnlyList<MELRERO.Engines.Crypto.EncryptedCredentials>> GetEncryptedCredentialsAsync(MELRERO.Data.Protect.Policies.Policy policy, CancellationToken cancellationToken)
        {
            // Example: a policy with a stored proxy credential and distribution server 4 with
            // credentials gives two usages, whose entity IDs are the policy Guid and 4.
            var credentialUsages = await GetAgentCredentialsAsync(policy, cancellationToken).ConfigureAwait(false);

            if (credentialUsages.Count == 0)
            {
                // With no usages there is no package, and the agent certificate is never loaded.
                return Array.Empty<MELRERO.Engines.Crypto.EncryptedCredentials>();
            }

            // The API level credentials are encrypted and then put into the response package
            // only if credentials are defined
            var encryptedCredentialsPackageBuilder = new MELRERO.Engines.Crypto.EncryptedCredentialsPackageBuilder();
            foreach (var credentialUsage in credentialUsages)
            {
                // Each credential is decrypted to plain form and keyed by its entity ID as text,
                // such as "4" or the policy Guid string.
                encryptedCredentialsPackageBuilder.Add(Decrypt(credentialUsage), credentialUsage.EntityId.ToString());
            }

            // The package is built against the public key of the agent's own certificate; the
            // certificate object is disposed once Build returns.
            using (var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(_agent.GetCertificateBytes()))
            {
                return encryptedCredentialsPackageBuilder.Build(certificate.PublicKey);
            }
        }

        /// <summary>
        /// Gets a serialized license for the specified Agent.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name = "machinePolicy" > The policy assigned to the Agent.</param>
        /// <param name="seatAgeStart">The timestamp of when the first agent with the Agent ID checked in.</param>
        internal static async Task<byte[]> GetSerializedLicenseAsync(MELRERO.Data.Services.Agents.Agent agent, MELRERO.Data.Protect.Policies.Policy machinePolicy, DateTime seatAgeStart, CancellationToken cancellationToken)
        {
            // Both licensing flags are computed first and then passed, with the agent ID and seat
            // age start, to GetOrCreate, which returns the license bytes.
            var (isLicensedForSensors, isLicensedForNetworkSensors) = await AgentLicense.IsLicensedForEnginesAsync(agent, machinePolicy, seatAgeStart, cancellationToken).ConfigureAwait(false);

            return AgentLicense.GetOrCreate(agent.AgentId, seatAgeStart, isLicensedForSensors, isLicensedForNetworkSensors);
        }

        /// <summary>
        /// Converts the policy to compressed and encrypted binary data.
        /// </summary>
        /// <param name="requestedPolicy">The requested policy.</param>
        /// <param name="cancellationToken">Async task cancellation token.</param>
        /// <returns>Compressed and encrypted policy data.</returns>
        internal static Task<byte[]> GetSerializedPolicyAsync(MELRERO.Data.Protect.Policies.Policy requestedPolicy, CancellationToken cancellationToken)
        {
            // A null policy yields a null result rather than an exception.
            if (requestedPolicy == null)
            {
                return Task.FromResult<byte[]>(null);
            }

            // Entries are keyed by policy ID and version, so a new policy version gets its own
            // entry, with SerializePolicyAsync passed as the factory that produces the bytes.
            return _policyCache.GetOrAddAsync(
                requestedPolicy.UniqueId,
                requestedPolicy.Version,
                ct => SerializePolicyAsync(requestedPolicy, ct),
                cancellationToken
            );
        }

        /// <summary>
        /// Stores Agent state information sent to the console from the Agent as part of its
        /// check-in request.
        /// </summary>
        internal async Task SaveAgentStateAsync(MELRERO.Agent.Common.AgentState checkInDetails, MELRERO.Data.Protect.Policies.Policy assignedPolicy, CancellationToken cancellationToken)
        {
            // Store changes to the Agent state commonly sent from the Agent via
            // the pertinent Engine in the EngineStatusAllData
            InitEngineStatus(checkInDetails);
            // Both branches below write the patch definition fields set just above. A
            // DbAccessLayerException from either branch is logged and swallowed, while any other
            // exception propagates.
            try
            {
                // If the Agent doesn't have an AssignedPolicyId, then it has been uninstalled
                if (_agent.AssignedPolicyId != null)
                {
                    Trace.Out().Verbose("Agent checked in with id '{0}' and name '{1}'.", checkInDetails.AgentId, checkInDetails.MachineInfo.MachineName);
                    // On this path assignedPolicy must be non-null, since its name and listening
                    // port are read. The flag says whether a port is set, followed by the port
                    // itself, which is null when there is none.
                    await MELRERO.Data.RepositoryFactory.Current.CreateInstance<Data.Services.Agents.IAgentRepository>().UpdateStateAsync(
                        _agent,
                        checkInDetails,
                        PlatformAdapter.ToPlatform(checkInDetails.MachineInfo.PlatformInfo),
                        assignedPolicy.Name,
                        assignedPolicy.ListeningPort.HasValue,
                        assignedPolicy.ListeningPort,
                        _patchDefinitionVersion,
                        _patchDefinitionDate,
                        cancellationToken
                    ).ConfigureAwait(false);

                    return;
                }

                Trace.Out().Verbose("Uninstalling Agent with id '{0}' and name '{1}'.", checkInDetails.AgentId, checkInDetails.MachineInfo.MachineName);

                // Uninstall path: the state is rewritten as uninstalled and saved with no policy
                // name, the port flag false and no port; assignedPolicy is not read.
                var model = MELRERO.Agent.Common.AgentState.CreateAsUninstalled(checkInDetails);
                await MELRERO.Data.RepositoryFactory.Current.CreateInstance<Data.Services.Agents.IAgentRepository>().UpdateStateAsync(
                    _agent,
                    model,
                    PlatformAdapter.ToPlatform(model.MachineInfo.PlatformInfo),
                    null,
                    false,
                    null,
                    _patchDefinitionVersion,
                    _patchDefinitionDate,
                    cancellationToken
                ).ConfigureAwait(false);
            }
            catch (MELRERO.Data.DbAccessLayer.DbAccessLayerException ex)
            {
                // Log but allow the check-in to continue
                Trace.Out().Error(ex, "Unable to save updated agent state. Allowing the check-in to continue.");
            }
        }

        // Gets, if one is assigned, the credential for proxy access, and adds it to the credential collection.
        private async Task AddProxyCredentialsAsync(Guid policyId, ISet<RequiredCredentialUsage> respCreds, CancellationToken cancellationToken)
        {
            // The key combines the service user, the proxy usage type and the policy ID; the
            // policy Guid becomes the entity ID of the usage added below.
            var credentialUsageKey = Data.Services.Credentials.CredentialUsageKey.Create(_serviceCredentialUser, Data.Services.Credentials.UserCredentialUsageType.ProxyServer, policyId);

            var proxyCreds = await _credentialFacade.FindAsync(credentialUsageKey, cancellationToken).ConfigureAwait(false);
            // With no stored proxy credential, the set is left unchanged.
            if (proxyCreds != null)
            {
                respCreds.Add(new RequiredCredentialUsage(proxyCreds, policyId));
            }
        }

        private static MELRERO.Core.Security.Credential Decrypt(RequiredCredentialUsage credentialUsage)
        {
            // A CryptographicException is logged with the credential's user name and then
            // rethrown, so GetEncryptedCredentialsAsync fails as a whole.
            try
            {
                return BusinessObjects.Security.EnvelopedCmsUserCredentialExtensions.ToCredential(credentialUsage.EnvelopedCmsUserCredential);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                Trace.Out().Error("Could not decrypt credential {0}", credentialUsage.EnvelopedCmsUserCredential.UserName);
                throw;
            }
        }
        private static bool DoesClientTypeAllowCredentials(Data.Protect.DistributionServers.DistributionClientType distributionClientType)
        {
            // Only the Console and HttpsAuth client types take credentials; for any other type no
            // credential lookup is made.
            return distributionClientType == Data.Protect.DistributionServers.DistributionClientType.Console ||
                   distributionClientType == Data.Protect.DistributionServers.DistributionClientType.HttpsAuth;
        }
        private async Task<IReadOnlyDictionary<Data.Services.Credentials.CredentialUsageKey, Data.Services.Credentials.EnvelopedCmsUserCredential>> GetCredentialsForDistributionServerIds(ISet<int> distributionServerIdSet, CancellationToken cancellationToken)
        {
            // Get the credentials for all the distribution servers. The credentials are not used if the distribution server is not http/https.
            var credentialUsageKeys = from id in (from dist in (from ds in await Data.RepositoryFactory.Current.CreateInstance<Data.Protect.DistributionServers.IDistributionServerRepository>().FindAsync(cancellationToken).ConfigureAwait(false)
                                                                where DoesClientTypeAllowCredentials(ds.ClientType)
                                                                select ds).ToArray()
                                                  join serverId in distributionServerIdSet
                                                  on dist.Id equals serverId
                                                  select dist.Id).Distinct()
                                      select Data.Services.Credentials.CredentialUsageKey.Create(_serviceCredentialUser, Data.Services.Credentials.UserCredentialUsageType.DistributionServer, id);

            // The result maps keys to stored credentials; GetIPAddressMapCredentialsAsync reads
            // each key's EntityId as the server ID.
            return await _credentialFacade.FindAsync(credentialUsageKeys.ToArray(), cancellationToken).ConfigureAwait(false);
        }
        private async Task GetDistributionServerCredentialsAsync(MELRERO.Data.Protect.Policies.Policy policy, ISet<RequiredCredentialUsage> respCreds, CancellationToken cancellationToken)
        {
            try
            {
                // The distribution server option uses only the single server chosen on the policy.
                if (policy.EngineDistributionServerId.HasValue)
                {
                    var credential = await GetDSCredentialAsync(policy.EngineDistributionServerId.Value, cancellationToken).ConfigureAwait(false);
                    if (credential != null)
                    {
                        // Null means either that the server's client type takes no credentials or
                        // that none is stored.
                        respCreds.Add(credential);
                    }
                }
                else
                {
                    // Could happen if policy settings were in progress yet the policy is applied.
                    Trace.Out().Warning("Requested distribution server, but no value assigned.");
                }
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException is logged by its message only and the credential is
                // left out, so the check-in carries on without it.
                Trace.Out().Error(ex.Message);
                return;
            }
        }
        private static async Task<ISet<int>> GetDistributionServerIdSet(CancellationToken cancellationToken)
        {
            // Every IP range is read, not only ranges tied to the policy. Primary and any
            // secondary server IDs go into a set; for example, ranges (3, 5) and (3, none) give
            // {3, 5}.
            var iPRangeRepo = Data.RepositoryFactory.Current.CreateInstance<Data.Protect.DistributionServers.IIPRangeRepository>();
            var ipRanges = await iPRangeRepo.FindAsync(cancellationToken).ConfigureAwait(false);

            var distributionServerIds = new HashSet<int>();
            foreach (var ipRange in ipRanges)
            {
                distributionServerIds.Add(ipRange.PrimaryServerId);

                if (ipRange.SecondaryServerId.HasValue)
                {
                    distributionServerIds.Add(ipRange.SecondaryServerId.Value);
                }
            }
            return distributionServerIds;
        }
        private async Task<RequiredCredentialUsage> GetDSCredentialAsync(int distroServerId, CancellationToken cancellationToken)
        {
            var distroServerRepo = Data.RepositoryFactory.Current.CreateInstance<Data.Protect.DistributionServers.IDistributionServerRepository>();
            var distroServer = await distroServerRepo.FindAsync(distroServerId, cancellationToken).ConfigureAwait(false);

            // A server whose type takes no credentials returns null with no credential lookup.
            if (DoesClientTypeAllowCredentials(distroServer.ClientType))
            {
                var credentialUsageKey = Data.Services.Credentials.CredentialUsageKey.Create(_serviceCredentialUser, Data.Services.Credentials.UserCredentialUsageType.DistributionServer, distroServer.Id);
                var creds = await _credentialFacade.FindAsync(credentialUsageKey, cancellationToken).ConfigureAwait(false);
                // The entity ID here is the int server ID, so this usage never equals one keyed by
                // the policy Guid.
                return creds == null ? null : new RequiredCredentialUsage(creds, distroServer.Id);
            }
            return null;
        }
        private async Task GetIPAddressMapCredentialsAsync(ISet<RequiredCredentialUsage> responseCredentials, CancellationToken cancellationToken)
        {
            var distributionServerIdSet = await GetDistributionServerIdSet(cancellationToken).ConfigureAwait(false);
            // Only servers whose client type takes credentials can appear in this result.
            var each = await GetCredentialsForDistributionServerIds(distributionServerIdSet, cancellationToken).ConfigureAwait(false);
            foreach (var distServerCredential in each)
            {
                // Each entry becomes a usage carrying the key's EntityId, and the set drops
                // duplicates.
                responseCredentials.Add(new RequiredCredentialUsage(distServerCredential.Value, distServerCredential.Key.EntityId));
            }
        }
        private void InitEngineStatus(MELRERO.Agent.Common.AgentState agentState)
        {
            Trace.Out().Verbose("Updating Agent state for machine '{0}'.", agentState.MachineInfo.MachineName);

            // With no engine status data, the patch fields are left unchanged.
            var data = agentState.GetEngineStatusAll();
            if (data == null || data.Length == 0)
            {
                return;
            }

            // If patch status is absent, nothing is recorded.
            var engineStatuses = MELRERO.Agent.Client.Protect.Command.AgentEngineStatus.CreateEngineStatus(data);
            if (engineStatuses?.Patch != null)
            {
                // A reported patch error is logged with domain and machine name, and the method
                // returns before the patch fields are set, so they stay null for this instance.
                if (!string.IsNullOrEmpty(engineStatuses.Patch.Error))
                {
                    Trace.Out().Error("{0}\\{1}: {2}.", agentState.MachineInfo.NetBiosDomain, agentState.MachineInfo.MachineName, engineStatuses.Patch.Error);
                    return;
                }

                // The version is taken only when a date is present; a status with a version but no
                // date sets neither field.
                if (engineStatuses.Patch.DataSourceDate.HasValue)
                {
                    _patchDefinitionVersion = engineStatuses.Patch.DataSourceVersion;
                    _patchDefinitionDate    = ProcessLegacyOptionalDate(engineStatuses.Patch.DataSourceDate.Value);
                }
            }
        }
        private static DateTime? ProcessLegacyOptionalDate(DateTime dtoValue)
        {
            // DateTime.MinValue is treated as no date and becomes null; any other value passes
            // through unchanged.
            if (dtoValue == DateTime.MinValue)
            {
                return null;
            }

            return dtoValue;
        }
        // Writes the policy, signed with the console certificate, to a byte array.
        private static async Task<byte[]> SerializePolicyAsync(MELRERO.Data.Protect.Policies.Policy requestedPolicy, CancellationToken cancellationToken)
        {
            // The console certificate is looked up afresh for each serialization and disposed
            // afterwards.
            using (var consoleCertificate = CA.ConsoleCertificateManager.FindConsoleCertificate())
            using (var writer = new System.IO.MemoryStream(20480))
            {
                // The settings use the default format version value and the console certificate.
                var settings = new MELRERO.Engines.Policy.PolicySerializationSettings(default(MELRERO.Engines.Policy.PolicyFormatVersion), consoleCertificate);
                var policy = await MELRERO.Agent.Client.Protect.Policy.PolicyAdapter.CreateAsync(requestedPolicy, cancellationToken).ConfigureAwait(false);
                MELRERO.Engines.Policy.PolicySerializer.WriteTo(policy, writer, settings);
                // ToArray copies the written bytes, so the result stays valid after the stream is
                // disposed.
                return writer.ToArray();
            }
        }
        /// <summary>
        /// Pairs a stored credential with the entity it serves, either a policy Guid or a
        /// distribution server int. It gives the pair value equality so that the credential sets
        /// drop duplicates.
        /// </summary>
        internal sealed class RequiredCredentialUsage : IEquatable<RequiredCredentialUsage>
        {
            private readonly object _entityId;
            private readonly Data.Services.Credentials.EnvelopedCmsUserCredential _envelopedCmsUserCredential;
            private readonly int _hashCode;

            internal RequiredCredentialUsage (Data.Services.Credentials.EnvelopedCmsUserCredential envelopedCmsUserCredential, object entityId)
            {
                _envelopedCmsUserCredential = envelopedCmsUserCredential;
                _entityId = entityId;
                // The hash is computed once, so both arguments must be non-null here or the
                // constructor throws.
                _hashCode = _entityId.GetHashCode() ^ _envelopedCmsUserCredential.GetHashCode();
            }

            internal object                                      EntityId                    => _entityId;
            internal Data.Services.Credentials.EnvelopedCmsUserCredential EnvelopedCmsUserCredential  => _envelopedCmsUserCredential;

            /// <summary>
            /// Because of the as cast, any argument that is not a RequiredCredentialUsage compares
            /// unequal.
            /// </summary>
            public override bool Equals(object obj) => Equals(obj as RequiredCredentialUsage);
            public override int GetHashCode() => _hashCode;

            public bool Equals(RequiredCredentialUsage other)
            {
                if (other == null)
                {
                    return false;
                }
                if (ReferenceEquals(this, other))
                {
                    return true;
                }
                // Two usages are equal only when both entity IDs and both credentials are equal.
                // Entity IDs compare as boxed objects, so an int never matches a Guid, while two
                // boxed ints of 4 do match.
                return _entityId.Equals(other._entityId) && _envelopedCmsUserCredential.Equals(other._envelopedCmsUserCredential);
            }
        }

        /// <summary>
        /// Static and shared by every instance; policies are cached under a Policies folder inside
        /// the configured cache directory.
        /// </summary>
        private static readonly PolicyCache _policyCache = PolicyCache.Create(System.IO.Path.Combine(MELRERO.BusinessObjects.Configuration.STEnvironment.CacheDirectory, "Policies"));
    }
}
