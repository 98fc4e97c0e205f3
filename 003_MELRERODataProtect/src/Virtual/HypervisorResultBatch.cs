/*
 * Collects hypervisor scan results, possibly from several threads, and saves them in one
 * committable transaction. SaveAsync keeps the latest scan per hypervisor and merges those
 * results. It then writes dependent rows in order: bundles and bulletins, detected bulletins,
 * detected bundles, then bulletin deployments, with each step copying database ids onto child
 * rows. The bulletin and bundle dictionaries map each object to one kept instance, so equal
 * objects are merged once and their ids can be looked up later. Nothing in the class clears those
 * dictionaries, so their entries carry from one save into the next.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Virtual.DbAccess;

namespace MELRERO.Data.Protect.Virtual
{
    public sealed class HypervisorResultBatch : IPersistableResultBatch
    {
        #region Fields

        private readonly ConcurrentDictionary<Bulletin, Bulletin> _bulletins = new ConcurrentDictionary<Bulletin, Bulletin>();
        private readonly ConcurrentDictionary<Bundle, Bundle> _bundles = new ConcurrentDictionary<Bundle, Bundle>();
        private readonly ConcurrentDictionary<Guid, HypervisorResult> _hypervisorResult = new ConcurrentDictionary<Guid, HypervisorResult>();

        #endregion

        #region Methods

        public void AddResult(HypervisorResult hypervisorResult)
        {
            Argument.NotNull(hypervisorResult, "hypervisorResult");

            // Keyed by UniqueId; a later result with the same UniqueId is ignored and the first is
            // kept.
            _hypervisorResult.TryAdd(hypervisorResult.UniqueId, hypervisorResult);
        }

        public void RemoveResults(IEnumerable<Guid> resultIds)
        {
            Argument.NotNull(resultIds, "resultIds");

            foreach (Guid resultId in resultIds)
            {
                // Ids not in the batch are skipped without error.
                _hypervisorResult.TryRemove(resultId, out _);
            }
        }

        public async Task SaveAsync(string connectionString, TimeSpan timeout, CancellationToken cancellationToken)
        {
            if (_hypervisorResult.IsEmpty) return;

            // Grouping uses Hypervisor equality, so results for the same vCenter and host name
            // (ignoring case) form one group; for two scans of one host, only the one with the
            // later ScanDate is saved.
            var hypervisorResultGroups = _hypervisorResult.Values.GroupBy(result => result.Hypervisor);
            var resultsToAdd = hypervisorResultGroups
                .Select(grouping => grouping.OrderByDescending(result => result.ScanDate).First())
                .ToArray();

            if (resultsToAdd.Length == 0) return;

            // If any await below throws or is cancelled before CommitAsync, the transaction is
            // disposed uncommitted.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Data.DbAccessLayer.Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var mergedHypervisorResults = await HypervisorResult.BulkMergeAsync(conn, resultsToAdd, cancellationToken).ConfigureAwait(false);

                if (mergedHypervisorResults.Length != 0)
                {
                    // Only candidates whose Id appears among the merged results have their
                    // detected bulletins and bundles written, while deployments use every merged
                    // result.
                    var addedHypervisorResults = FilterAddedResults(resultsToAdd, mergedHypervisorResults);

                    await SaveDetectedBundlesAsync(conn, addedHypervisorResults, mergedHypervisorResults, cancellationToken).ConfigureAwait(false);
                    await SaveBulletinDeploymentsAsync(conn, mergedHypervisorResults, cancellationToken).ConfigureAwait(false);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        #endregion

        #region Private Methods

        private static HypervisorResult[] FilterAddedResults(IEnumerable<HypervisorResult> candidateResultsToAdd, IEnumerable<HypervisorResult> mergedHypervisorResults)
        {
            // Matching is by Id rather than by reference, so a candidate counts as added when any
            // merged result carries the same Id.
            var merged = new System.Collections.Generic.HashSet<int>(mergedHypervisorResults.Select(hypervisor => hypervisor.Id));
            return candidateResultsToAdd.Where(result => merged.Contains(result.Id)).ToArray();
        }

        private static Task SaveBulletinDeploymentsAsync(Data.DbAccessLayer.Connection connection, IEnumerable<HypervisorResult> mergedHypervisorResults, CancellationToken cancellationToken)
        {
            var uniqueBulletinDeployments = new System.Collections.Generic.List<BulletinDeployment>();

            foreach (var mergedHypervisorResult in mergedHypervisorResults)
            {
                foreach (var bulletinDeployment in mergedHypervisorResult.BulletinDeployments)
                {
                    foreach (BulletinDeployment dep in bulletinDeployment.Value)
                    {
                        // Each deployment is stamped with its result's HypervisorId before
                        // duplicates across all results are filtered out and the rest are
                        // bulk-merged.
                        dep.HypervisorId = mergedHypervisorResult.HypervisorId;
                    }
                    uniqueBulletinDeployments.AddRange(bulletinDeployment.Value);
                }
            }

            if (uniqueBulletinDeployments.Count == 0) return Task.CompletedTask;

            var bulletinDeploymentPersistManager = new BulletinDeploymentPersistManager(connection);
            return bulletinDeploymentPersistManager.BulkMergeAsync(BulletinDeployment.FilterDuplicateBulletinDeployments(uniqueBulletinDeployments), cancellationToken);
        }

        private async Task SaveDetectedBundlesAsync(Data.DbAccessLayer.Connection connection, IEnumerable<HypervisorResult> resultsToAdd, IEnumerable<HypervisorResult> mergedHypervisorResults, CancellationToken cancellationToken)
        {
            foreach (var detectedBulletin in mergedHypervisorResults.SelectMany(hypervisorResult => hypervisorResult.DetectedBulletins))
            {
                // Each Bulletin is its own key, so equal bulletins from different results collapse
                // to the first instance added.
                _bulletins.TryAdd(detectedBulletin.Bulletin, detectedBulletin.Bulletin);

                foreach (var detectedBundle in detectedBulletin.DetectedBundles)
                {
                    if (detectedBundle.InstalledBundle != null)
                        _bundles.TryAdd(detectedBundle.InstalledBundle, detectedBundle.InstalledBundle);

                    _bundles.TryAdd(detectedBundle.NewestBundle, detectedBundle.NewestBundle);
                    _bundles.TryAdd(detectedBundle.RequiredBundle, detectedBundle.RequiredBundle);
                }
            }

            // Bundles and bulletins are merged before any detected row, because the lookups below
            // read Ids from the instances kept in these dictionaries.
            if (!_bundles.IsEmpty) await Virtual.Bundle.BulkMergeAsync(connection, _bundles.Values, cancellationToken).ConfigureAwait(false);
            if (!_bulletins.IsEmpty) await Virtual.Bulletin.BulkMergeAsync(connection, _bulletins.Values, cancellationToken).ConfigureAwait(false);

            foreach (var hypervisorResult in mergedHypervisorResults)
            {
                foreach (var detectedBulletin in hypervisorResult.DetectedBulletins)
                {
                    // Takes the Id from the kept instance, which can be a different but equal
                    // Bulletin object; the detected bulletin also gets the merged result's Id as
                    // its parent.
                    detectedBulletin.Bulletin.SetId(_bulletins[detectedBulletin.Bulletin].Id);
                    detectedBulletin.Accessor.HypervisorResultId = hypervisorResult.Id;
                }
            }

            var detectedBulletins = new System.Collections.Generic.List<DetectedBulletin>();
            // Detected bulletins are gathered only from added results, even though every merged
            // result had its bulletin ids set above.
            foreach (var hypervisorResult in resultsToAdd)
            {
                detectedBulletins.AddRange(hypervisorResult.DetectedBulletins);
            }

            if (detectedBulletins.Count > 0)
            {
                await DetectedBulletin.BulkMergeAsync(connection, detectedBulletins, cancellationToken).ConfigureAwait(false);
            }

            var detectedBundles = new System.Collections.Generic.List<DetectedBundle>();

            foreach (var detectedBulletin in detectedBulletins)
            {
                foreach (var detectedBundle in detectedBulletin.DetectedBundles)
                {
                    // Must be set before the DetectedBundle merge, whose Distinct compares name
                    // and DetectedBulletinId; these Ids come from the detected bulletin merge just
                    // above.
                    detectedBundle.Accessor.DetectedBulletinId = detectedBulletin.Id;

                    if (detectedBundle.InstalledBundle != null)
                        detectedBundle.Accessor.InstalledBundleId = _bundles[detectedBundle.InstalledBundle].Id;

                    if (detectedBundle.NewestBundle != null)
                        detectedBundle.Accessor.NewestBundleId = _bundles[detectedBundle.NewestBundle].Id;

                    if (detectedBundle.RequiredBundle != null)
                        detectedBundle.Accessor.RequiredBundleId = _bundles[detectedBundle.RequiredBundle].Id;
                }

                detectedBundles.AddRange(detectedBulletin.DetectedBundles);
            }

            // The distinct Ids of all merged results go to the persist manager together with the
            // detected bundles.
            await MELRERO.Data.Protect.Virtual.DetectedBundle.BulkMergeAsync(connection, mergedHypervisorResults, detectedBundles, cancellationToken).ConfigureAwait(false);
        }

        #endregion
    }
}
