/*
 * Stores and reads service pack groups with their product rows, and finds the policies tied to a
 * group. Read methods open a connection, fetch group rows and product rows as a pair, and join
 * them in BindServicePackGroups. Write methods create their own committable transaction only when
 * the connection is not already enlisted. They make the group change, then call SaveProducts on
 * the same connection. They commit only a transaction they created themselves, so an enlisted
 * caller's transaction is left to its owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.DbAccess;
using MELRERO.Data.Protect.ServicePacks.DbAccess;

namespace MELRERO.Data.Protect.ServicePacks
{
    public sealed class DbServicePackGroupRepository : IServicePackGroupRepository, IRepository
    {
        private readonly ConnectionDispenser _conn;

        public DbServicePackGroupRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbServicePackGroupRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbServicePackGroupRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        public async Task AddAsync(ServicePackGroup group, CancellationToken cancellationToken)
        {
            Argument.NotNull(group, "group");

            // When the connection already belongs to an ambient transaction, tx is null and the
            // work joins that transaction; otherwise a new transaction covers both the insert and
            // the product save, so they commit together.
            using (var connection = _conn.AcquireConnection())
            using (var tx = !connection.Enlisted ? TransactionFactory.CreateCommittableTransaction() : null)
            {
                // Passing tx here ties the connection to the self-created transaction before any
                // command runs.
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var pm = new ServicePackGroupPersistManager(connection);

                await pm.InsertObjectAsync(group.Accessor, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                // Runs after the group row is inserted and through the same connection, so the
                // product rows fall inside the same transaction.
                group.SaveProducts(connection);

                // Reached only if every step above finished without throwing; an exception skips
                // the commit and the transaction is disposed uncommitted.
                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        public async Task<IReadOnlyList<ServicePackGroup>> FindAllAsync(CancellationToken cancellationToken)
        {
            Tuple<IList<ServicePackGroupAccessor>, IList<ServicePackGroupProductAccessor>> results;

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var pm = new ServicePackGroupPersistManager(connection);

                // Uses the same query as the owner overload, but with owner null; Item1 holds the
                // group rows and Item2 the product rows that BindServicePackGroups joins.
                results = await pm.SelectByOwnerAsync(
                    owner: null,
                    cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            return BindServicePackGroups(results.Item1, results.Item2);
        }

        public async Task<ServicePackGroup> FindAsync(int id, CancellationToken cancellationToken)
        {
            Tuple<IList<ServicePackGroupAccessor>, IList<ServicePackGroupProductAccessor>> results;

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var pm = new ServicePackGroupPersistManager(connection);

                results = await pm.SelectByIdAsync(
                    id: id,
                    cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            // An id with no group row yields null rather than an exception; otherwise the first
            // bound group is returned.
            return results.Item1.Count == 0
                ? null
                : BindServicePackGroups(results.Item1, results.Item2)[0];
        }

        public async Task<IReadOnlyList<ServicePackGroup>> FindAsync(SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNull(owner, "owner");

            Tuple<IList<ServicePackGroupAccessor>, IList<ServicePackGroupProductAccessor>> results;

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var pm = new ServicePackGroupPersistManager(connection);

                // The owner is passed in its SID string form, taken from SecurityIdentifier.Value.
                results = await pm.SelectByOwnerAsync(
                    owner: owner.Value,
                    cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            return BindServicePackGroups(results.Item1, results.Item2);
        }

        public async Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int groupId, CancellationToken cancellationToken)
        {
            IList<PolicyAccessor> accessors;

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var pm = new PolicyPersistManager(connection);

                // This reads policy rows linked to the group id rather than group rows, so a
                // PolicyPersistManager is used and Policy.Bind builds the result.
                accessors = await pm.SelectAffectedPoliciesByServicePackGroupAsync(
                    servicePackGroupKey: groupId,
                    cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            return Policy.Bind(accessors);
        }

        public async Task RemoveAsync(int groupId, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            using (var tx = !connection.Enlisted ? TransactionFactory.CreateCommittableTransaction() : null)
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var pm = new ServicePackGroupPersistManager(connection);

                // Deletes by key only; nothing here checks first that the group exists.
                await pm.DeleteObjectAsync(new ServicePackGroupKey(groupId), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        public async Task UpdateAsync(ServicePackGroup entity, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, "entity");

            using (var connection = _conn.AcquireConnection())
            using (var tx = !connection.Enlisted ? TransactionFactory.CreateCommittableTransaction() : null)
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                // The group row is written only when its accessor or its product relationship has
                // changes; with neither, no update is sent for the group.
                if (entity.Accessor.IsDirty() || entity.ProductRelationship.IsDirty)
                {
                    // Need to set the name prior to calling update to prevent the bulk merging property from overriding it.
                    // See "ServicePackGroup..ctor(ServicePackGroupAccessor accessor, IEnumerable<ServicePackGroupProductAccessor> productAccessors)"
                    entity.Name = entity.Name;

                    var pm = new ServicePackGroupPersistManager(connection);
                    await pm.UpdateObjectAsync(new ServicePackGroupKey(entity.Id), entity.Accessor, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }

                // Runs whether or not the group row was updated, so product changes go through
                // SaveProducts on every call.
                entity.SaveProducts(connection);

                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Joins group rows to their product rows by group id. ToLookup returns an empty sequence
        /// for a missing key, so a group without products is bound with none. Product rows whose
        /// ServicePackGroupId matches no group are dropped. Example: groups 1 and 2 with products
        /// (1,A) and (1,B) give group 1 products A and B and group 2 none. Output order follows
        /// groupAccessors.
        /// </summary>
        private static ServicePackGroup[] BindServicePackGroups(
            IEnumerable<ServicePackGroupAccessor> groupAccessors,
            IEnumerable<ServicePackGroupProductAccessor> productAccessors)
        {
            var productsByGroupId = productAccessors.ToLookup(accessor => accessor.ServicePackGroupId);

            return groupAccessors.Select(groupAccessor =>
                ServicePackGroup.Bind(groupAccessor, productsByGroupId[groupAccessor.Id])).ToArray();
        }
    }
}
