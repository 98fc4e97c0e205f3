using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Data.Protect.Deployments.StatusUpdates
{
    /// <inheritdoc cref="IPersistableResultBatch" />
    /// <summary>
    /// A collection of <see cref="PatchDeploymentStatusUpdate" />s to be batch persisted.
    /// </summary>
    public sealed class PatchDeploymentStatusBatch : IPersistableResultBatch
    {
        /// <summary>
        /// Merges updates for the same deployment and machine, or individual patch deployment, so
        /// only the merged state is saved.
        /// </summary>
        private readonly PatchDeploymentStatusBatcher _patchDeploymentStatusBatcher = new PatchDeploymentStatusBatcher();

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
            // Returns before opening a connection or transaction when there is nothing to save.
            if (_patchDeploymentStatusBatcher.PatchDeploymentStatusUpdate.Count == 0)
            {
                return;
            }

            // Holds the batcher's merge in one transaction, so a failed save leaves nothing half
            // written.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                // The batcher gets the open connection; the transaction commits only after its
                // merge finishes.
                await _patchDeploymentStatusBatcher.SaveAsync(conn, cancellationToken).ConfigureAwait(false);

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
