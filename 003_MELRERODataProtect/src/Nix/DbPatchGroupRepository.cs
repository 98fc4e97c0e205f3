/*
 * Loads and saves patch groups through PatchGroupPersistManager, with each database operation
 * acquiring its own connection from one shared ConnectionDispenser, opening it and disposing it
 * before returning. Writes create a committable transaction only when the connection is not
 * already enlisted in an outer one, and delete and update run their private worker through
 * AttemptTransaction.TryAsync. Reads return flat group rows and item rows, which BindToPatchGroups
 * joins by group id before PatchGroup.Bind builds the results. Persistence outcomes are turned
 * into StaleDataException, NotFoundException, EntityInUseException or NoRowsAffectedException.
 */
namespace MELRERO.Data.Protect.Nix;

using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DbAccess;
using MELRERO.Data.Protect.Nix.DbAccess;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

public sealed class DbPatchGroupRepository : IPatchGroupRepository
{
    /// <summary>
    /// Created once per repository; the methods never hold a connection across calls, each
    /// acquiring one here and disposing it in a using block.
    /// </summary>
    private readonly ConnectionDispenser _conn;

    /// <summary>
    /// Falls back to the configured default connection string.
    /// </summary>
    public DbPatchGroupRepository() : this(DatabaseConfiguration.ConnectionString)
    {
    }

    public DbPatchGroupRepository(String connectionString)
    {
        _conn = new(connectionString);
    }

    public DbPatchGroupRepository(Connection connection)
    {
        _conn = new(connection);
    }

    public Task DeleteAsync(Int32 id, CancellationToken cancellationToken)
    {
        Argument.Positive(id, nameof(id));

        // The id is validated before the retry wrapper, so a non-positive id fails at once instead
        // of inside an attempt.
        return AttemptTransaction.TryAsync(DeletePatchGroupInternalAsync, id, cancellationToken);
    }

    public async Task<PatchGroup> FindAsync(Int32 id, CancellationToken cancellationToken)
    {
        Argument.Positive(id, nameof(id));

        // Open a connection.
        IList<PatchGroupAccessor> patchGroups;
        IList<IdUidSelectionAccessor> items;
        using (Connection conn = _conn.AcquireConnection())
        {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

            PatchGroupPersistManager m = new(conn);
            (patchGroups, items) = await m.SelectByIdAsync(id, cancellationToken).ConfigureAwait(false);
        }

        // An unknown id yields no group rows, so null is returned rather than an exception;
        // otherwise only the first bound group is returned.
        return
            patchGroups.Count != 0
            ? BindToPatchGroups(patchGroups, items)[0]
            : null;
    }

    public async Task<IReadOnlyList<PatchGroup>> FindAsync(String createdByUserName, String path, CancellationToken cancellationToken)
    {
        // Open a connection.
        IList<PatchGroupAccessor> patchGroups;
        IList<IdUidSelectionAccessor> items;
        using (Connection conn = _conn.AcquireConnection())
        {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

            PatchGroupPersistManager m = new(conn);
            (patchGroups, items) = await m.SelectByUserAndPathAsync(createdByUserName, path, cancellationToken).ConfigureAwait(false);
        }

        // Unlike the id-based lookup, neither filter value is validated here; both go to the
        // persist manager as given.
        return BindToPatchGroups(patchGroups, items);
    }

    public async Task<(IReadOnlyList<String> Configurations, IReadOnlyList<String> Policies)> FindEntitiesAffectedByDeleteAsync(Int32 patchGroupId, CancellationToken cancellationToken)
    {
        Argument.Positive(patchGroupId, nameof(patchGroupId));

        using(Connection connection = _conn.AcquireConnection())
        {
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

            PatchGroupPersistManager m =  new(connection);

            (IList<NCharSelectionAccessor> configurations,
             IList<NCharSelectionAccessor> policies) = await m.SelectConfigurationNamesByPatchGroupIdAsync(patchGroupId, cancellationToken).ConfigureAwait(false);

            // Each list falls back to an empty array when no rows come back, so callers never
            // receive null.
            return
            (
                configurations.Count > 0 ? configurations.Select(accessor => accessor.Name).ToArray() : Array.Empty<String>(),
                policies.Count > 0 ? policies.Select(accessor => accessor.Name).ToArray() : Array.Empty<String>()

            );
        }
    }

    public async Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(Int32 id, CancellationToken cancellationToken)
    {
        Argument.Positive(id, nameof(id));

        IList<PolicyAccessor> accessors;
        using(Connection conn = this._conn.AcquireConnection())
        {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
            
            PolicyPersistManager m = new(conn);
            accessors = await m.SelectAffectedPoliciesByNixPatchGroupAsync(id, cancellationToken).ConfigureAwait(false);
        }

        // Reads policies rather than patch groups, so Policy.Bind maps the rows instead of
        // BindToPatchGroups.
        return Policy.Bind(accessors);
    }

