/*
 * Records push-install requests for machines, reads install statuses by package id, and updates
 * install state, expiry and agent timeouts. Most writes are handed to AttemptTransaction together
 * with an internal method and its arguments. Two of them create their own committable transaction
 * only when the acquired connection is not already enlisted, so they can join an enclosing
 * transaction and leave the commit to it. AgentPushInstallSpec holds one machine's request: a
 * random id, machine name, domain, platform, connection method and an optional assigned group
 * serialized as JSON. Equality of specs rests on that id alone. AgentMachineAssociation pairs a
 * managed-machine row with a purge flag.
 */
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Agents.DbAccess;
using MELRERO.Data.Services.Machines;
using MELRERO.Data.Services.Machines.DbAccess;
using MELRERO.Engines;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;
using Platform = MELRERO.Data.Services.Machines.Platform;

namespace MELRERO.Data.Services.Agents;

public sealed class DbAgentPushInstallRepository : IAgentPushInstallRepository
{
    /// <summary>
    /// One dispenser per instance; each method acquires and disposes its own connection from it.
    /// </summary>
    readonly ConnectionDispenser _connection;

    public DbAgentPushInstallRepository()
       : this(DatabaseConfiguration.ConnectionString) { }

    public DbAgentPushInstallRepository(string connectionString) =>
        _connection = new ConnectionDispenser(connectionString);

    public DbAgentPushInstallRepository(Connection connection) =>
        _connection = new ConnectionDispenser(connection);


    /// <summary>
    /// A null or empty spec list or a negative lifetime is rejected before AttemptTransaction runs
    /// any database work. The returned list holds the specs the manager reported back as
    /// ambiguous-name errors.
    /// </summary>
    public Task<IReadOnlyList<AgentPushInstallSpec>> AddAsync(
        IReadOnlyCollection<AgentPushInstallSpec> requestSpecs, Guid policyId, TimeSpan maxLifetime, CancellationToken cancellationToken)
    {
        Argument.NotNullOrEmpty(requestSpecs, nameof(requestSpecs));
        Argument.Nonnegative(maxLifetime, nameof(maxLifetime));

        return
            AttemptTransaction
            .TryAsync(AddInternalAsync, requestSpecs, policyId, maxLifetime, cancellationToken);
    }

    async Task<IReadOnlyList<AgentPushInstallSpec>> AddInternalAsync(
        IReadOnlyCollection<AgentPushInstallSpec> requestSpecs, Guid policyId, TimeSpan maxLifetime, CancellationToken cancellationToken)
    {
        // The time is read once so that the creation time and the expiry agree: with a maxLifetime
        // of two hours, the expiry passed below is exactly createdOn plus two hours.
        var createdOn = DateTime.UtcNow;
        var platforms = requestSpecs.Select(spec => spec.Platform).ToArray();

        IList<AgentPushInstallSpecAccessor> ambiguousNameErrors;
        using (var conn = _connection.AcquireConnection())
        {
            // When the connection is already enlisted, tx is null, OpenAsync gets null, and the
            // enclosing transaction owns the commit.
            using var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction();
            await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

            //store platform entities
            await Platform.InsertAndSelectAsync(conn, platforms, cancellationToken).ConfigureAwait(false);

            //sync platform ID for each AgentPushInstallSpecAccessor
            foreach (var spec in requestSpecs)
                spec.Accessor.PlatformId = spec.Platform.Id;

            //store AgentPushInstallSpecAccessor
            var i = new AgentPushInstallSpecPersistManager(conn);
            // Rows are stored in the PreInstall phase with the policy id and expiry. The rows the
            // manager returns become new specs built from the accessor alone, so their Platform
            // property is null.
            ambiguousNameErrors = await i.InsertAndResetStatusAsync(
                                              requestSpecs.Select(spec => spec.Accessor),
                                              policyId,
                                              createdOn.Add(maxLifetime),
                                              createdOn,
                                              (int)AgentInstallPhase.PreInstall,
                                              cancellationToken
                                            ).ConfigureAwait(false);

            // Commits only a transaction this method created itself.
            if (tx is not null)
                await tx.CommitAsync().ConfigureAwait(false);
        }

        return
            ambiguousNameErrors
            .Select(accessor => new AgentPushInstallSpec(accessor))
            .ToArray();
    }


