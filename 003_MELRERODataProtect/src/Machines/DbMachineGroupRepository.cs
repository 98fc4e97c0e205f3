using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails.DbAccess;
using MELRERO.Data.Protect.Favorites;
using MELRERO.Data.Protect.Favorites.DbAccess;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
    /// <summary>
    /// The repository of the entities described by the <see cref="ManagedGroupDetails"/>.
    /// </summary>
    public sealed class DbMachineGroupRepository : IMachineGroupRepository
    {
        /// <summary>
        /// All operations take their connections from this dispenser, which wraps either the
        /// configured connection string or a connection supplied by the caller.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbMachineGroupRepository"/> class.
        /// </summary>
        public DbMachineGroupRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbMachineGroupRepository"/> class.
        /// </summary>
        /// <param name="connectionString">The database connection string.</param>
        public DbMachineGroupRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbMachineGroupRepository"/> class.
        /// </summary>
        /// <param name="connection">An open database connection to use for all database instructions.</param>
        public DbMachineGroupRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        /// <summary>
        /// Deletes virtual server filter.
        /// </summary>
        /// <param name="virtualServerName">The virtual server name.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        public async Task DeleteVirtualServerFilterAsync(string virtualServerName, CancellationToken cancellationToken)
        {
            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var persist = new DiscoveryFilterPersistManager(conn);

                await persist.DeleteVirtualServerFilterByNameAsync(virtualServerName, cancellationToken)
                    .ConfigureAwait(false);

                // A null transaction means the ambient owner commits; nothing is committed here.
                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Gets the groups having discovery filters using virtual server's endpoint referenced.
        /// </summary>
        /// <param name="virtualServerName">The virtual server name.</param>
        /// <param name="type">The virtual server type.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        public async Task<IReadOnlyList<ManagedGroupSummary>> FindByVirtualServerReferenceAsync(
            string virtualServerName, VirtualManagementServerType type, CancellationToken cancellationToken)
        {
            // A null or empty server name is rejected, because it would match no virtual server
            // reference.
            Argument.NotNullOrEmpty(virtualServerName, nameof(virtualServerName));

            IList<ManagedGroupsAccessor> summaries;
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken)
                    .ConfigureAwait(false);

                var persist = new ManagedGroupsPersistManager(connection);

                summaries = await persist.SelectReferencedGroupsByVirtualServerAsync(
                    virtualServerName, 
                    type == VirtualManagementServerType.Esx, 
                    cancellationToken)
                    .ConfigureAwait(false);
            }

            return ManagedGroupSummary.Bind(summaries);
        }

        /// <summary>
        /// Finds the details of all machine groups specified by the total number to return and the index
        /// of the first one matching to the given user asynchronously.
        /// </summary>
        /// <param name="count">The number of rows to return. Null if unlimited.</param>
        /// <param name="start">The 0-based index of the first row to return. Null if 0.</param>
        /// <param name="currentUser">The user credential name to filter.</param>
        /// <param name="name">The exact machine group name to filter.</param>
        /// <param name="path">The full machine group path excluding the name and slashes to filter.</param>
        /// <param name="credentialUser">The user to find the credentials.</param>
        /// <param name="virtualInventoryOwner">The owner of the virtual inventory.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        public async Task<IReadOnlyList<ManagedGroupDetails>> FindDetailsAsync(int? count, int? start,
            string currentUser, string name, string path, CredentialUser credentialUser,
            SecurityIdentifier virtualInventoryOwner, CancellationToken cancellationToken)
        {
            // Count is checked only when given; null means unlimited and is sent as int.MaxValue
            // below.
            if (count.HasValue)
            {
                Argument.Positive(count.Value, nameof(count));
            }
            if (start.HasValue)
            {
                Argument.Nonnegative(start.Value, nameof(start));
            }

            // The name may be null, which leaves the filter unset, but an empty name is rejected.
            Argument.NotEmpty(name, nameof(name));
            Argument.NotNull(credentialUser, nameof(credentialUser));

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persist = new ManagedGroupsPersistManager(connection);

                var summaries = await persist.SelectSummaryByUserPathIndexAndCountAsync(
                    count ?? int.MaxValue, start, currentUser, name, path, cancellationToken)
                    .ConfigureAwait(false);

                // Returns early on an empty page so the credential and inventory queries are
                // skipped.
                if (summaries.Count == 0)
                {
                    return Array.Empty<ManagedGroupDetails>();
                }

                return await FindGroupDetailsAsync(
                    connection, credentialUser, ManagedGroupSummary.Bind(summaries), virtualInventoryOwner, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Finds the machine group details specified by the machine group.
        /// </summary>
        /// <param name="machineGroupId">The identifier of the machine group.</param>
        /// <param name="credentialUser">The user to find the credentials.</param>
        /// <param name="virtualInventoryOwner">The owner of the virtual inventory.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        public async Task<ManagedGroupDetails> FindDetailsByIdAsync(int machineGroupId, CredentialUser credentialUser,
            SecurityIdentifier virtualInventoryOwner, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persist = new ManagedGroupsPersistManager(connection);

                var summary = await persist.SelectObjectAsync(new ManagedGroupsKey(machineGroupId), cancellationToken)
                    .ConfigureAwait(false);
                // A missing group yields null instead of an exception.
                if (summary == null)
                {
                    return null;
                }

                return await FindGroupDetailsAsync(connection, credentialUser, ManagedGroupSummary.Bind(summary), virtualInventoryOwner, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Finds the entities, namely the favorite items (reports and sorted object queries), 
        /// affected by the deletion of the given machine group.
        /// </summary>
        /// <param name="machineGroupId">The identifier of the machine group.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        public async Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(int machineGroupId, CancellationToken cancellationToken)
        {
            // The favourites are only read and returned here; the method deletes nothing.
            IList<FavoritesAccessor> summaries;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persist = new FavoritesPersistManager(conn);
                summaries = await persist.SelectByMachineGroupIdAsync(machineGroupId, cancellationToken)
                    .ConfigureAwait(false);
            }

            return FavoriteSummary.Bind(summaries);
        }

        /// <summary>
        /// Finds the summaries of all machine groups specified by the total number to return and the index
        /// of the first one matching to the given user asynchronously.
        /// </summary>
        /// <param name="count">The number of rows to return. Null if unlimited.</param>
        /// <param name="start">The 0-based index of the first row to return. Null if 0.</param>
        /// <param name="currentUser">The user credential name to filter.</param>
        /// <param name="name">The machine group name to filter.</param>
        /// <param name="path">The full machine group path excluding the name and slashes to filter.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        public async Task<IReadOnlyList<ManagedGroupSummary>> FindSummariesAsync(
            int? count, int? start, string currentUser, string name, string path, CancellationToken cancellationToken)
        {
            // Same rule as FindDetailsAsync: a count, when given, must be positive.
            Argument.PositiveIfNotNull(count, nameof(count));
            if (start.HasValue)
            {
                Argument.Nonnegative(start.Value, nameof(start));
            }
            Argument.NotEmpty(name, nameof(name));

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persist = new ManagedGroupsPersistManager(connection);

                var summaries = await persist.SelectSummaryByUserPathIndexAndCountAsync(
                    count ?? int.MaxValue, start, currentUser, name, path, cancellationToken)
                    .ConfigureAwait(false);

                // Returns a shared empty array instead of binding an empty list.
                if (summaries.Count == 0)
                {
                    return Array.Empty<ManagedGroupSummary>();
                }

                return ManagedGroupSummary.Bind(summaries);
            }
        }

        /// <summary>
        /// Finds the details of the machine group specified by the system identifier.
        /// </summary>
        /// <param name="systemGroupOrderId">The identifier of the system machine group.</param>
        /// <param name="credentialUser">The user to find the credentials.</param>
        /// <param name="virtualInventoryOwner">The owner of the virtual inventory.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        public async Task<ManagedGroupDetails> FindSystemGroupDetailsByOrderIdAsync(int systemGroupOrderId, 
            CredentialUser credentialUser, SecurityIdentifier virtualInventoryOwner, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persist = new ManagedGroupsPersistManager(connection);

                // There is no null check here, unlike FindDetailsByIdAsync; a missing system group
                // is passed on to the details lookup.
                var summary = await persist.SelectGroupBySystemOrderAsync(systemGroupOrderId, cancellationToken)
                    .ConfigureAwait(false);

                return await FindGroupDetailsAsync(connection, credentialUser, ManagedGroupSummary.Bind(summary), virtualInventoryOwner, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Removes the machine group, the related discovery filters and its email report associations asynchronously.
        /// </summary>
        /// <param name="id">The unique identifier of the machine group.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        /// <exception cref="NonUpdatableEntityException">
        /// The machine group is a system one which is neither removable nor editable.
        /// </exception>
        /// <exception cref="NoRowsAffectedException">
        /// No entities are affected by the database operation.
        /// </exception>
        public Task RemoveAsync(int id, CancellationToken cancellationToken)
        {
            // Only positive identifiers are accepted; zero or a negative value is rejected before
            // any connection is opened.
            Argument.Positive(id, nameof(id));

            // AttemptTransaction wraps the removal, so the whole transactional body may run more
            // than once.
            return AttemptTransaction.TryAsync(RemoveInternalAsync, id, cancellationToken);
        }

        /// <summary>
        /// Removes the machine group, the related discovery filters and its email report associations asynchronously.
        /// </summary>
        /// <param name="name">The name of the machine group.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        /// <exception cref="NonUpdatableEntityException">
        /// The machine group is a system one which is neither removable nor editable.
        /// </exception>
        /// <exception cref="NoRowsAffectedException">
        /// No entities are affected by the database operation.
        /// </exception>
        public async Task RemoveAsync(string name, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var persist = new ManagedGroupsPersistManager(connection);

                (int detailsAffected, bool isGroupAffected) result = await persist.DeleteManagedGroupDetailsByNameAsync(name, cancellationToken)
                    .ConfigureAwait(false);

                // The system-group check runs before the rows check, matching the identifier-based
                // removal.
                if (result.isGroupAffected)
                {
                    throw new NonUpdatableEntityException(Resources.ManagedGroupIsSystem);
                }
                // No matching name gives zero affected rows and throws, so removing an unknown
                // name is an error rather than a no-op.
                if (result.detailsAffected == 0)
                {
                    throw new NoRowsAffectedException(Resources.NoRowsAffected);
                }

                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Renames the machine group asynchronously.
        /// </summary>
        /// <param name="group">The updatable object representing the machine group to rename.</param>
        /// <param name="newName">The machine group new name.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        /// <exception cref="DuplicateNameException">
        /// The updating would lead to duplicate discovery filters names.
        /// </exception>
        /// <exception cref="DataException">
        /// The object has been updated behind the scenes.
        /// </exception>
        /// <exception cref="NonUpdatableEntityException">
        /// The machine group is a system one which is neither removable nor editable.
        /// </exception>
        /// <exception cref="NoRowsAffectedException">
        /// No entities are affected by the database operation.
        /// </exception>
        public Task RenameAsync(
            ManagedGroupSummary group, string newName, CancellationToken cancellationToken)
        {
            Argument.NotNull(group, nameof(group));
            Argument.NotNullOrEmpty(newName, nameof(newName));

            // The ordinal comparison treats a change of case as a real rename; only an identical
            // name skips the database call.
            if (string.Equals(group.Name, newName, StringComparison.Ordinal))
            {
                return Task.CompletedTask;
            }

            // The update accessor shares the current data and overrides only the name, so the
            // other fields are written back unchanged.
            var updateAccessor = new ManagedGroupsAccessor
            {
                _data = group.Accessor._data,
                GrpName = newName
            };

            // The accessor is passed separately so its data is replaced only after a successful
            // commit.
            return AttemptTransaction.TryAsync(UpdateInternalAsync, group.Accessor, updateAccessor, cancellationToken);
        }

        /// <summary>
        /// Updates the machine group details identified by the given identifier asynchronously.
        /// </summary>
        /// <param name="id">The unique identifier of the machine group.</param>
        /// <param name="details">The new machine group.</param>
        /// <param name="version">The version the user is updating.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="id"/> is not positive.
        /// </exception>
        /// <exception cref="NonUpdatableEntityException">
        /// The machine group is a system one which is neither removable nor editable.
        /// </exception>
        /// <exception cref="DuplicateNameException">
        /// The updating would lead to duplicate machine group names.
        /// </exception>
        /// <exception cref="DataException">
        /// The object has been updated behind the scenes.
        /// </exception>
        public Task UpdateAsync(int id, ManagedGroupDetails details, byte[] version, CancellationToken cancellationToken)
        {
            Argument.Positive(id, nameof(id));
            Argument.NotNull(details, nameof(details));

            return AttemptTransaction.TryAsync(UpdateInternalAsync, id, details, version, cancellationToken);
        }

        /// <summary>
        /// Updates the machine group path asynchronously.
        /// </summary>
        /// <param name="group">The updatable object representing the machine group to move.</param>
        /// <param name="path">The machine group full path excluding its name or slashes.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        /// <exception cref="ArgumentException">
        /// <paramref name="path"/> is too long.
        /// </exception>
        /// <exception cref="DataException">
        /// The object has been updated behind the scenes.
        /// </exception>
        /// <exception cref="NonUpdatableEntityException">
        /// The machine group is a system one which is neither removable nor editable.
        /// </exception>
        /// <exception cref="NoRowsAffectedException">
        /// No entities are affected by the database operation.
        /// </exception>
        public Task UpdatePathAsync(
            ManagedGroupSummary group, string path, CancellationToken cancellationToken)
        {
            Argument.NotNull(group, nameof(group));
            Argument.NotNull(path, nameof(path));

            // The comparison is done on the raw path before normalization, so a path that differs
            // only in form still triggers an update.
            if (string.Equals(group.Path, path, StringComparison.Ordinal))
            {
                return Task.CompletedTask;
            }

            var updateAccessor = new ManagedGroupsAccessor
            {
                _data = group.Accessor._data,
                Path = EntityPath.Normalize(path, 500)
            };

            return AttemptTransaction.TryAsync(UpdateInternalAsync, group.Accessor, updateAccessor, cancellationToken);
        }

        internal static async Task<IReadOnlyDictionary<int, UserCredential>> FindCredentialsByEntityIdsAsync(
            UserCredentialUsageType type, IReadOnlyCollection<int> entityIds, CredentialUser credentialUser, 
            Connection connection, CancellationToken cancellationToken)
        {
            // Returns an empty map for an empty id set, so no credential query is sent for groups
            // without filters or virtual systems.
            if (entityIds.Count == 0)
            {
                return new Dictionary<int, UserCredential>();
            }

            var credUsageRep = new DbUserCredentialUsageRepository(connection);
            var credUsage = await credUsageRep.FindAsync(credentialUser, type, entityIds, cancellationToken)
                .ConfigureAwait(false);

            var credRep = new DbUserCredentialRepository(connection);
            var cred = await credRep.FindAsync(credUsage.Select(i => i.CredentialId).Distinct().ToArray(), cancellationToken)
                .ConfigureAwait(false);

            // Duplicate credential identifiers are removed before the lookup, so each Uid is
            // expected once and the dictionary build does not fail on repeated keys.
            var credDictionary = cred.ToDictionary(i => i.Uid);
            // Every credential usage must point to a credential returned by the lookup; an unknown
            // CredentialId throws KeyNotFoundException, and two usages with the same EntityId
            // throw ArgumentException.
            var credByGroupId = credUsage.ToDictionary(usage => (int)usage.EntityId, usage => credDictionary[usage.CredentialId]);

            return credByGroupId;
        }

        private static async Task<ManagedGroupDetails> FindGroupDetailsAsync(Connection connection, CredentialUser credentialUser, 
            ManagedGroupSummary summary, SecurityIdentifier virtualInventoryOwner, CancellationToken cancellationToken)
        {
            // The single-summary overload reuses the batch path and takes its first element; the
            // batch returns one result per summary, in order.
            return (await FindGroupDetailsAsync(connection, credentialUser, new[] { summary }, virtualInventoryOwner, cancellationToken).ConfigureAwait(false))[0];
        }

        private static async Task<IReadOnlyList<ManagedGroupDetails>> FindGroupDetailsAsync(Connection connection, CredentialUser credentialUser,
            IReadOnlyCollection<ManagedGroupSummary> summaries, SecurityIdentifier virtualInventoryOwner, CancellationToken cancellationToken)
        {
            // Duplicate group identifiers are removed only for the batch query; the result list
            // below still has one entry per summary.
            var idCollection = new IdCollection(summaries.Select(summary => summary.Id).Distinct());

            var persist = new ManagedGroupsPersistManager(connection);
            var (filters, emailsByGroupId, subscriptionsByKey, systems) = await persist.SelectMachineGroupInformationByIdSelectionAsync(idCollection, cancellationToken)
                .ConfigureAwait(false);

            var dataContainer = new ManagedGroupDetailDataContainer(filters, emailsByGroupId, subscriptionsByKey, systems);

            // Admin and container credentials are keyed by discovery filter identifier, while the
            // VMware VDC credentials below are keyed by group identifier.
            var adminCredsByFilterId = await FindCredentialsByEntityIdsAsync(UserCredentialUsageType.DiscoverFilter_ConnectionAdmin, dataContainer.DiscoverFilterIds, credentialUser, connection, cancellationToken)
                .ConfigureAwait(false);
            var containerCredsByFilterId = await FindCredentialsByEntityIdsAsync(UserCredentialUsageType.DiscoverFilter_ContainerAdmin, dataContainer.DiscoverFilterIds, credentialUser, connection, cancellationToken)
                .ConfigureAwait(false);

            var groupIds = summaries.Select(summary => summary.Id).ToArray();
            var credsByGroupId = await FindCredentialsByEntityIdsAsync(UserCredentialUsageType.DiscoverFilter_VMwareVDC, groupIds, credentialUser, connection, cancellationToken)
                .ConfigureAwait(false);

            var infraRep = new DbVirtualInfrastructureRepository(connection);
            var inv = await infraRep.FindWithoutVirtualImagesAsync(credentialUser, virtualInventoryOwner, cancellationToken)
                .ConfigureAwait(false);

            // Server names are matched ignoring case; two connectable servers whose names differ
            // only in case make ToDictionary throw.
            var virtualServerFacadeByName = inv.SelectConnectableVirtualServerModels()
                .ToDictionary(server => server.Name, server => server, StringComparer.OrdinalIgnoreCase);

            var virtualSystemIds = dataContainer.VirtualSystems.Select(system => system.Id).ToArray();
            var credsByVirtualSystemId = await FindCredentialsByEntityIdsAsync(UserCredentialUsageType.VirtualSystem_Connection, virtualSystemIds, credentialUser, connection, cancellationToken)
                .ConfigureAwait(false);

            var result = new List<ManagedGroupDetails>(summaries.Count);
            foreach (var summary in summaries)
            {
                var discoveryFilters = DiscoveryFilter.Bind(
                    dataContainer.FindDiscoveryFilters(summary.Id), adminCredsByFilterId, containerCredsByFilterId, 
                    dataContainer.EventSubscriptionsByKey, dataContainer.VirtualSystemsByFilterId, credsByVirtualSystemId, virtualServerFacadeByName, credentialUser);

                var details = new ManagedGroupDetails(summary.Accessor, discoveryFilters, dataContainer.FindEmailGroups(summary.Id), credentialUser);
                // A group with no VMware VDC credential for this user keeps its details without
                // credentials instead of failing.
                if (credsByGroupId.TryGetValue(summary.Id, out UserCredential credential))
                {
                    details.SetCredentials(credential);
                }

                result.Add(details);
            }

            return result;
        }

        private async Task RemoveInternalAsync(int id, CancellationToken cancellationToken)
        {
            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var persist = new ManagedGroupsPersistManager(conn);

                (int detailsAffected, bool isGroupAffected) result = await persist.DeleteManagedGroupDetailsAsync(id, cancellationToken)
                    .ConfigureAwait(false);

                // The system-group check comes first so a protected group raises
                // NonUpdatableEntityException instead of NoRowsAffectedException; throwing before
                // the commit discards the deletion.
                if (result.isGroupAffected)
                {
                    throw new NonUpdatableEntityException(Resources.ManagedGroupIsSystem);
                }
                if (result.detailsAffected == 0)
                {
                    throw new NoRowsAffectedException(Resources.NoRowsAffected);
                }

                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        private async Task UpdateInternalAsync(int id, ManagedGroupDetails details, byte[] version, CancellationToken cancellationToken)
        {
            // The identifier and update time are written into the caller's accessor before the
            // database call, so they stay changed even when the update fails.
            details.Accessor.GrpID = id;
            details.Accessor.GrpUpdateDate = DateTime.UtcNow;
            
            (byte[] version, bool isGroupAffected, int detailsAffected) result;
            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                try
                {
                    var persist = new ManagedGroupsPersistManager(conn);

                    result = await persist.UpdateByIdAsync(
                        details.Accessor, version, cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (DuplicateKeyException ex)
                {
                    throw new DuplicateNameException(Resources.DuplicateMachineGroupName, ex);
                }
                // A system group is rejected before the zero-rows check, so it is reported as
                // non-updatable rather than as missing.
                if (result.isGroupAffected)
                {
                    throw new NonUpdatableEntityException(Resources.ManagedGroupIsSystem);
                }
                // Zero affected detail rows means no group matched the identifier and version, and
                // the transaction is disposed without a commit.
                if (result.detailsAffected == 0)
                {
                    throw new NoRowsAffectedException(Resources.NoRowsAffected);
                }

                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }

            // The new row version is stored on the accessor only after a successful commit, so a
            // failed update leaves the caller's version unchanged and a retry sends the same
            // version again.
            details.Accessor.Version = result.version;
        }

        private async Task UpdateInternalAsync(
            ManagedGroupsAccessor currentAccessor, ManagedGroupsAccessor updateAccessor, CancellationToken cancellationToken)
        {
            // This overload always opens its own committable transaction, even when the connection
            // is enlisted in an ambient one, unlike the other write paths in this class.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var connection = _conn.AcquireConnection())
                {
                    await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    try
                    {
                        var persist = new ManagedGroupsPersistManager(connection);

                        await persist.UpdateObjectAsync(
                            new ManagedGroupsKey(updateAccessor.GrpID), updateAccessor, cancellationToken)
                            .ConfigureAwait(false);
                    }
                    catch (DuplicateKeyException ex)
                    {
                        throw new DuplicateNameException(Resources.DuplicateMachineGroupName, ex);
                    }

                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }

            // Copies the new field data back only after the commit has succeeded, so the caller's
            // summary still holds the old values when the update or the commit throws.
            currentAccessor._data = updateAccessor._data;
        }
    }
}