    public async Task InsertOrUpdateAsync(PatchGroup patchGroup, CancellationToken cancellationToken)
    {
        Argument.NotNull(patchGroup, nameof(patchGroup));

        // Transform the patches into patch group items.
        var patchGroupItems = patchGroup.PatchIds.Select(patchId => new IdUidSelectionAccessor { Id = patchGroup.Id, Uid = patchId });

        using(Connection conn = this._conn.AcquireConnection())
        using(var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
        {
            // When the connection is already enlisted, tx is null, OpenAsync gets no local
            // transaction, and committing is left to the outer transaction.
            await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
            
            PatchGroupPersistManager m = new(conn);
            var (_, stale, notFound) = await m.InsertOrUpdateAsync(patchGroup.Accessor, patchGroupItems, cancellationToken).ConfigureAwait(false);

            // Both checks throw before CommitAsync, so a stale or missing group leaves the local
            // transaction uncommitted when it is disposed.
            if (stale) throw new StaleDataException();
            if (notFound) throw new NotFoundException();

            if (tx != null) await tx.CommitAsync().ConfigureAwait(false);
        }
    }

    public Task UpdateAsync(Int32 id, PatchGroup patchGroup, Byte[] version, CancellationToken cancellationToken)
    {
        Argument.Positive(id, nameof(id));
        Argument.NotNull(patchGroup, nameof(patchGroup));

        // The version bytes are not checked here and go unchanged to UpdateByIdAsync.
        return AttemptTransaction.TryAsync(UpdateInternalAsync, id, patchGroup, version, cancellationToken);
    }

    internal static IReadOnlyDictionary<Int32, PatchGroup> BindToPatchGroupMap(IList<PatchGroupAccessor> patchGroupAccessors, IList<IdUidSelectionAccessor> patchGroupItems)
    {
        // ToDictionary throws if two accessors share an Id.
        return BindToPatchGroups(patchGroupAccessors, patchGroupItems).ToDictionary(
                                                                                    patchGroup => patchGroup.Id,
                                                                                    patchGroup => patchGroup
                                                                                    );
    }

    internal static IReadOnlyList<PatchGroup> BindToPatchGroups(IList<PatchGroupAccessor> patchGroupAccessors, IList<IdUidSelectionAccessor> patchGroupItems)
    {
        // GroupJoin keeps every group id even when it has no items, and drops items whose Id
        // matches no group. Example: groups 1 and 2 with items (1,a) and (1,b) give {1: [a, b], 2:
        // []}. Duplicate group ids make ToDictionary throw.
        var patchGroupItemMap = patchGroupAccessors.Select(patchGroup => patchGroup.Id)
                                                   .GroupJoin(patchGroupItems,
                                                                patchGroupId => patchGroupId,                                                                
                                                                pgi => pgi.Id,
                                                                (patchGroupId, patchGroupItemsForPatchGroup) => (Id: patchGroupId, Items: patchGroupItemsForPatchGroup.ToArray()))
                                                   .ToDictionary(
                                                                    pair => pair.Id,
                                                                    pair => pair.Items
                                                                );

        return PatchGroup.Bind(patchGroupAccessors, patchGroupItemMap);
    }

    private async Task DeletePatchGroupInternalAsync(Int32 id, CancellationToken cancellationToken)
    {
        using(Connection connection = this._conn.AcquireConnection())
        using(var transaction = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
        {
            await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);
            
            try
            {
                PatchGroupPersistManager m = new(connection);
                await m.DeleteByIdAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (StatementConflictException ex)
            {
                throw new EntityInUseException(Resources.InUse, ex);
            }

            if (transaction != null) await transaction.CommitAsync().ConfigureAwait(false);
        }
    }

    private async Task UpdateInternalAsync(Int32 id, PatchGroup patchGroup, Byte[] version, CancellationToken cancellationToken)
    {
        PatchGroupAccessor accessor = patchGroup.Accessor;
        // The id argument overrides whatever Id the group carries, and this changes the caller's
        // own accessor object.
        accessor.Id = id;

        (Byte[] Version, Int32 AffectedRows) result;
        using(Connection conn = _conn.AcquireConnection())
        using(var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
        {
            await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

            PatchGroupPersistManager m = new(conn);
            result = await m.UpdateByIdAsync(accessor, version, cancellationToken).ConfigureAwait(false);
            // Zero affected rows throw before commit, so no partial update is committed.
            if (result.AffectedRows == 0)
                throw new NoRowsAffectedException(Properties.Resources.NoRowsAffected);

            if (tx != null) await tx.CommitAsync().ConfigureAwait(false);
        }

        // The new version is copied back only after the using block ends, that is, after any local
        // commit has succeeded.
        patchGroup.Accessor._data.Version = result.Version;
    }
}