    /// <summary>
    /// A null sequence is rejected; an empty one returns an empty array without acquiring a
    /// connection.
    /// </summary>
    public async Task<IReadOnlyList<AgentInstallStatus>> FindStatusesAsync(IEnumerable<Guid> packageIds, CancellationToken cancellationToken)
    {
        Argument.NotNull(packageIds, nameof(packageIds));

        var ids = new UidCollection(packageIds);
        if (ids.Count == 0)
            return Array.Empty<AgentInstallStatus>();


        IList<AgentInstallStatusAccessor> accessors;
        using (var conn = _connection.AcquireConnection())
        {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

            var p = new AgentInstallStatusPersistManager(conn);
            accessors = await p.SelectStatusesByUidsAsync(ids, cancellationToken).ConfigureAwait(false);
        }

        return AgentInstallStatus.Bind(accessors);
    }

    /// <summary>
    /// True when the manager counts at least one non-expired push install for the agent's digest,
    /// judged against the given cutoff.
    /// </summary>
    public async Task<bool> PendingPushInstallExistsAsync(AgentIdentity agentId, DateTime cutoff, CancellationToken cancellationToken)
    {
        using var conn = _connection.AcquireConnection();
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
        var p = new AgentPushInstallPersistManager(conn);
        var count = await p.CountOfNonExpiredPushInstallsByAgentIdAsync(agentId.GetDigest(), cutoff, cancellationToken).ConfigureAwait(false);
        return count > 0;
    }

    /// <summary>
    /// Runs the expiry update for one install cookie through AttemptTransaction.
    /// </summary>
    public Task SetExpirationTimeoutAsync(Guid cookieId, DateTime timeout, CancellationToken cancellationToken) =>
        AttemptTransaction.TryAsync(SetTimeoutInternalAsync, cookieId, timeout, cancellationToken);

