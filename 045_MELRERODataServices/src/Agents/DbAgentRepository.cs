namespace MELRERO.Data.Services.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Transactions;
    using Newtonsoft.Json;
    using MELRERO.Agent.Common;
    using MELRERO.Core;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Services.Agents.DbAccess;
    using MELRERO.Data.Services.DbAccess;
    using MELRERO.Data.Services.Machines;
    using MELRERO.Data.Services.Machines.DbAccess;
    using MELRERO.Data.Services.Properties;

    /// <summary>
    /// Stores and retrieves agents and their associated machines in the database.
    /// </summary>
    public sealed class DbAgentRepository : IAgentRepository
    {
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbAgentRepository"/> class.
        /// </summary>
        public DbAgentRepository()
            : this(connectionString: Data.Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbAgentRepository"/> class.
        /// This constructor is used when creating MELRERO.Data using another connection string of another database instance and /or database (Results database).
        /// </summary>
        /// <param name="connectionString">The connection string to use.</param>
        public DbAgentRepository(string connectionString) =>
            this._conn = new ConnectionDispenser(connectionString);

        /// <summary>
        /// This constructor is used when creating MELRERO.Data using another connection which is already open.
        /// </summary>
        /// <param name="connection">The connection to use (details ignored).</param>
        public DbAgentRepository(Connection connection) =>
            this._conn = new ConnectionDispenser(connection);

        /// <summary>
        /// Assign a policy to an agent.
        /// </summary>
        /// <param name="agent">The agent to assign policy to.</param>
        /// <param name="assignedPolicy">The id of the policy to be associated to the agent.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A Task representing the async operation.</returns>
        public Task AssignPolicyAsync(Agent agent, Guid assignedPolicy, CancellationToken cancellationToken)
        {
            Argument.NotNull(agent, nameof(agent));

            // The policy is set on the in-memory accessor first. SaveAsync writes it only if the
            // accessor is dirty.
            Agent.AssignPolicy(agent.Accessor, assignedPolicy);

            return this.SaveAsync(agent, cancellationToken);
        }

        /// <summary>
        /// Deletes historical data from database.
        /// </summary>
        /// <param name="current">Current date time</param>
        /// <param name="cutoff">Cutoff date time.</param>
        /// <param name="certificateCutoff">Cutoff date time for agents certificate.</param>
        /// <param name="cancellationToken">Cancellation token to cancel the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        public async Task DeleteHistoricalAsync(DateTime current, DateTime cutoff, DateTime certificateCutoff, CancellationToken cancellationToken)
        {
            // No transaction is created here; the persist manager does the deletion on a plain
            // open connection.
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(conn);
                await manager.AgentDeleteHistoricalAsync(current, cutoff, certificateCutoff, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Finds a collection of <see cref="Agent"/>s for this <paramref name="consoleUid"/>, optionally filtered by a
        /// paginated range and/or a <see cref="Agent.Listening"/> flag.
        /// If <paramref name="listening"/> is null, there will be no filtering performed on the property in the
        /// values returned.
        /// </summary>
        /// <param name="count">The number of <see cref="Agent"/>s to return, or null to return all <see cref="Agent"/>s.</param>
        /// <param name="start">The count at which to start returning <see cref="Agent"/>s for pagination purposes,
        /// or null to return all <see cref="Agent"/>s.</param>
        /// <param name="listening">An optional flag that indicates whether returned <see cref="Agent"/>s are listening
        /// agents or not, or null to return both listening and non-listening agents.</param>
        /// <param name="consoleUid">The UUID of the console on which the <see cref="Agent"/>s are managed.</param>
        /// <param name="name">The name of the agents to match (case-insensitive).</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        public async Task<IReadOnlyList<Agent>> FindAsync(
            int? count,
            int? start,
            bool? listening,
            Guid consoleUid,
            string name,
            CancellationToken cancellationToken)
        {
            // A null count means no limit and becomes int.MaxValue below. A supplied count must be
            // at least 1.
            if (count != null)
            {
                Argument.Positive(count.Value, nameof(count));
            }

            // A null start is passed through unchanged. A supplied start must be 0 or more.
            if (start != null)
            {
                Argument.Nonnegative(start.Value, nameof(start));
            }

            // The name must not be empty.
            Argument.NotEmpty(name, nameof(name));

            IList<AgentAccessor> agentAccessors;
            IList<ManagedMachinesAccessor> machineAccessors;
            IList<PlatformAccessor> platformAccessors;

            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(conn);

                (agentAccessors, machineAccessors, platformAccessors) = await manager.SelectByConsoleListeningNameIndexAndCountAsync(
                    count ?? int.MaxValue,
                    start,
                    listening,
                    consoleUid,
                    name,
                    cancellationToken).ConfigureAwait(false);
            }

            return MapAgentEntities((agentAccessors, machineAccessors, platformAccessors)).ToArray();
        }

        /// <summary>
        /// Find a collection of <see cref="Agent"/>s by the ids of their associated <see cref="MELRERO.Data.Services.Machines.Machine"/>s.
        /// </summary>
        /// <param name="managedMachineIds">The ids of the <see cref="MELRERO.Data.Services.Machines.Machine"/>s this method will
        /// use to lookup <see cref="Agent"/>s.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        public async Task<IReadOnlyList<Agent>> FindAsync(IEnumerable<int> managedMachineIds, CancellationToken cancellationToken)
        {
            var machineIds = new IdCollection(managedMachineIds);
            // An empty id set returns an empty array without opening a connection.
            if (machineIds.Count == 0)
            {
                return Array.Empty<Agent>();
            }

            IList<AgentAccessor> agentAccessors;
            IList<ManagedMachinesAccessor> machineAccessors;
            IList<PlatformAccessor> platformAccessors;

            using (var connection = this._conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(connection);

                (agentAccessors, machineAccessors, platformAccessors) =
                    await manager.SelectByMachineIdsAsync(machineIds, cancellationToken).ConfigureAwait(false);
            }

            return Bind((agentAccessors, machineAccessors, platformAccessors));
        }

        /// <summary>
        /// Finds a collection of <see cref="Agent"/>s by the UUID of their associated console.
        /// </summary>
        /// <param name="consoleUid">The UUID of the console on which the agents are managed.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        /// <remarks>No pagination or listening filtering are supplied to the search.</remarks>
        public async Task<IReadOnlyList<Agent>> FindAsync(Guid consoleUid, CancellationToken cancellationToken)
        {
            IList<AgentAccessor> agentAccessors;
            IList<ManagedMachinesAccessor> machineAccessors;
            IList<PlatformAccessor> platformAccessors;
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(conn);
                (agentAccessors, machineAccessors, platformAccessors) = await manager.SelectByConsoleListeningNameIndexAndCountAsync(
                    int.MaxValue,
                    0,
                    null,
                    consoleUid,
                    null,
                    cancellationToken).ConfigureAwait(false);
            }

            // GroupBy then First drops duplicate machine rows, such as one per joined agent. A
            // plain ToDictionary would throw on a repeated MmKey.
            var machineMap = machineAccessors.GroupBy(id => id.MmKey)
                .Select(group => group.First()).ToDictionary(item => item.MmKey);
            // Platforms are shared by many machines, so duplicates are collapsed before keying by
            // Id.
            var platformsById = platformAccessors.GroupBy(accessor => accessor.Id)
                .Select(group => group.First()).ToDictionary(item => item.Id);
            var results = new List<Agent>(agentAccessors.Count);

            foreach (var agentAccessor in agentAccessors)
            {
                ManagedMachinesAccessor machine = null;
                if (agentAccessor.MachineId != null)
                {
                    // The indexer throws KeyNotFoundException if the agent's machine is not in the
                    // result set. The query is expected to return every referenced machine.
                    machine = machineMap[agentAccessor.MachineId.Value];
                }

                Platform platform = null;
                if (machine != null)
                {
                    // As above, every machine's platform must be present in the platform rows.
                    platform = Platform.Bind(platformsById[machine.PlatformId]);
                }

                results.Add(Agent.Bind(agentAccessor, machine, platform));
            }

            return results;
        }

        /// <summary>
        /// Finds an <see cref="Agent"/> with the supplied agentId in this repository.
        /// </summary>
        /// <param name="agentId">The agentId of the <see cref="Agent"/> to locate.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        public async Task<Agent> FindAsync(AgentIdentity agentId, CancellationToken cancellationToken)
        {
            IList<AgentAccessor> agentAccessors;
            IList<ManagedMachinesAccessor> machineAccessors;
            IList<PlatformAccessor> platformAccessors;
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(conn);
                (agentAccessors, machineAccessors, platformAccessors) =
                    await manager.SelectByAgentIdAsync(agentId.GetDigest(), cancellationToken).ConfigureAwait(false);
            }

            // Any set may be empty. Missing parts are passed as null to Agent.Bind, and only the
            // first row of each set is used.
            return Agent.Bind(
                agentAccessors.Count > 0 ? agentAccessors[0] : null,
                machineAccessors.Count > 0 ? machineAccessors[0] : null,
                platformAccessors.Count > 0 ? Platform.Bind(platformAccessors[0]) : null);
        }

        /// <summary>
        /// Finds an <see cref="Agent"/> with the supplied NetBios name and domain name in this repository.
        /// </summary>
        /// <param name="netBiosName">The NetBios name of the <see cref="Agent"/> to locate.</param>
        /// <param name="domain">The domain name that the <see cref="Agent"/> to locate must be in.</param>
        /// <param name="cancellationToken">The cancellation token with which to cancel the request.</param>
        /// <returns>An <see cref="Agent"/> with the supplied NetBios and domain name in this repository, or null if none is found.</returns>
        public async Task<Agent> FindAsync(string netBiosName, string domain, CancellationToken cancellationToken)
        {
            // A null or empty NetBIOS name is rejected. The domain is passed as given and may be
            // null.
            Argument.NotNullOrEmpty(netBiosName, nameof(netBiosName));

            IList<AgentAccessor> agentAccessors;
            IList<ManagedMachinesAccessor> machineAccessors;
            IList<PlatformAccessor> platformAccessors;
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(conn);
                (agentAccessors, machineAccessors, platformAccessors) =
                    await manager.SelectByMachineAndDomainNameAsync(netBiosName, domain, cancellationToken).ConfigureAwait(false);
            }

            return Agent.Bind(
                agentAccessors.Count == 0 ? null : agentAccessors[0],
                machineAccessors.Count == 0 ? null : machineAccessors[0],
                platformAccessors.Count == 0 ? null : Platform.Bind(platformAccessors[0]));
        }

        /// <summary>
        /// Fetches agent certificate.
        /// </summary>
        /// <param name="agentId">The agentId.</param>
        /// <param name="cancellationToken">Cancellation Token.</param>
        /// <returns>X509 Certificate.</returns>
        public async Task<X509Certificate2> FindCertificateAsync(AgentIdentity agentId, CancellationToken cancellationToken)
        {
            byte[] certificate;
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(conn);
                certificate = await manager.SelectCertificateByAgentIdAsync(agentId.GetDigest(), cancellationToken).ConfigureAwait(false);
            }

            // Null when the lookup finds no certificate bytes. Otherwise the stored bytes are
            // parsed into a certificate.
            return certificate == null ? null : new X509Certificate2(certificate);
        }

        /// <summary>
        /// This method returns agents that are both listening (enabled) and assigned a specific policy (identified by its <paramref name="policyId"/>).
        /// </summary>
        /// <param name="policyId">The id of the policy that returned agents should be assigned to.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        public async Task<IReadOnlyList<Agent>> FindListeningAsync(Guid policyId, CancellationToken cancellationToken)
        {
            IList<AgentAccessor> agentAccessors;
            IList<ManagedMachinesAccessor> machineAccessors;
            IList<PlatformAccessor> platformAccessors;

            using (var connection = this._conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(connection);

                (agentAccessors, machineAccessors, platformAccessors) =
                    await manager.SelectByListeningAgentAsync(policyId, cancellationToken).ConfigureAwait(false);
            }

            return MapAgentEntities((agentAccessors, machineAccessors, platformAccessors)).ToArray();
        }

        /// <summary>
        /// Finds the number of windows agents that have an agent version version older then the supplied version and have checked in withing the last 135 days.
        /// </summary>
        /// <param name="consoleUid">The UUID of the console that the agent belongs to.</param>
        /// <param name="maximumAgentVersion">The maximum version of agent to include in the count.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A count of the number of windows agents that are assigned to the supplied console with an agent version equal to or older then the one given.</returns>
        public async Task<int> FindNumberOfActiveWindowsAgentsOlderThanVersionAsync(Guid consoleUid, Version maximumAgentVersion, CancellationToken cancellationToken)
        {
            // An empty console UUID is rejected before any connection is opened.
            Argument.NotEmpty(consoleUid, nameof(consoleUid));
            Argument.NotNull(maximumAgentVersion, nameof(maximumAgentVersion));

            IList<AgentFrameworkVersionCountAccessor> accessorsList;

            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // Only agents that checked in during the last 135 days count. For example, a run
                // at noon on day 200 counts check-ins after noon on day 65, using UTC.
                TimeSpan checkInPeriod = TimeSpan.FromDays(135);
                var manager = new AgentFrameworkVersionCountPersistManager(conn);
                accessorsList = await manager.SelectNumberOfWindowsAgentsWithCheckInsAfterAsync(consoleUid, DateTime.UtcNow - checkInPeriod, cancellationToken).ConfigureAwait(false);
            }

            // Counts are grouped per framework version string and summed in memory. A string that
            // Version.TryParse rejects, including null, adds 0.
            return accessorsList.Sum(accessor =>
            {
                if (!Version.TryParse(accessor.FrameworkVersion, out Version agentVersion))
                {
                    return 0;
                }

                // The bound is inclusive. With a maximum of 3.2.0, a group reporting "3.2.0" with
                // count 7 adds 7, while "3.2.1" adds nothing.
                return agentVersion <= maximumAgentVersion ? accessor.Count : 0;
            });
        }

        /// <summary>
        /// Finds the number of agents on this console that are in a synchronised state.
        /// </summary>
        /// <param name="consoleUid">The UUID of the console on which the agents are managed.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>The number of agents on this console that are in a synchronised state.</returns>
        public async Task<int> FindSynchronizedAgentCountAsync(Guid consoleUid, CancellationToken cancellationToken)
        {
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(conn);
                return await manager.SelectSynchronizedAgentCountForConsoleAsync(consoleUid, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Logs an agent registration request.
        /// </summary>
        /// <param name="requestUser">The identity of the user registering the agent.</param>
        /// <param name="address">The address from where the registration request originated.</param>
        /// <param name="selectedPolicyId">The policy id selected by the user for the agent.</param>
        /// <param name="selectedPolicyName">The policy name selected by the user for the agent.</param>
        /// <param name="agentId">The identifier of the agent that is created.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        public async Task LogRegistrationRequestAsync(IIdentity requestUser, IPAddress address, Guid selectedPolicyId, string selectedPolicyName, AgentIdentity agentId, CancellationToken cancellationToken)
        {
            // The log stores the agent id digest, not the identity itself.
            var logRecord = new AgentRegistrationLogAccessor { AgentId = agentId.GetDigest() };

            if (requestUser != null)
            {
                // A null user leaves UserName unset.
                logRecord.UserName = requestUser.Name;
            }

            logRecord.DateTime = DateTime.UtcNow;
            logRecord.SelectedPolicyName = selectedPolicyName;
            logRecord.SelectedPolicyId = selectedPolicyId;

            if (address != null)
            {
                // The address is stored as raw bytes: 4 for IPv4, 16 for IPv6. A null address
                // leaves the field unset.
                logRecord.IpAddress = address.GetAddressBytes();
            }

            // The transaction is created before the connection so the connection can be opened
            // enlisted in it. Disposing without reaching the commit rolls the insert back.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var loggingManager = new AgentRegistrationLogPersistManager(conn);
                await loggingManager.InsertObjectAsync(logRecord, cancellationToken).ConfigureAwait(false);

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Registers an agent that has been deployed using push installation.
        /// </summary>
        /// <param name="agentId">The agent identifier supplied with the request.</param>
        /// <param name="installPackageCookie">The install package cookie supplied with the request.</param>
        /// <param name="agentCertificate">The agent certificate supplied with the request.</param>
        /// <param name="address">The address from where the request originated.</param>
        /// <param name="consoleUid">The UUID of the console on which the agents will be managed.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        /// <exception cref="InvalidOperationException">When the supplied package cookie doesn't exist.</exception>
        public async Task<Agent> RegisterAsync(AgentIdentity agentId, Guid installPackageCookie, byte[] agentCertificate, IPAddress address, Guid consoleUid, CancellationToken cancellationToken)
        {
            Argument.NotNull(agentCertificate, nameof(agentCertificate));

            AgentAccessor agent;
            ManagedMachinesAccessor machine;
            Platform platform;

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var agentManager = new AgentPersistManager(conn);

                (var agents, var machines, var platforms, var packages) =
                    await agentManager.SelectByPushInstallAsync(installPackageCookie, cancellationToken).ConfigureAwait(false);

                // These items are treated as optional as they could have been removed or administratively changed
                // between the creation of the package and the registration
                agent = agents.Count == 0 ? null : agents[0];
                machine = machines.Count == 0 ? null : machines[0];
                platform = platforms.Count == 0 ? null : Platform.Bind(platforms[0]);

                var package = packages.Count == 0 ? null : packages[0];

                (var agentsWithId, var machinesWithId, _) =
                    await agentManager.SelectByAgentIdAsync(agentId.GetDigest(), cancellationToken).ConfigureAwait(false);

                // The agent already stored under this agent id wins over the one tied to the
                // install package cookie. This covers an agent installed more than once, where the
                // cookie can point at a different row. The cookie's machine is kept unless the
                // agent id lookup also returned one.
                if (agentsWithId.Count != 0 && (agent == null || agent.Id != agentsWithId[0].Id))
                {
                    // For cases, this agent has been installed multiple times, then pick the agent whose agentId
                    // matches with the agent registration.
                    agent = agentsWithId[0];

                    var machineWithAdditionalProperty = machinesWithId.FirstOrDefault();
                    if (machineWithAdditionalProperty != null)
                    {
                        machine = machineWithAdditionalProperty;
                    }
                }

                // The package check comes after the two reads but before any write. Throwing here
                // disposes the transaction without a commit, so nothing from this registration is
                // persisted.
                if (package == null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidAgentPush_2, address, installPackageCookie));
                }

                // The agent row is saved before the machine is touched, and both calls share the
                // open transaction. A failure in either leaves no partial registration, because
                // the commit below is never reached.
                agent = await SaveRegistrationAsync(
                    conn, agent, agentId, agentCertificate, package.AssignedPolicyId, package.MachineId, consoleUid, cancellationToken).ConfigureAwait(false);

                await UpdateMachineAsync(conn, machine, address, package.AdditionalProperties, cancellationToken).ConfigureAwait(false);

                await tx.CommitAsync().ConfigureAwait(false);
            }

            return Agent.Bind(agent, machine, platform);
        }

        /// <summary>
        /// Registers a new agent.
        /// If the agentId already exists, the agent is updated with the new details.
        /// </summary>
        /// <param name="agentId">The unique identifier of the new or existing agent.</param>
        /// <param name="agentCertificate">The client certificate given to the agent when registering as an entity for secure communication.</param>
        /// <param name="endPointInformation">The internet address and hostname information about the agent.</param>
        /// <param name="platform">The platform-specific data about the agent (OS version and Type).</param>
        /// <param name="attachment">An attachment for the agent item in the server side storage.</param>
        /// <param name="consoleUid">The UUID of the console on which the agents are managed.</param>
        /// <param name="assignedPolicyUid">The policy that needs to be assigned currently.</param>
        /// <param name="additionalProperties">Additional properties to supply to the agent.</param>
        /// <param name="cancellationToken">A Cancellation Token.</param>
        /// <returns>A Task.</returns>
        public async Task<Agent> RegisterAsync(
            AgentIdentity agentId,
            byte[] agentCertificate,
            EndPointInformation endPointInformation,
            Platform platform,
            Attachment attachment,
            Guid consoleUid,
            Guid assignedPolicyUid,
            IReadOnlyDictionary<string, string> additionalProperties,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(agentCertificate, nameof(agentCertificate));
            Argument.NotNull(endPointInformation, nameof(endPointInformation));
            Argument.NotNull(platform, nameof(platform));

            Agent registeredAgent;

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var persistManager = new AgentPersistManager(conn);
                (var agents, var machines, _) =
                    await persistManager.SelectByAgentIdAsync(agentId.GetDigest(), cancellationToken).ConfigureAwait(false);

                AgentAccessor agent = agents.Count == 0 ? null : agents[0];
                ManagedMachinesAccessor machine = machines.Count == 0 ? null : machines[0];
                registeredAgent = InitializeAgentForRegistration(agent, machine, platform, consoleUid);

                // The machine is resolved before the agent is saved, because RegisterAsync reads
                // agent.MachineAccessor.MmKey.
                var agentMachineAssociation = await AddOrUpdateMachineAsync(conn, registeredAgent, endPointInformation, platform, true, additionalProperties, cancellationToken).ConfigureAwait(false);

                // This saves the agent, inserting it when new.
                await RegisterAsync(conn, registeredAgent, agentId, agentCertificate, assignedPolicyUid, cancellationToken).ConfigureAwait(false);
                // This then reconciles it and purges any superseded machine association within the
                // same transaction.
                await UpdateAndReconcileAgentAsync(conn, registeredAgent.Accessor, agentMachineAssociation, cancellationToken).ConfigureAwait(false);
                if (attachment != null)
                {
                    // The attachment is added in the same transaction, so a failure here also
                    // undoes the registration.
                    await DbAgentAttachmentRepository.AddInternalAsync(conn, new[] { agentId }, attachment, cancellationToken).ConfigureAwait(false);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }

            return registeredAgent;
        }

        /// <summary>
        /// Set the agent status to policy update failed.
        /// </summary>
        /// <param name="agent">The agent whose status is to be updated.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        public Task SetPolicyUpdateFailedStatusAsync(Agent agent, CancellationToken cancellationToken)
        {
            Argument.NotNull(agent, nameof(agent));

            agent.Accessor.Status = StatusCode.PolicyUpdateFailed;

            return this.SaveAsync(agent, cancellationToken);
        }

        /// <summary>
        /// Uninstalls an agent.
        /// </summary>
        /// <param name="agent">The agent to uninstall.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing async operation.</returns>
        public Task UninstallAsync(Agent agent, CancellationToken cancellationToken)
        {
            Argument.NotNull(agent, nameof(agent));

            // An uninstalled agent keeps its row but loses its policy and gets a deletion time,
            // which later registration or historical deletion act on.
            agent.Accessor.Status = StatusCode.Deleted;
            agent.Accessor.AssignedPolicyId = null;
            agent.Accessor.DeletedOn = DateTime.UtcNow;

            return this.SaveAsync(agent, cancellationToken);
        }

        /// <summary>
        /// Updates the certificate for an agent.
        /// </summary>
        /// <param name="agentId">The agent's generated identity.</param>
        /// <param name="certificate">The updated certificate for the agent.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        /// <exception cref="NoRowsAffectedException">When no rows are affected.</exception>
        public async Task UpdateCertificateAsync(AgentIdentity agentId, byte[] certificate, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(certificate, nameof(certificate));

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var manager = new AgentPersistManager(conn);
                // When the update reports no matching row, the exception skips the commit so the
                // transaction is rolled back.
                if (!await manager.UpdateCertificateByAgentIdAsync(agentId.GetDigest(), certificate, cancellationToken).ConfigureAwait(false))
                {
                    throw new NoRowsAffectedException(string.Format(CultureInfo.CurrentCulture, Resources.AgentNotInDataStore_1, agentId));
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Update the state of agent with information.
        /// </summary>
        /// <param name="agent">The agent whose records needs to be updated.</param>
        /// <param name="agentState">The current state of the agent.</param>
        /// <param name="platform">The platform-specific data about the agent.</param>
        /// <param name="policyName">The policy name.</param>
        /// <param name="isListeningInPolicy">A flag indicating whether the agent is listening as specified in the current policy.</param>
        /// <param name="listeningPort">The listening port of the new agent (if in listening state), or null otherwise.</param>
        /// <param name="patchDefinitionVersion">The patch definition version that the agent has on disk.</param>
        /// <param name="patchDefinitionDate">The patch definition publication date that the agent has on disk.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing the async operation.</returns>
        public Task UpdateStateAsync(Agent agent, AgentState agentState, Platform platform, string policyName, bool isListeningInPolicy, int? listeningPort, Version patchDefinitionVersion, DateTime? patchDefinitionDate, CancellationToken cancellationToken)
        {
            Argument.NotNull(agent, nameof(agent));
            Argument.NotNull(agentState, nameof(agentState));
            Argument.NotNull(platform, nameof(platform));

            var policyPresent = agentState.PolicyId != null;
            // A reported policy must carry a version. This throws before any accessor field is
            // changed.
            if (policyPresent && agentState.PolicyVersion == null)
            {
                throw new InvalidOperationException(Resources.PolicyMustHaveVersion);
            }

            // Without a reported policy, the policy-dependent fields (framework version, listening
            // port, listening) are cleared instead of keeping older values.
            agent.Accessor.Status = policyPresent ? StatusCode.PolicyUpdateSucceeded : StatusCode.MachineStatusOnly;
            agent.Accessor.ReportedPolicyId = agentState.PolicyId;
            agent.Accessor.ReportedPolicyVersion = agentState.PolicyVersion != null ? (long?)agentState.PolicyVersion : null;
            agent.Accessor.LastCheckIn = agentState.LastCheckIn;
            agent.Accessor.FrameworkVersion = policyPresent ? agentState.FrameworkVersion?.ToString() : null;
            agent.Accessor.PatchDefinitionVersion = patchDefinitionVersion == null ? null : patchDefinitionVersion.ToString();
            agent.Accessor.PatchDefinitionDate = patchDefinitionDate;
            agent.Accessor.ReportedPolicyName = policyName;
            // Listening requires a reported policy, the policy's listening flag and a platform
            // whose OS type supports listening agents.
            agent.Accessor.Listening = policyPresent && isListeningInPolicy && Agent.SupportsListeningAgents(platform.OSType);
            agent.Accessor.ListeningPort = policyPresent ? listeningPort : null;

            // All accessor changes are made in memory before the transaction. Each attempt run by
            // AttemptTransaction.TryAsync therefore writes the same values.
            return AttemptTransaction.TryAsync(this.UpdateStatusInternalAsync, agent, agentState.MachineInfo, platform, cancellationToken);
        }

        /// <summary>
        /// Saves the agent and, where required, removes the previous agent machine association.
        /// </summary>
        /// <param name="connection">An open connection to a database.</param>
        /// <param name="agent">The agent accessor to save.</param>
        /// <param name="agentMachineAssociation">The previous machine association of the agent.</param>
        /// <param name="cancellationToken">A cancellation token for the request.</param>
        /// <returns>A task representing the async operation.</returns>
        internal static async Task UpdateAndReconcileAgentAsync(
            Connection connection,
            AgentAccessor agent,
            AgentMachineAssociation agentMachineAssociation,
            CancellationToken cancellationToken)
        {
            var persistManager = new AgentPersistManager(connection);
            // LastModified is set on every call, whether or not anything else changed.
            agent.LastModified = DateTime.UtcNow;
            await persistManager.UpdateAndReconcileAgentAsync(agent, cancellationToken).ConfigureAwait(false);
            // The agent row is updated before the old machine is deleted, so the agent already
            // points at its new machine when the previous one is removed.
            if (agentMachineAssociation.PurgeRequired)
            {
                Trace.Out().Verbose("Removing previous agent machine association: name - {0}, domain - {1}", agentMachineAssociation.Accessor.Name, agentMachineAssociation.Accessor.Domain);
                var manager = new ManagedMachinesPersistManager(connection);
                await manager.DeleteAndUninstallAgentAsync(agentMachineAssociation.Accessor.MmKey, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Adds or updates the managed machine of an agent using the supplied end point data.
        /// </summary>
        /// <param name="connection">An open connection to a database.</param>
        /// <param name="agent">The agent whose machine is added or updated.</param>
        /// <param name="endPoint">The endpoint details.</param>
        /// <param name="platform">The platform details.</param>
        /// <param name="createIfAgentDeleted">If agent already exists and agent is deleted then create new one if this flag is true else leave the deleted agent alone.</param>
        /// <param name="additionalProperties">Additional properties to supply to the agent.The parameter will not be null only in case of registration because the managed machine does not exist.</param>
        /// <param name="cancellationToken">A cancellation token for the request.</param>
        /// <returns>A task that results in the previous agent machine association, or null if nothing was done.</returns>
        private static async Task<AgentMachineAssociation> AddOrUpdateMachineAsync(
            Connection connection,
            Agent agent,
            EndPointInformation endPoint,
            Platform platform,
            bool createIfAgentDeleted,
            IReadOnlyDictionary<string,string> additionalProperties,
            CancellationToken cancellationToken)
        {
            bool newMachine = false;
            var persistManager = new AgentPersistManager(connection);
            // The current machine is captured before AttemptMachineMappingAsync runs, because that
            // call can replace agent.MachineAccessor with a machine found by name and domain. The
            // captured value is the previous association that is returned and possibly purged.
            var currentMachineAccessor = agent.MachineAccessor;

            var (existingAgent, machine, machineMatched) = await AttemptMachineMappingAsync(
                agent, endPoint.MachineName, AgentEndpointInformationAdapter.GetDomainName(endPoint), persistManager, cancellationToken).ConfigureAwait(false);

            // A status update (createIfAgentDeleted false) for an agent with no machine whose
            // stored row is deleted does nothing and returns null. Callers must handle null;
            // UpdateStatusInternalAsync skips the agent update in that case.
            if (agent.MachineAccessor == null && !createIfAgentDeleted && existingAgent?.DeletedOn != null)
            {
                return null;
            }

            // This is decided after the mapping attempt, so it compares the possibly replaced
            // machine with the one the agent had on entry.
            bool purgeRequired = Agent.ShouldOldAssociationBeRemoved(
                agent.MachineAccessor, currentMachineAccessor, machineMatched);

            if (agent.MachineAccessor == null)
            {
                // A machine is created only when neither the agent nor the name and domain lookup
                // supplied one. 3389 is the standard remote desktop port.
                agent.MachineAccessor = new ManagedMachinesAccessor
                {
                    Created = DateTime.UtcNow,
                    LastUpdated = DateTime.UtcNow,
                    RdpPort = 3389,
                    ConnectionMethod = 1,
                };
                newMachine = true;
            }

            // assignedGroup from the additional properties only fills a new machine or one with no
            // group. An existing group is never overwritten. A null dictionary or a missing key
            // leaves the group as it is.
            if (newMachine || machine?.AssignedGroup == null)
            {
                if (additionalProperties != null && additionalProperties.TryGetValue("assignedGroup", out string assignedGroup))
                {
                    agent.MachineAccessor.AssignedGroup = assignedGroup;
                }
            }

            AgentEndpointInformationAdapter.SetMachineInformation(agent, endPoint);
            var machinePersistManager = new ManagedMachinesPersistManager(connection);

            if (newMachine)
            {
                // The platform is inserted first so platform.Id is available for the machine's
                // PlatformId before the machine row is inserted.
                await Platform.InsertAndSelectAsync(connection, new[] { platform }, cancellationToken).ConfigureAwait(false);
                agent.MachineAccessor.PlatformId = platform.Id;
                await machinePersistManager.InsertObjectAsync(agent.MachineAccessor, cancellationToken).ConfigureAwait(false);
            }
            else if (agent.MachineAccessor.IsDirty())
            {
                await machinePersistManager.UpdateObjectAsync(new ManagedMachinesKey(agent.MachineAccessor.MmKey), agent.MachineAccessor, cancellationToken).ConfigureAwait(false);
            }

            // The agent is linked to the machine key after any insert, so a newly created
            // machine's key is the one recorded on the agent.
            agent.Accessor.MachineId = agent.MachineAccessor.MmKey;
            return new AgentMachineAssociation(currentMachineAccessor, purgeRequired);
        }

        /// <summary>
        /// This method is used to verify whether we have a agent machine mapping present matching the name.
        /// If the name and domain are not supplied, the first agent machine found is returned and additional details need
        /// to verified by the caller. If the a machine is found that matches the machine name and domain then the method
        /// returns a flag of true.
        /// </summary>
        /// <param name="agent">The details of the managed machine.</param>
        /// <param name="machineName">The name of the machine.</param>
        /// <param name="domain">The domain of the machine (can be null).</param>
        /// <param name="agentPersistManager">The agent persist manager to use to attempt transaction.</param>
        /// <param name="cancellationToken">A cancellation token for the request.</param>
        /// <returns>A task that represents the operation with a true/false flag indicating whether the machine and domain name was matched.</returns>
        private static async Task<(AgentAccessor, ManagedMachinesAccessor, bool)> AttemptMachineMappingAsync(
            Agent agent,
            string machineName,
            string domain,
            AgentPersistManager agentPersistManager,
            CancellationToken cancellationToken)
        {
            (var agentsWithId, var machinesWithId, var platformsWithId) =
                await agentPersistManager.SelectByAgentIdMachineNameAndDomainAsync(agent.AgentId.GetDigest(), machineName, domain, cancellationToken).ConfigureAwait(false);

            // When the agent's current machine already has this name and domain, both compared
            // case-insensitively and with a null domain matching only null, the current accessor
            // is kept. Only the looked-up rows are returned.
            if (agent.MachineAccessor != null && string.Equals(machineName, agent.MachineAccessor.Name, StringComparison.OrdinalIgnoreCase) && string.Equals(domain, agent.MachineAccessor.Domain, StringComparison.OrdinalIgnoreCase))
            {
                return (
                    agentsWithId.FirstOrDefault(),
                    machinesWithId.FirstOrDefault(),
                    platformsWithId?.FirstOrDefault()?.Id != null);
            }

            // Otherwise the first machine found by agent id, name and domain is adopted as the
            // agent's machine. When none is found, agent.MachineAccessor stays as it was, which
            // may be null.
            if (machinesWithId.Count > 0)
            {
                agent.MachineAccessor = machinesWithId.First();
            }

            // The flag is true only when the lookup returned a platform with an Id. It is not a
            // direct name comparison.
            return (
                agentsWithId.FirstOrDefault(),
                machinesWithId.FirstOrDefault(),
                platformsWithId?.FirstOrDefault()?.Id != null);
        }

        private static List<Agent> Bind((IList<AgentAccessor> agents, IList<ManagedMachinesAccessor> machines, IList<PlatformAccessor> platforms) accessors)
        {
            // Unlike the platforms, machines are not de-duplicated here. A repeated MmKey in the
            // rows makes ToDictionary throw.
            var machinesById = accessors.machines.ToDictionary(accessor => accessor.MmKey);
            var platformsById = accessors.platforms.GroupBy(accessor => accessor.Id)
                .Select(group => group.First()).ToDictionary(item => item.Id);

            return accessors.agents.Select(agentAccessor =>
            {
                var machine = agentAccessor.MachineId != null ? machinesById[agentAccessor.MachineId.Value] : null;
                var platform = machine != null ? platformsById[machine.PlatformId] : null;

                // Platform.Bind is called with null for agents without a machine.
                return Agent.Bind(agentAccessor, machine, Platform.Bind(platform));
            }).ToList();
        }

        private static Agent InitializeAgentForRegistration(AgentAccessor agent, ManagedMachinesAccessor managedMachineAccessor, Platform platform, Guid consoleUid)
        {
            if (agent == null)
            {
                // Id -1 makes the later RegisterAsync treat the agent as new (Id <= 0) and insert
                // it. The 20-byte AgentId is a placeholder that is replaced by the real digest
                // before saving.
                agent = new AgentAccessor
                {
                    Id = -1,
                    AgentId = new byte[20],
                    Listening = false,
                    PolicyAssignmentSerialNumber = 0,
                    ConsoleUid = consoleUid,
                };
            }
            else
            {
                // Re-registering a deleted agent revives it: DeletedOn is cleared and it moves to
                // the registering console.
                agent.DeletedOn = null;
                agent.ConsoleUid = consoleUid;
            }

            agent.Status = StatusCode.Registered;

            return Agent.Bind(agent, managedMachineAccessor, platform);
        }

        private static List<Agent> MapAgentEntities((IList<AgentAccessor> agentAccessors, IList<ManagedMachinesAccessor> machineAccessors, IList<PlatformAccessor> platformAccessors) accessors)
        {
            // Agents are keyed by Id, so a repeated agent Id throws. Results follow the
            // dictionary's enumeration order rather than the query order.
            var agentMap = accessors.agentAccessors.ToDictionary(agent => agent.Id);
            // Machine keys must be unique in the rows or ToDictionary throws.
            var machineMap = accessors.machineAccessors.ToDictionary(machine => machine.MmKey);
            var platformMap = accessors.platformAccessors.GroupBy(accessor => accessor.Id).Select(group => group.First()).ToDictionary(item => item.Id);

            var results = new List<Agent>(accessors.agentAccessors.Count);
            foreach (var agentAccessor in agentMap.Values)
            {
                ManagedMachinesAccessor machine = null;
                if (agentAccessor.MachineId != null)
                {
                    machine = machineMap[(int)agentAccessor.MachineId];
                }

                Platform platform = null;
                if (machine != null)
                {
                    platform = Platform.Bind(platformMap[machine.PlatformId]);
                }

                results.Add(Agent.Bind(agentAccessor, machine, platform));
            }

            return results;
        }

        // When registering via push, the cookie and resulting Id match. Register via Id is supplied to support defensive registration of an existing agent Id (such as its actual installed location and new policy)
        // Additionally, when re-registering the agentId already exists on the machine (although not in the same place it should be).
        // To support both of these cases, the agentId is matched against but assignedPolicyUid from the agent package is used to update the agent status.
        private static Task RegisterAsync(Connection connection, AgentAccessor agent, AgentIdentity agentId, byte[] agentCertificate, bool isNew, Guid? assignedPolicyUid, CancellationToken cancellationToken)
        {
            // The digest of the supplied identity overwrites whatever agent id the matched row
            // had, so a re-registration is stored under the new id.
            agent.AgentId = agentId.GetDigest();
            agent.Status = StatusCode.Registered;
            agent.Certificate = agentCertificate;
            // The package's policy is applied even when the agent row was found by agent id rather
            // than by cookie.
            Agent.AssignPolicy(agent, assignedPolicyUid);

            return SaveAsync(connection, agent, isNew, cancellationToken);
        }

        /// <summary>
        /// Actually performs the registration creation or update of an existing agent (based on Id).
        /// </summary>
        /// <param name="connection">An open connection to a database.</param>
        /// <param name="agent">The agent to register.</param>
        /// <param name="agentId">An agentId (public key digest).</param>
        /// <param name="agentCertificate">An agent certificate for the API.</param>
        /// <param name="assignedPolicyUid">The policy to assign.</param>
        /// <param name="cancellationToken">A cancellation token for the request.</param>
        /// <returns>A Task.</returns>
        private static Task RegisterAsync(Connection connection, Agent agent, AgentIdentity agentId, byte[] agentCertificate, Guid assignedPolicyUid, CancellationToken cancellationToken)
        {
            agent.Accessor.AgentId = agentId.GetDigest();
            agent.Accessor.Status = StatusCode.Registered;
            agent.Accessor.Certificate = agentCertificate;
            Agent.AssignPolicy(agent.Accessor, assignedPolicyUid);
            // MachineAccessor must be set by now. AddOrUpdateMachineAsync is called with
            // createIfAgentDeleted true, so it never returns early and always assigns a machine.
            agent.Accessor.MachineId = agent.MachineAccessor.MmKey;

            // The accessor is new exactly when its Id is not positive.
            // InitializeAgentForRegistration sets -1 for unseen agents.
            return SaveAsync(connection, agent.Accessor, agent.Accessor.Id <= 0, cancellationToken);
        }

        /// <summary>
        /// Updates an agentwith the supplied accessor instance.
        /// </summary>
        /// <param name="agent">The agent to update.</param>
        /// <returns>A task representing this operation.</returns>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        private async Task SaveAsync(Agent agent, CancellationToken cancellationToken)
        {
            using (var conn = this._conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                await SaveAsync(conn, agent.Accessor, false, cancellationToken).ConfigureAwait(false);
                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Updates agent with the supplied accessor instance.
        /// </summary>
        /// <param name="connection">An open (but not enlisted) ConnectionInfo instance.</param>
        /// <param name="agent">The agent instance to update.</param>
        /// <param name="isNew">A flag that indicates whether this item is new or should check for a dirty flag before saving.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task.</returns>
        private static async Task SaveAsync(Connection connection, AgentAccessor agent, bool isNew, CancellationToken cancellationToken)
        {
            // LastModified is stamped only when a write will follow. A clean, existing accessor is
            // left untouched and nothing is sent to the database.
            if (isNew || agent.IsDirty())
            {
                agent.LastModified = DateTime.UtcNow;
            }

            // isNew chooses insert over update. An accessor that is neither new nor dirty causes
            // no database call.
            if (isNew)
            {
                var manager = new AgentPersistManager(connection);
                await manager.InsertObjectAsync(agent, cancellationToken).ConfigureAwait(false);
            }
            else if (agent.IsDirty())
            {
                var manager = new AgentPersistManager(connection);
                await manager.UpdateAndReconcileAgentAsync(agent, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Saves registration data to a high integrity constraint supporting database.
        /// </summary>
        /// <param name="connection">The connection to use to write to a results database.</param>
        /// <param name="agent">The accessor for the original agent being updated by the push package or null if it does not exist.</param>
        /// <param name="agentId">The agentId.</param>
        /// <param name="agentCertificate">The agent's certificate.</param>
        /// <param name="assignedPolicyUid">The policy uid assigned to the agent.</param>
        /// <param name="machineId">Managed machine's identity.</param>
        /// <param name="consoleUid">The UUID of the console on which the agents are managed.</param>
        /// <param name="cancellationToken">A cancellation token for the async operation.</param>
        /// <returns>A task representing this operation.</returns>
        private static async Task<AgentAccessor> SaveRegistrationAsync(Connection connection, AgentAccessor agent, AgentIdentity agentId, byte[] agentCertificate, Guid? assignedPolicyUid, int? machineId, Guid consoleUid, CancellationToken cancellationToken)
        {
            bool isAgentNew = false;

            // Scenario i. A new agentId which has not under no condition been seen before.
            // Handled either because it never existed at all, or because it was historically deleted.
            if (agent == null)
            {
                // A null agent means no row matched the cookie or the agent id, including one
                // removed by historical deletion, so a fresh row is inserted.
                agent = new AgentAccessor();
                isAgentNew = true;
                agent.Listening = false;
                agent.ConsoleUid = consoleUid;
            }
            else
            {
                agent.DeletedOn = null;
                agent.ConsoleUid = consoleUid;
            }

            // The machine id comes from the package and may be null, which leaves the agent
            // without a machine link.
            agent.MachineId = machineId;

            await RegisterAsync(connection, agent, agentId, agentCertificate, isAgentNew, assignedPolicyUid, cancellationToken).ConfigureAwait(false);

            return agent;
        }

        /// <summary>
        /// Updates a machine with additional properties if the machine was lacking them (no "assignedGroup" in properties).
        /// </summary>
        /// <param name="connection">Data layer connection.</param>
        /// <param name="machine">The machine to update, or null if there is no machine.</param>
        /// <param name="address">The address of the machine.</param>
        /// <param name="additionalPropertiesSerialized">The map of additional properties, which could be null, and could only have an assignedGroup entry.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task representing the async operation.</returns>
        private static async Task UpdateMachineAsync(Connection connection, ManagedMachinesAccessor machine, IPAddress address, string additionalPropertiesSerialized, CancellationToken cancellationToken)
        {
            if (machine is null)
            {
                return;
            }

            Agent.SetAddressType(address, machine);

            // The serialized properties are read only when the machine has no group yet. An
            // existing group is never replaced.
            if (string.IsNullOrEmpty(machine.AssignedGroup) && additionalPropertiesSerialized != null)
            {
                Dictionary<string, string> properties = JsonConvert.DeserializeObject<Dictionary<string, string>>(additionalPropertiesSerialized);
                if (properties.TryGetValue("assignedGroup", out string assignedGroup))
                {
                    machine.AssignedGroup = assignedGroup;
                }
            }

            // The machine is written only if SetAddressType or the group assignment changed it.
            if (machine.IsDirty())
            {
                var machinePersistManager = new ManagedMachinesPersistManager(connection);
                await machinePersistManager.UpdateObjectAsync(new ManagedMachinesKey(machine.MmKey), machine, cancellationToken).ConfigureAwait(false);
            }
        }

        private async Task UpdateStatusInternalAsync(Agent agent, MachineInformation endPoint, Platform platform, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                // createIfAgentDeleted is false, so a check-in from an agent whose stored row is
                // deleted and which has no machine makes no change.
                var agentMachineAssociation = await AddOrUpdateMachineAsync(conn, agent, endPoint, platform, false, null, cancellationToken).ConfigureAwait(false);

                // A null association means nothing was resolved, so the agent row is not updated.
                // The empty transaction is still committed.
                if (agentMachineAssociation != null)
                {
                    await UpdateAndReconcileAgentAsync(conn, agent.Accessor, agentMachineAssociation, cancellationToken).ConfigureAwait(false);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
