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
    /// A collection of results <see cref="PatchDeploymentStatusUpdate" />s to be batch persisted.
    /// </summary>
    public sealed class RescanStatusBatch : IPersistableResultBatch
    {
        /// <summary>
        /// Keeps the first machine update seen for each deployment, machine and sequence.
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
            // A later update with the same key is dropped.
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

            // Returns when there are no machine updates even if patch updates are waiting; those
            // are not written.
            if (_machineDeploymentStatusUpdates.Values.Count == 0)
            {
                return;
            }

            // The rescan merge runs in one transaction with the connection enlisted in it.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var machineDeploymentStatusUpdatePersistManager = new MachineDeploymentStatusUpdatePersistManager(conn);

                // Machine updates and merged patch updates go to the rescan merge in one call.
                await machineDeploymentStatusUpdatePersistManager.MergeUpdateStateAndStatisticsAfterRescanAsync(_machineDeploymentStatusUpdates.Values.Select(mdsu => mdsu.Accessor),
                                                                                                                    _patchDeploymentStatusBatcher.PatchDeploymentStatusUpdate.Select(acc => acc.Accessor),
                                                                                                                        cancellationToken)
                                                         .ConfigureAwait(false);

                // Nothing is committed if the merge throws or is cancelled first.
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
