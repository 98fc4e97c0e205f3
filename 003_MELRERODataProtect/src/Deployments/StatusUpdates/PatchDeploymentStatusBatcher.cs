using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments.StatusUpdates
{
    /// <summary>
    /// A batcher of <see cref="PatchDeploymentStatusUpdate"/>.
    /// </summary>
    internal sealed class PatchDeploymentStatusBatcher
    {   
        /// <summary>
        /// Keyed by deployment uid, machine id and individual patch deployment id, so each target
        /// keeps one merged update.
        /// </summary>
        private readonly ConcurrentDictionary<PatchDeploymentStatusUpdate, PatchDeploymentStatusUpdate> _results = new ConcurrentDictionary<PatchDeploymentStatusUpdate, PatchDeploymentStatusUpdate>();

        /// <summary>
        /// Returns the dictionary's live Values collection, so Count can change while other threads
        /// add updates.
        /// </summary>
        internal ICollection<PatchDeploymentStatusUpdate> PatchDeploymentStatusUpdate => _results.Values;

        /// <summary>
        /// Adds or updates the specified patch deployment status update.
        /// </summary>
        /// <param name="patchDeploymentStatusUpdate">The patch deployment status update.</param>
        internal void AddOrUpdate(PatchDeploymentStatusUpdate patchDeploymentStatusUpdate)
        {
            Argument.NotNull(patchDeploymentStatusUpdate, nameof(patchDeploymentStatusUpdate));

            // A new key is stored as given; for an existing key UpdateExisting merges the new
            // update into the stored one, which stays the dictionary value.
            _results.AddOrUpdate(patchDeploymentStatusUpdate, patchDeploymentStatusUpdate, UpdateExisting);
        }

        /// <summary>
        /// Uses the caller's connection and transaction and does not commit.
        /// </summary>
        internal async Task SaveAsync(Connection connection, CancellationToken cancellationToken)
        {
            if (_results.IsEmpty)
            {
                return;
            }

            var linkDeploymentScanItemsPersistManager = new LinkDeploymentScanItemsPersistManager(connection);
            await linkDeploymentScanItemsPersistManager.BulkMergeAsync(_results.Values.Select(acc => acc.Accessor), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Both states are Failed and the stored update has the higher sequence. Example: stored
        /// Failed seq 5, new Failed seq 3 gives true, so seq 3 replaces it.
        /// </summary>
        private static bool IsEarlierFailure(PatchDeploymentStatusUpdate key, PatchDeploymentStatusUpdate existing) => existing.OverallState == DeploymentState.Failed && key.OverallState == DeploymentState.Failed && existing.Sequence > key.Sequence;

        /// <summary>
        /// Only while the stored state is Pending: a higher sequence, or any non-Pending state,
        /// replaces it. Example: stored Pending seq 2, new Running seq 1 gives true.
        /// </summary>
        private static bool IsUpdateToInProgress(PatchDeploymentStatusUpdate key, PatchDeploymentStatusUpdate existing) => existing.OverallState == DeploymentState.Pending && (key.Sequence > existing.Sequence || key.OverallState != DeploymentState.Pending);

        /// <summary>
        /// ConcurrentDictionary can call this more than once under contention, and it changes
        /// existing in place, so those changes may be applied again.
        /// </summary>
        private static PatchDeploymentStatusUpdate UpdateExisting(PatchDeploymentStatusUpdate key, PatchDeploymentStatusUpdate existing)
        {
            if (IsUpdateToInProgress(key, existing) || IsEarlierFailure(key, existing))
            {
                // Apply non-final status updates: if the overall state is Pending we keep applying icreasling updates
                // During an upgrade, state can ping-pong between Pending and Running until installation is complete. A Failed result is allowed to overwrite
                // an earlier failed result.
                existing.Sequence = key.Sequence;
                existing.Status = key.Status;
                existing.StatusDate = key.StatusDate;
                existing.OverallState = key.OverallState;
            }

            // Install times and native code are filled in only while still null; the first value
            // received is kept and later ones are ignored.
            existing.InstallEnd = existing.InstallEnd ?? key.InstallEnd;
            existing.InstallStart = existing.InstallStart ?? key.InstallStart;
            existing.NativeCode = existing.NativeCode ?? key.NativeCode;

            return existing;
        }
    }
}
