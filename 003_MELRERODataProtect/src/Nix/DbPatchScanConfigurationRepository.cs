/*
 * Reads and writes patch scan configurations through PatchScanConfigurationPersistManager, opening
 * one connection per call from the dispenser built in the constructor. Every read fetches four
 * result sets: configurations, patch groups, configuration-to-group links and id/uid selections.
 * It merges the groups into a map with DbPatchGroupRepository.BindToPatchGroupMap and passes
 * everything to BindNixPatchScanConfig. The single-item lookups share FindInternalAsync, which
 * receives one of the private Select*Async helpers as a delegate. The writes open their own
 * transaction only when the connection is not already enlisted, and turn the persist manager's
 * result flags into exceptions before committing.
 */
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DbAccess;
using MELRERO.Data.Protect.Nix.DbAccess;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.DbAccess;
using MELRERO.Data.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

namespace MELRERO.Data.Protect.Nix
{
    public sealed class DbPatchScanConfigurationRepository : IPatchScanConfigurationRepository
    {
        #region Fields

        /// <summary>
        /// Supplies a connection for each public call; every method wraps what it acquires in a
        /// using block, so no connection is held between calls.
        /// </summary>
        private readonly ConnectionDispenser _conn;
        #endregion

        #region Constructors

        /// <summary>
        /// Uses the connection string from DatabaseConfiguration.
        /// </summary>
        public DbPatchScanConfigurationRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbPatchScanConfigurationRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbPatchScanConfigurationRepository(Connection existingConnection)
        {
            // Builds the dispenser around a connection supplied by the caller instead of a
            // connection string.
            _conn = new ConnectionDispenser(existingConnection);
        }
        #endregion

        #region Methods

        public async Task<IReadOnlyList<PatchScanConfiguration>> FindAllAsync(string currentUser, CancellationToken cancellationToken)
        {
            using (Connection connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                // Returns only configurations whose creator name matches currentUser; the tuple
                // holds configurations, patch groups, links and id/uid selections in Item1 to
                // Item4.
                var accessors = await new PatchScanConfigurationPersistManager(connection).SelectByCreatorNameAsync(currentUser, cancellationToken).ConfigureAwait(false);

                // With no configurations the other result sets are not bound at all and an empty
                // array is returned.
                if (accessors.Item1.Count == 0)
                {
                    return Array.Empty<PatchScanConfiguration>();
                }

                // Item2 and Item4 are merged into a patch-group map keyed by int id before the
                // links in Item3 are attached to each configuration.
                return BindNixPatchScanConfig(accessors.Item1, DbPatchGroupRepository.BindToPatchGroupMap(accessors.Item2, accessors.Item4), accessors.Item3);
            }
        }

        public async Task<IReadOnlyList<PatchScanConfiguration>> FindAsync(IReadOnlyCollection<Guid> partIds, CancellationToken cancellationToken)
        {
            Argument.NotNull(partIds, nameof(partIds));

            // An empty id set returns without acquiring or opening a connection.
            if (partIds.Count == 0)
            {
                return Array.Empty<PatchScanConfiguration>();
            }

            using (Connection connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                // All part ids go to the database in one query through a UidCollection.
                var accessors = await new PatchScanConfigurationPersistManager(connection).SelectByPartIdsAsync(new UidCollection(partIds), cancellationToken).ConfigureAwait(false);

                if (accessors.Item1.Count == 0)
                {
                    return Array.Empty<PatchScanConfiguration>();
                }

                return BindNixPatchScanConfig(accessors.Item1, DbPatchGroupRepository.BindToPatchGroupMap(accessors.Item2, accessors.Item4), accessors.Item3);
            }
        }

        public Task<PatchScanConfiguration> FindAsync(string name, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            // The lookup strategy is passed as a delegate so connection handling and binding stay
            // in FindInternalAsync; a missing configuration yields null rather than an exception.
            return FindInternalAsync(name, SelectByNameAsync, cancellationToken);
        }

        public Task<PatchScanConfiguration> FindAsync(int id, CancellationToken cancellationToken)
        {
            Argument.Positive(id, nameof(id));

            return FindInternalAsync(id, SelectByIdAsync, cancellationToken);
        }

