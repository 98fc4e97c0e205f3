/*
 * Stores, finds and deletes hypervisor records, and loads hypervisor results, using a
 * ConnectionDispenser that hands out one connection per call. AddOrUpdateAsync and RemoveAsync
 * create a committable transaction only when the acquired connection is not already enlisted, and
 * they commit it themselves. Read and purge methods open the connection without creating a
 * transaction. FindResultByIdsAsync runs every query on one connection, then binds vCenter
 * servers, hypervisors, detected bulletins and deployments into result objects after that
 * connection is released. The internal static helpers take a connection the caller has already
 * opened, so they can run within the caller's transaction.
 */
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Virtual.DbAccess;
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Virtual
{
    public sealed class DbHypervisorRepository : IHypervisorRepository
    {
        /// <summary>
        /// Batch size passed to both the historical purge and the unreferenced-data cleanup in
        /// DeleteHistoricalAsync.
        /// </summary>
        private const int DeleteBatchSize = 1000;

        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Uses the connection string from DatabaseConfiguration.
        /// </summary>
        public DbHypervisorRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbHypervisorRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Wraps an existing Connection, whose Enlisted state decides whether the write methods
        /// create their own transaction.
        /// </summary>
        public DbHypervisorRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        public async Task AddOrUpdateAsync(Hypervisor entity, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, nameof(entity));
            Argument.NotNull(owner, nameof(owner));

            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                // When tx is null, the connection is already enlisted, and no transaction owned by
                // this method is used.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                await AddOrUpdateInternalAsync(conn, entity, owner, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                // Only a transaction created here is committed. If an earlier step throws, this
                // commit is skipped.
                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Runs the historical purge first and the ownership cleanup second on the same connection,
        /// then folds their four-item results into two sums.
        /// </summary>
        public async Task<ValueTuple<int, int>> DeleteHistoricalAsync(DateTime cutoff, CancellationToken cancellationToken)
        {
            using (var conn = _conn.AcquireConnection())
            {
                // No transaction is created here, so each of the two delete calls stands on its
                // own.
                await conn.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var persist = new HypervisorPersistManager(conn);
                var historicalResult = await persist.DeleteHistoricalVirtualDataAsync(cutoff, DeleteBatchSize, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
                var ownershipPersist = new VirtualOwnershipPersistManager(conn);
                var cleanupResult = await ownershipPersist.DeleteUnreferencedVirtualDataAsync(DeleteBatchSize, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
                // The first sum is Item1+Item3 of both results and the second is Item2+Item4.
                // Example: historical (2,5,1,0) and cleanup (3,4,0,1) give (2+1+3+0, 5+0+4+1) =
                // (6,10).
                return new ValueTuple<int, int>(
                    historicalResult.Item1 + historicalResult.Item3 + cleanupResult.Item1 + cleanupResult.Item3,
                    historicalResult.Item2 + historicalResult.Item4 + cleanupResult.Item2 + cleanupResult.Item4);
            }
        }

        public async Task<Hypervisor> FindAsync(string name, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNull(owner, nameof(owner));

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return await FindInternalAsync(conn, name, owner, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        public async Task<IReadOnlyList<HypervisorResult>> FindResultByIdsAsync(IEnumerable<int> hypervisorIds, CancellationToken cancellationToken)
        {
            Argument.NotNull(hypervisorIds, nameof(hypervisorIds));

            // An empty id collection returns an empty array without acquiring a connection.
            var ids = new IdCollection(hypervisorIds);
            if (ids.Count == 0)
                return Array.Empty<HypervisorResult>();

            Tuple<DetectedBulletin[], BulletinDeployment[]> linked;
            Tuple<IList<HypervisorResultAccessor>, IList<HypervisorAccessor>, IList<VCenterServerAccessor>> resultSet;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                var resultPersist = new HypervisorResultPersistManager(conn);
                resultSet = await resultPersist.SelectByHypervisorIdsAsync(ids, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                // With no result rows there is nothing to bind, so the bundle and bulletin queries
                // are skipped.
                if (resultSet.Item1.Count == 0)
                    return Array.Empty<HypervisorResult>();

                // Runs before the using block ends, so it shares the open connection.
                linked = await FindDetectedBulletinsAsync(conn, ids, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            // vCenter servers are bound first so that each hypervisor can be linked to them.
            // Binding happens after the connection is disposed.
            var hypervisors = Hypervisor.Bind(resultSet.Item2, VCenterServer.Bind(resultSet.Item3));

            return HypervisorResult.Bind(resultSet.Item1, hypervisors, linked.Item1, linked.Item2);
        }

        public async Task RemoveAsync(Hypervisor entity, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, nameof(entity));
            Argument.NotNull(owner, nameof(owner));

            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var persist = new HypervisorPersistManager(conn);
                // The delete is scoped by both the entity Id and the owner SID in binary form.
                await persist.DeleteDetailsAsync(entity.Id, owner.ToBinaryForm(), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Bundles are bound first because DetectedBulletin.Bind attaches them by
        /// DetectedBulletinId. Deployments come from the third result set and are bound against the
        /// finished bulletins.
        /// </summary>
        private static async Task<Tuple<DetectedBulletin[], BulletinDeployment[]>> FindDetectedBulletinsAsync(Connection conn, IdCollection ids, CancellationToken cancellationToken)
        {
            var bundlePersist = new DetectedBundlePersistManager(conn);
            var detectedBundleResults = await bundlePersist.SelectByHypervisorIdsAsync(ids, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
            var detectedBundles = DetectedBundle.Bind(detectedBundleResults.Item1, detectedBundleResults.Item2);

            var bulletinPersist = new DetectedBulletinPersistManager(conn);
            var detectedBulletinResults = await bulletinPersist.SelectByHypervisorIdsAsync(ids, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            var detectedBulletins = DetectedBulletin.Bind(detectedBulletinResults.Item1, detectedBulletinResults.Item2, detectedBundles);
            var bulletinDeployments = BulletinDeployment.Bind(detectedBulletinResults.Item3, detectedBulletins);
            return Tuple.Create(detectedBulletins, bulletinDeployments);
        }

        /// <summary>
        /// Neither opens the connection nor creates a transaction, so the caller must pass an open
        /// connection.
        /// </summary>
        internal static Task AddOrUpdateInternalAsync(Connection connection, Hypervisor entity, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            var persist = new HypervisorPersistManager(connection);
            return persist.InsertOrUpdateAsync(entity.Accessor, owner.ToBinaryForm(), cancellationToken);
        }

        internal static async Task<Hypervisor> FindInternalAsync(Connection connection, string name, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            var persist = new HypervisorPersistManager(connection);
            var hypervisor = await persist.SelectByNameOwnerSidAsync(name, owner.ToBinaryForm(), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            // Returns null when no row matches the name and owner.
            return hypervisor == null ? null : new Hypervisor(hypervisor);
        }
    }
}
