using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.StatusUpdates.DbAccess;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Data.Protect.Deployments.StatusUpdates
{
    /// <inheritdoc cref="IPersistableResultBatch" />
    /// <summary>
    /// A collection of <see cref="MachineDeploymentStatusUpdate" />s to be batch persisted.
    /// </summary>
    public sealed class MachineDeploymentStatusBatch : IPersistableResultBatch
    {
        /// <summary>
        /// Used as a set: the key is also the value, and equality is deployment, machine and
        /// sequence.
        /// </summary>
        private readonly ConcurrentDictionary<MachineDeploymentStatusUpdate, MachineDeploymentStatusUpdate> _machineDeploymentStatusUpdates = new ConcurrentDictionary<MachineDeploymentStatusUpdate, MachineDeploymentStatusUpdate>();

        private readonly PatchDeploymentStatusBatcher _patchDeploymentStatusBatcher = new PatchDeploymentStatusBatcher();

        /// <summary>
        /// Gets a readonly collection of all <see cref="MachineDeploymentStatusUpdate" /> in this batch.
        /// </summary>
        /// <value>A collection of <see cref="MachineDeploymentStatusUpdate" />.</value>
        public IReadOnlyList<MachineDeploymentStatusUpdate> MachineDeploymentStatusUpdates => _machineDeploymentStatusUpdates.Values.ToList();

        /// <summary>
        /// Adds the specified machine deployment status update.
        /// </summary>
        /// <param name="machineDeploymentStatusUpdate">The machine deployment status update.</param>
        public void Add(MachineDeploymentStatusUpdate machineDeploymentStatusUpdate)
        {
            Argument.NotNull(machineDeploymentStatusUpdate, nameof(machineDeploymentStatusUpdate));
            // GetOrAdd keeps the first update seen for a key; a later update with the same
            // deployment, machine and sequence is dropped, not merged.
            _machineDeploymentStatusUpdates.GetOrAdd(machineDeploymentStatusUpdate, machineDeploymentStatusUpdate);
        }

        /// <summary>
        /// Adds or updates the specified patch deployment status update.
        /// </summary>
        /// <param name="patchDeploymentStatusUpdate">The patch deployment status update.</param>
        public void AddOrUpdate(PatchDeploymentStatusUpdate patchDeploymentStatusUpdate)
        {
            Argument.NotNull(patchDeploymentStatusUpdate, nameof(patchDeploymentStatusUpdate));
            _patchDeploymentStatusBatcher.AddOrUpdate(patchDeploymentStatusUpdate);
        }

        /// <summary>
        /// Removes the results with the specified result ids.
        /// </summary>
        /// <param name="resultIds">The result ids to remove.</param>
        public void RemoveResults(IEnumerable<Guid> resultIds)
        {
        }

        /// <summary>
        /// Saves the results contained within this batch to the data storage.
        /// </summary>
        /// <param name="connectionString">The database connection string.</param>
        /// <param name="timeout">The transaction timeout.</param>
        /// <param name="cancellationToken">The <see cref="T:System.Threading.CancellationToken" />.</param>
        /// <returns>A <see cref="Task" /> value representing the asynchronous operation's state of completion.</returns>
        /// <exception cref="T:System.OperationCanceledException">Is thrown when the <see cref="T:System.Threading.CancellationToken" /> is cancelled.</exception>
        public async Task SaveAsync(string connectionString, TimeSpan timeout, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(connectionString, nameof(connectionString));

            // Saving is skipped only when both the machine updates and the patch updates are
            // empty; either one alone is enough to open a transaction.
            if (_machineDeploymentStatusUpdates.Values.Count == 0 && _patchDeploymentStatusBatcher.PatchDeploymentStatusUpdate.Count == 0)
            {
                return;
            }

            // Both kinds of update are written in one transaction, so either all are saved or none
            // are.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(connectionString))
            {
                // The connection enlists in tx when it opens, so the merge below runs inside it.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var machineDeploymentStatusUpdatePersistManager = new MachineDeploymentStatusUpdatePersistManager(conn);

                // Both collections go to one call, so machine and patch updates are merged
                // together inside the same transaction.
                await machineDeploymentStatusUpdatePersistManager.BulkMergeAsync(_machineDeploymentStatusUpdates.Values.Select(mdsu => mdsu.Accessor),
                                                                                 _patchDeploymentStatusBatcher.PatchDeploymentStatusUpdate.Select(acc => acc.Accessor),
                                                                                 cancellationToken)
                                                          .ConfigureAwait(false);

                // If an exception or cancellation comes before this line, disposing tx leaves
                // nothing committed.
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