        public Task<PatchScanConfiguration> FindAsync(Guid partId, CancellationToken cancellationToken)
        {
            Argument.NotEmpty(partId, nameof(partId));

            // Looks up by policy part uid, reusing the multi-id query with a one-element
            // collection.
            return FindInternalAsync(partId, SelectByPolicyPartUidAsync, cancellationToken);
        }

        public async Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int id, CancellationToken cancellationToken)
        {
            Argument.Positive(id, nameof(id));

            IList<PolicyAccessor> accessors;
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var policyManager = new PolicyPersistManager(conn);
                // Fetches the policies affected by the configuration with this id.
                accessors = await policyManager.SelectAffectedPoliciesByPatchScanConfigurationAsync(id, cancellationToken).ConfigureAwait(false);
            }

            // Binding runs after the using block, when the connection is already disposed, so the
            // accessors must be fully loaded by this point.
            return Policy.Bind(accessors);
        }

        public async Task RemoveAsync(Guid uid, CancellationToken cancellationToken)
        {
            // When the connection is already enlisted, tx is null: no transaction is created here
            // and this method commits nothing.
            using (var connection = _conn.AcquireConnection())
            using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var result = await new PatchScanConfigurationPersistManager(connection).DeleteByUidAsync(uid, cancellationToken).ConfigureAwait(false);

                // The checks run in a fixed order. A system entity is reported as non-updatable
                // before existence is checked, and a missing row is reported before an in-use one.
                // If several flags are set, only the first matching exception is thrown.
                if (result.Item3)
                {
                    throw new NonUpdatableEntityException(Properties.Resources.EntityIsSystem);
                }

                if (!result.Item1)
                {
                    throw new NotFoundException(Properties.Resources.NoRowsAffected);
                }

                if (result.Item2)
                {
                    throw new EntityInUseException(Properties.Resources.InUse);
                }

                // Reached only when no flag raised an exception; a throw above leaves the local
                // transaction uncommitted when it is disposed.
                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        public async Task UpdateAsync(Guid id, PatchScanConfiguration configuration, CancellationToken cancellationToken)
        {
            Argument.NotEmpty(id, nameof(id));
            Argument.NotNull(configuration, nameof(configuration));

            var accessor = configuration.Accessor;
            // The configuration's accessor has its PartId overwritten with id, so the update
            // targets the part given as argument rather than any id the configuration carried.
            accessor.PartId = id;

            // Only the ids of the whitelisted patch groups are sent; they are collected before the
            // connection is opened.
            DbAccessLayer.IdCollection patchGroupIds = new IdCollection(configuration.SelectWhitelistPatchGroups().Select(group => group.Id).ToArray());

            using (var connection = _conn.AcquireConnection())
            using (var transaction = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);
                var result = await new PatchScanConfigurationPersistManager(connection).UpdateByPartIdAsync(accessor, patchGroupIds, cancellationToken).ConfigureAwait(false);

                // Item2 flags a system entity and is checked before the not-found case; Item3 is a
                // count, and zero is reported as configuration not found.
                if (result.Item2)
                {
                    throw new NonUpdatableEntityException(Properties.Resources.EntityIsSystem);
                }

                if (result.Item3 == 0)
                {
                    throw new NotFoundException(Properties.Resources.ConfigurationNotFound);
                }

                if (transaction != null)
                {
                    await transaction.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        private static IReadOnlyList<PatchScanConfiguration> BindNixPatchScanConfig(IList<PatchScanConfigurationAccessor> scanConfigurationAccessors,
            IReadOnlyDictionary<int, PatchGroup> patchGroupMap, IList<PatchScanConfigurationPatchGroupAccessor> patchGroupLink)
        {
            // Group join: each configuration id gets an entry, with an empty array when it has no
            // links. For ids 1 and 2 and links from 1 to groups a and b, the result is {1: [a, b],
            // 2: []}. ToDictionary throws if the same configuration id appears twice in
            // scanConfigurationAccessors.
            var scanConfigIdtoPatchGroupIds = (from result
                                               in scanConfigurationAccessors.Select(result => result.Id).ToArray()
                                               join linkAccessorList
                                               in patchGroupLink
                                               on result equals linkAccessorList.PatchScanConfigurationId into @group
                                               select (Id: result, AccessorList: @group.ToArray()))
                                      .ToDictionary(pair => pair.Id, pair => pair.AccessorList);

            return PatchScanConfiguration.Bind(scanConfigurationAccessors, patchGroupMap, scanConfigIdtoPatchGroupIds);
        }

        /// <summary>
        /// Shared body of the single-item FindAsync overloads: opens a connection, runs the given
        /// select delegate against a new persist manager and binds one configuration.
        /// </summary>
        private async Task<PatchScanConfiguration> FindInternalAsync<TId>(TId identifier, Func<TId, PatchScanConfigurationPersistManager, CancellationToken, Task<(PatchScanConfigurationAccessor config, IList<PatchGroupAccessor> groups, IList<PatchScanConfigurationPatchGroupAccessor> patchGroupsLinks, IList<IdUidSelectionAccessor> patchGroups)>> selectAsync, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new PatchScanConfigurationPersistManager(connection);
                var accessors = await selectAsync.Invoke(identifier, manager, cancellationToken).ConfigureAwait(false);

                var configAccessor = accessors.config;
                var patchGroupAccessor = accessors.groups;
                var patchGroupLinks = accessors.patchGroupsLinks;
                var patchGroups = accessors.patchGroups;

                // The Select*Async helpers return an all-null tuple when no row matched, which
                // becomes a null result here.
                if (configAccessor == null)
                {
                    return null;
                }

                // The single accessor is wrapped in an array so the list binder can be reused, and
                // the first bound element is returned.
                return BindNixPatchScanConfig(new[] { configAccessor }, DbPatchGroupRepository.BindToPatchGroupMap(patchGroupAccessor, patchGroups), patchGroupLinks)[0];
            }
        }

        private static async Task<(PatchScanConfigurationAccessor config, IList<PatchGroupAccessor> groups, IList<PatchScanConfigurationPatchGroupAccessor> patchGroupsLinks, IList<IdUidSelectionAccessor> patchGroups)> SelectByIdAsync(int id, PatchScanConfigurationPersistManager manager, CancellationToken cancellationToken)
        {
            var accessors = await manager.SelectByIdAsync(id, cancellationToken).ConfigureAwait(false);

            // An empty first result set maps to the all-null tuple. Otherwise only the first
            // configuration row is kept, and all group, link and selection rows pass through
            // unchanged.
            if (accessors.Item1.Count == 0)
            {
                return (null, null, null, null);
            }

            return (accessors.Item1[0], accessors.Item2, accessors.Item3, accessors.Item4);
        }

        private static async Task<(PatchScanConfigurationAccessor config, IList<PatchGroupAccessor> groups, IList<PatchScanConfigurationPatchGroupAccessor> patchGroupsLinks, IList<IdUidSelectionAccessor> patchGroups)> SelectByNameAsync(string name, PatchScanConfigurationPersistManager manager, CancellationToken cancellationToken)
        {
            var accessors = await manager.SelectByNameAsync(name, cancellationToken).ConfigureAwait(false);

            // Same shape as SelectByIdAsync: the first row matched by name, or the all-null tuple.
            if (accessors.Item1.Count == 0)
            {
                return (null, null, null, null);
            }

            return (accessors.Item1[0], accessors.Item2, accessors.Item3, accessors.Item4);
        }

        private static async Task<(PatchScanConfigurationAccessor config, IList<PatchGroupAccessor> groups, IList<PatchScanConfigurationPatchGroupAccessor> patchGroupsLinks, IList<IdUidSelectionAccessor> patchGroups)> SelectByPolicyPartUidAsync(Guid policyPartId, PatchScanConfigurationPersistManager manager, CancellationToken cancellationToken)
        {
            // Wraps the single uid in a UidCollection to reuse the multi-part query, then keeps
            // only its first configuration row.
            var accessors = await manager.SelectByPartIdsAsync(new UidCollection(new[] { policyPartId }), cancellationToken).ConfigureAwait(false);

            if (accessors.Item1.Count == 0)
            {
                return (null, null, null, null);
            }

            return (accessors.Item1[0], accessors.Item2, accessors.Item3, accessors.Item4);
        }
        #endregion
    }
}