    async Task SetTimeoutInternalAsync(Guid cookieId, DateTime timeout, CancellationToken cancellationToken)
    {
        using var tx = TransactionFactory.CreateCommittableTransaction();
        using var conn = _connection.AcquireConnection();
        await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

        var i = new AgentPushInstallPersistManager(conn);
        await i.UpdateTimeoutAsync(cookieId, timeout, cancellationToken).ConfigureAwait(false);
        await tx.CommitAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Synchronous counterpart that passes the deploy-state update to AttemptTransaction.Try.
    /// </summary>
    public void SetState(Guid cookieId, AgentInstallState state) =>
        AttemptTransaction.Try(SetDeployState, cookieId, state);

    void SetDeployState(Guid installPackageCookie, AgentInstallState state)
    {
        // Follows the same rule as AddInternalAsync: a transaction is created and committed here
        // only when the connection is not already enlisted. The state is stored as a short,
        // stamped with the current UTC time.
        using (var c = _connection.AcquireConnection())
        using (var tx = c.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
        {
            c.Open(tx);
            var manager = new AgentPushInstallPersistManager(c);
            manager.UpdateDeploymentStatusWithPropagation(installPackageCookie, (short)state, DateTime.UtcNow);

            if (tx != null)
                tx.Commit();
        }
    }

    /// <summary>
    /// The lambda always creates its own transaction. The token given to AttemptTransaction reaches
    /// the lambda as ct, and each old and new status is cast to short for the agent manager.
    /// </summary>
    public Task UpdateTimeoutsAsync(DateTime registrationTimeout, AgentInstallState oldRegistrationStatus, AgentInstallState newRegistrationStatus,
                                    DateTime checkInTimeout, AgentInstallState oldCheckInStatus, AgentInstallState newCheckInStatus,
                                    DateTime lastModified, CancellationToken cancellationToken)=>
        AttemptTransaction.TryAsync(
                async ct =>
                {
                    using var tx = TransactionFactory.CreateCommittableTransaction();
                    using var conn = _connection.AcquireConnection();
                    await conn.OpenAsync(tx, ct).ConfigureAwait(false);

                    var agentManager = new AgentPersistManager(conn);
                    await agentManager.UpdateTimeoutsAsync(registrationTimeout, (short)oldRegistrationStatus, (short)newRegistrationStatus,
                                checkInTimeout, (short)oldCheckInStatus, (short)newCheckInStatus, lastModified, ct).ConfigureAwait(false);

                    await tx.CommitAsync().ConfigureAwait(false);
                },
                cancellationToken
              );
}

/// <summary>
/// One machine's push-install request, wrapping the row accessor that is written to storage.
/// </summary>
public sealed class AgentPushInstallSpec : IEquatable<AgentPushInstallSpec>
{
    readonly AgentPushInstallSpecAccessor _accessor;
    readonly Dictionary<string, string> _additionalProperties;
    readonly Platform _platform;

    /// <summary>
    /// Key under which the assigned group is stored in the JSON of additional properties.
    /// </summary>
    public const string AssignedGroupKey = "assignedGroup";

    /// <summary>
    /// Each new spec gets a fresh random Uid. The accessor's JSON is set only when assignedGroup is
    /// non-empty; otherwise that field is left as the accessor's default.
    /// </summary>
    public AgentPushInstallSpec(string machineName, string domain, Platform platform, string assignedGroup, ConnectionMethod connectionMethod)
    {
        Argument.NotNullOrEmpty(machineName, nameof(machineName));
        Argument.NotNull(platform, nameof(platform));

        _platform = platform;
        _accessor = new AgentPushInstallSpecAccessor
        {
            Uid = GenerateCookie(),
            MachineName = machineName,
            Domain = domain,
            PlatformId = platform.Id,
            ConnectionMethod = (byte)connectionMethod
        };

        _additionalProperties = new();
        if (!string.IsNullOrEmpty(assignedGroup))
        {
            _additionalProperties.Add(AssignedGroupKey, assignedGroup);
            _accessor.AdditionalProperties = JsonConvert.SerializeObject(_additionalProperties);
        }
    }

    /// <summary>
    /// Rebuilds a spec from a stored row: null JSON yields an empty dictionary. Platform stays null
    /// because only the row is supplied.
    /// </summary>
    internal AgentPushInstallSpec(AgentPushInstallSpecAccessor accessor)
    {
        _accessor = accessor;
        _additionalProperties =
            _accessor.AdditionalProperties == null
            ? new()
            : JsonConvert.DeserializeObject<Dictionary<string, string>>(_accessor.AdditionalProperties);
    }

    internal AgentPushInstallSpecAccessor Accessor => _accessor;
    public IReadOnlyDictionary<string, string> AdditionalProperties => _additionalProperties;
    public string MachineName => _accessor.MachineName;
    public Platform Platform => _platform;
    public Guid Uid => _accessor.Uid;

    /// <summary>
    /// Equality and the hash both use only Uid, so two specs with the same Uid compare equal and
    /// hash alike.
    /// </summary>
    public override bool Equals(object obj) => Equals(obj as AgentPushInstallSpec);
    public override int GetHashCode() => _accessor.Uid.GetHashCode();
    public bool Equals(AgentPushInstallSpec other) => ReferenceEquals(this, other) || !(other is null) && Uid == other.Uid;

    /// <summary>
    /// Fills 16 bytes from a cryptographic random generator and uses them as the Guid's bytes.
    /// </summary>
    static Guid GenerateCookie()
    {
        var data = new byte[16];
        using (var generator = RandomNumberGenerator.Create())
            generator.GetBytes(data);

        return new(data);
    }
}

/// <summary>
/// Pairs a managed-machines row with a flag saying whether a purge is required; both values are
/// fixed at construction.
/// </summary>
sealed class AgentMachineAssociation
{
    readonly ManagedMachinesAccessor _accessor;
    readonly bool _purgeRequired;

    internal AgentMachineAssociation(ManagedMachinesAccessor managedMachineAccessor, bool purgeRequired)
    {
        _accessor = managedMachineAccessor;
        _purgeRequired = purgeRequired;
    }

    public ManagedMachinesAccessor Accessor => _accessor;
    public bool PurgeRequired => _purgeRequired;
}
