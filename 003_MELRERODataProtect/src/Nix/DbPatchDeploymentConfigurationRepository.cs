/*
 * Reads, updates and deletes patch deployment configurations through a
 * ConnectionDispenser-supplied connection. Most methods acquire a connection, open it, wrap it in
 * a PatchDeploymentConfigurationPersistManager and turn its four result lists into domain objects.
 * Those lists are configuration rows, patch group rows, configuration-to-group link rows and uid
 * selections; BindToPatchGroupMap and BindNixPatchDeploymentConfig do the binding. The single-item
 * lookups share FindInternalAsync and differ only in the selector delegate they pass. The two
 * writes create a committable transaction only when the connection is not already enlisted, and
 * commit it only after every result check passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DbAccess;
using MELRERO.Data.Protect.Nix.DbAccess;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.DbAccess;
using MELRERO.Data.Services;

namespace MELRERO.Data.Protect.Nix
{
    public sealed class DbPatchDeploymentConfigurationRepository : IPatchDeploymentConfigurationRepository
    {
        /// <summary>
        /// Falls back to the connection string from DatabaseConfiguration, so the repository can be
        /// built without arguments.
        /// </summary>
        public DbPatchDeploymentConfigurationRepository()
            : this(DatabaseConfiguration.ConnectionString) { }

        public DbPatchDeploymentConfigurationRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Lets the repository work on a connection the caller already holds; the writes check
        /// whether that connection is enlisted before starting a transaction of their own.
        /// </summary>
        public DbPatchDeploymentConfigurationRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        /// <summary>
        /// Selects by creator name equal to currentUser. Item2 and Item4 (patch group rows and uid
        /// selections) become a group map keyed by Int32, and Item3 holds the link rows.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentConfiguration>> FindAllAsync(string currentUser,
                                                                                    CancellationToken cancellationToken)
        {
            using var connection = _conn.AcquireConnection();
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
            var manager = new PatchDeploymentConfigurationPersistManager(connection);

            var results = await manager.SelectByCreatorNameAsync(currentUser, cancellationToken)
                                       .ConfigureAwait(false);
            // With no configuration rows there is nothing to attach groups to, so binding is
            // skipped and an empty array is returned.
            if (results.Item1.Count == 0)
                return Array.Empty<PatchDeploymentConfiguration>();
            else
                return BindNixPatchDeploymentConfig(results.Item1,
                                                    DbPatchGroupRepository.BindToPatchGroupMap(results.Item2, results.Item4),
                                                    results.Item3);
        }

        /// <summary>
        /// A null partIds throws through Argument.NotNull. An empty collection returns an empty
        /// result without acquiring or opening a connection.
        /// </summary>
        public async Task<IReadOnlyList<PatchDeploymentConfiguration>> FindAsync(IReadOnlyCollection<Guid> partIds,
                                                                                 CancellationToken cancellationToken)
        {
            Argument.NotNull(partIds, nameof(partIds));

            if (partIds.Count == 0)
                return Array.Empty<PatchDeploymentConfiguration>();

            using var connection = _conn.AcquireConnection();
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
            var manager = new PatchDeploymentConfigurationPersistManager(connection);

            var results = await manager.SelectByPartIdsAsync(new UidCollection(partIds), cancellationToken)
                                       .ConfigureAwait(false);
            if (results.Item1.Count == 0)
                return Array.Empty<PatchDeploymentConfiguration>();
            else
                return BindNixPatchDeploymentConfig(results.Item1,
                                                    DbPatchGroupRepository.BindToPatchGroupMap(results.Item2, results.Item4),
                                                    results.Item3);
        }

        /// <summary>
        /// The name must be non-null and non-empty. As with the two overloads below, the result is
        /// null when no configuration matches, because FindInternalAsync returns null for a missing
        /// row.
        /// </summary>
        public Task<PatchDeploymentConfiguration> FindAsync(string name, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            return FindInternalAsync(name, SelectByNameAsync, cancellationToken);
        }

        /// <summary>
        /// The id must be positive, so 0 or -1 is rejected before any database work.
        /// </summary>
        public Task<PatchDeploymentConfiguration> FindAsync(Int32 id, CancellationToken cancellationToken)
        {
            Argument.Positive(id, nameof(id));
            return FindInternalAsync(id, SelectByIdAsync, cancellationToken);
        }

        /// <summary>
        /// An empty Guid is rejected. The lookup reuses the multi-part query with a one-element
        /// collection.
        /// </summary>
        public Task<PatchDeploymentConfiguration> FindAsync(Guid partId, CancellationToken cancellationToken)
        {
            Argument.NotEmpty(partId, nameof(partId));
            return FindInternalAsync(partId, SelectByPolicyPartUidAsync, cancellationToken);
        }

        /// <summary>
        /// Uses a PolicyPersistManager rather than the configuration manager. The connection sits
        /// in its own block, so it is disposed before Policy.Bind runs on the fetched accessors.
        /// </summary>
        public async Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(Int32 id, CancellationToken cancellationToken)
        {
            Argument.Positive(id, nameof(id));
            IList<PolicyAccessor> accessorList;
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken)
                                .ConfigureAwait(false);

                var manager = new PolicyPersistManager(connection);

                accessorList = await manager.SelectAffectedPoliciesByPatchDeploymentConfigurationAsync(id, cancellationToken)
                                            .ConfigureAwait(false);
            }

            return Policy.Bind(accessorList);
        }

        /// <summary>
        /// The delete result holds three flags, checked in this order: Item3 (system entity), then
        /// Item1 (row affected), then Item2 (in use). A system entity therefore reports as
        /// non-updatable even if no row was affected. Any throw leaves the transaction uncommitted
        /// when it is disposed.
        /// </summary>
        public async Task RemoveAsync(Guid uid, CancellationToken cancellationToken)
        {
            using var connection = _conn.AcquireConnection();
            // When the connection already takes part in a transaction, tx stays null and
            // committing is left to whoever owns that outer transaction.
            using var tx = connection.Enlisted
                               ? default
                               : TransactionFactory.CreateCommittableTransaction();

            // The transaction is passed to OpenAsync so the delete runs inside it.
            await connection.OpenAsync(tx, cancellationToken)
                            .ConfigureAwait(false);

            var manager = new PatchDeploymentConfigurationPersistManager(connection);

            var result = await manager.DeleteByUidAsync(uid, cancellationToken)
                                      .ConfigureAwait(false);

            if (result.Item3)
                throw new NonUpdatableEntityException(Properties.Resources.EntityIsSystem);

            if (!result.Item1)
                throw new NotFoundException(Properties.Resources.NoRowsAffected);

            if (result.Item2)
                throw new EntityInUseException(Properties.Resources.InUse);

            // Commits only the transaction this method created.
            if (tx != null)
                await tx.CommitAsync()
                        .ConfigureAwait(false);
        }

        /// <summary>
        /// Writes id onto the accessor taken from configuration before saving, so the update is
        /// addressed by part id rather than by whatever PartId the accessor held.
        /// </summary>
        public async Task UpdateAsync(Guid id, PatchDeploymentConfiguration configuration,
                                      CancellationToken cancellationToken)
        {
            Argument.NotEmpty(id, nameof(id));
            Argument.NotNull(configuration, nameof(configuration));

            var accessor = configuration.Accessor;
            accessor.PartId = id;

            // Collects the ids of the whitelisted patch groups to send with the update; groups
            // with Id 3 and 7 become an IdCollection of [3, 7].
            var patchGroupIds = new IdCollection(configuration.SelectWhitelistPatchGroups()
                                                              .Select(group => group.Id)
                                                              .ToArray());
            using var connection = _conn.AcquireConnection();
            using var transaction = connection.Enlisted
                                        ? default
                                        : TransactionFactory.CreateCommittableTransaction();

            await connection.OpenAsync(transaction, cancellationToken)
                            .ConfigureAwait(false);

            var manager = new PatchDeploymentConfigurationPersistManager(connection);
            var result = await manager.UpdateByPartIdAsync(accessor, patchGroupIds, cancellationToken)
                                      .ConfigureAwait(false);

            // Item2 flags a system entity, which is refused before the row count is checked. Item3
            // is the number of affected rows, and zero means no configuration had this part id.
            if (result.Item2)
                throw new NonUpdatableEntityException(Properties.Resources.EntityIsSystem);

            if (result.Item3 == 0)
                throw new NotFoundException(Properties.Resources.ConfigurationNotFound);

            if (transaction != null)
                await transaction.CommitAsync()
                                 .ConfigureAwait(false);
        }

        /// <summary>
        /// Builds a map from each configuration id to its link rows, then hands the rows, the group
        /// map and that map to PatchDeploymentConfiguration.Bind. GroupJoin keeps every
        /// configuration id even without matching links. Configurations 1 and 2 with two links for
        /// 1 give {1: [l1, l2], 2: []}. A repeated configuration id would make ToDictionary throw.
        /// </summary>
        private static IReadOnlyList<PatchDeploymentConfiguration>
        BindNixPatchDeploymentConfig(IList<PatchDeploymentConfigurationAccessor> deploymentConfigurationAccessorList,
                                     IReadOnlyDictionary<Int32, PatchGroup> patchGroupMap,
                                     IList<PatchDeploymentConfigurationPatchGroupAccessor> patchGroupLinkList)
        {
            var linkAccessorListMap = deploymentConfigurationAccessorList.Select(result => result.Id)
                                                                         .ToArray()
                                                                         .GroupJoin(patchGroupLinkList,
                                                                                    id => id,
                                                                                    pg => pg.PatchDeploymentConfigurationId,
                                                                                    (id, linkAccessorList) =>
                                                                                        (Id: id,
                                                                                         LinkAccessorList: linkAccessorList
                                                                                                          .ToArray()))
                                                                         .ToDictionary(pair => pair.Id,
                                                                                       pair => pair.LinkAccessorList);

            return PatchDeploymentConfiguration.Bind(deploymentConfigurationAccessorList, patchGroupMap,
                                                     linkAccessorListMap);
        }


        /// <summary>
        /// Generic over the identifier type so the name, id and part-id lookups share one
        /// connection-and-bind path. The selector runs a query on the manager and reduces it to at
        /// most one configuration row plus its related lists.
        /// </summary>
        private async Task<PatchDeploymentConfiguration>
        FindInternalAsync<TId>(TId identifier,
                               Func<TId,
                                   PatchDeploymentConfigurationPersistManager,
                                   CancellationToken,
                                   Task<(PatchDeploymentConfigurationAccessor
                                       ,
                                       IList<PatchGroupAccessor> patchGroupAccessorList,
                                       IList<PatchDeploymentConfigurationPatchGroupAccessor>
                                       ,
                                       IList<IdUidSelectionAccessor>)>> selectAsync,
                               CancellationToken cancellationToken)
        {
            using var connection = _conn.AcquireConnection();
            await connection.OpenAsync(cancellationToken)
                            .ConfigureAwait(false);
            var manager = new PatchDeploymentConfigurationPersistManager(connection);

            var results = await selectAsync(identifier, manager, cancellationToken)
                                  .ConfigureAwait(false);
            // When the selector returned the default tuple, all four parts are null. The accessor
            // check below must come before the lists are used.
            var (accessor, patchGroupAccessorList, patchGroupLinkList, uidSelectionAccessorList) = results;
            if (accessor == null)
                return null;

            // Binds the single accessor as a one-element list and takes element 0 of the bound
            // result.
            var patchGroups = DbPatchGroupRepository.BindToPatchGroupMap(patchGroupAccessorList, uidSelectionAccessorList);
            return BindNixPatchDeploymentConfig(deploymentConfigurationAccessorList: new[] {accessor},
                                                patchGroupMap: patchGroups,
                                                patchGroupLinkList: patchGroupLinkList)[0];
        }

        /// <summary>
        /// Reduces the manager's list results to one row. It returns the default tuple when there
        /// is none and otherwise keeps only the first configuration row along with the full related
        /// lists.
        /// </summary>
        private static async Task<(PatchDeploymentConfigurationAccessor,
                                   IList<PatchGroupAccessor>,
                                   IList<PatchDeploymentConfigurationPatchGroupAccessor>,
                                   IList<IdUidSelectionAccessor>)>
        SelectByIdAsync(Int32 id, PatchDeploymentConfigurationPersistManager manager,
                        CancellationToken cancellationToken)
        {
            var results = await manager.SelectByIdAsync(id, cancellationToken)
                                       .ConfigureAwait(false);
            if (results.Item1.Count == 0)
                return default;

            return (results.Item1[0], results.Item2, results.Item3, results.Item4);
        }

        /// <summary>
        /// Same single-row reduction as SelectByIdAsync, applied to the by-name query.
        /// </summary>
        private static async Task<(PatchDeploymentConfigurationAccessor,
                                   IList<PatchGroupAccessor>,
                                   IList<PatchDeploymentConfigurationPatchGroupAccessor>,
                                   IList<IdUidSelectionAccessor>)>
        SelectByNameAsync(string name, PatchDeploymentConfigurationPersistManager manager,
                          CancellationToken cancellationToken)
        {
            var results = await manager.SelectByNameAsync(name, cancellationToken)
                                       .ConfigureAwait(false);
            if (results.Item1.Count == 0)
                return default;

            return (results.Item1[0], results.Item2, results.Item3, results.Item4);
        }

        /// <summary>
        /// Wraps the single Guid in a UidCollection so the by-part query used for many ids also
        /// serves a single lookup. Only the first configuration row is kept.
        /// </summary>
        private static async Task<(PatchDeploymentConfigurationAccessor,
                                   IList<PatchGroupAccessor>,
                                   IList<PatchDeploymentConfigurationPatchGroupAccessor>,
                                   IList<IdUidSelectionAccessor>)>
        SelectByPolicyPartUidAsync(Guid policyPartId, PatchDeploymentConfigurationPersistManager manager,
                                   CancellationToken cancellationToken)
        {
            var results = await manager.SelectByPartIdsAsync(new UidCollection(new[] {policyPartId}), cancellationToken)
                                       .ConfigureAwait(false);
            if (results.Item1.Count == 0)
                return default;

            return (results.Item1[0], results.Item2, results.Item3, results.Item4);
        }

        /// <summary>
        /// Hands out a connection per call. Each method disposes the connection it acquired through
        /// its using declaration or block.
        /// </summary>
        private readonly ConnectionDispenser _conn;
    }
}
