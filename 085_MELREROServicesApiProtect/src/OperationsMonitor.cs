namespace MELRERO.Services.Api.Protect
{
    using System;
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Core;
    using MELRERO.Services.Api.Protect.Models;

    /// <summary>
    /// This class provides an asynchronous mechanism for dispatching and controlling services operations.
    /// </summary>
    internal sealed class OperationsMonitor
    {
        private const int Active = 1;

        private const int CleanupIntervalInHours = 1;

        private const int Idle = 0;

        private const double MaxHoursOld = 24;

        private const double MaxIncompleteHours = 120;

        private readonly ConcurrentDictionary<Guid, IOperation> _operations = new ConcurrentDictionary<Guid, IOperation>();

        private int _cleanupLock;

        private DateTime _nextCleanupTime = DateTime.UtcNow.AddHours(CleanupIntervalInHours);

        /// <summary>
        /// Finds the <see cref="IOperation" /> with the specified identifier.
        /// </summary>
        /// <param name="operation">The <see cref="Guid" /> identifier for the <see cref="IOperation" /> to find.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> used to control execution.</param>
        /// <returns>A <see cref="Task" /> which returns the <see cref="IOperation" /> with the specified <paramref name="operation" />, or <see langword="null" /> if not found.</returns>
        internal async Task<IOperation> FindAsync(Guid operation, CancellationToken cancellationToken)
        {
            await CleanupIfTimeAsync(cancellationToken).ConfigureAwait(true);
            _operations.TryGetValue(operation, out var op);
            return op;
        }

        /// <summary>
        /// Adds the specified <paramref name="operation" /> to the monitor for tracking.
        /// </summary>
        /// <param name="operationId">The <see cref="Guid" /> identifier for the <paramref name="operation" />.</param>
        /// <param name="operation">The <see cref="IOperation" /> being tracked.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> used to control execution.</param>
        /// <returns>A <see cref="Task" /> representing the result of the asynchronous operation.</returns>
        internal async Task QueuedAsync(Guid operationId, IOperation operation, CancellationToken cancellationToken)
        {
            await CleanupIfTimeAsync(cancellationToken).ConfigureAwait(true);
            _operations[operationId] = operation;
        }

        /// <summary>
        /// Performs cleanup if it is time to do so.
        /// </summary>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> used to control execution.</param>
        /// <returns>A <see cref="Task" /> representing the result of the asynchronous operation.</returns>
        private async Task CleanupIfTimeAsync(CancellationToken cancellationToken)
        {
            // Only one caller runs cleanup at a time; a caller that loses the race skips cleanup
            // and continues without waiting for it.
            if (Interlocked.CompareExchange(ref _cleanupLock, Active, Idle) != Idle)
            {
                return;
            }

            try
            {
                // The interval is checked only after taking the lock, so at most one caller per
                // hour sees an expired time and prunes.
                if (DateTime.UtcNow < _nextCleanupTime)
                {
                    return;
                }

                // Completed operations expire 24 hours after their last action, incomplete ones
                // 120 hours after creation; at noon that removes completed work last touched by
                // noon yesterday.
                var expiredCompletedTime = DateTime.UtcNow.AddHours(-MaxHoursOld);
                var expiredInCompleteTime = DateTime.UtcNow.AddHours(-MaxIncompleteHours);

                // The next cleanup time is only advanced after a successful prune, so a canceled
                // or failed prune is retried on the next call.
                await PruneAsync(expiredCompletedTime, expiredInCompleteTime, cancellationToken).ConfigureAwait(false);

                _nextCleanupTime = DateTime.UtcNow.AddHours(CleanupIntervalInHours);
            }
            catch (OperationCanceledException)
            {
                // Cancellation of one caller's token ends this cleanup pass without surfacing to
                // the lookup or queue call.
                Trace.Out().Information("Canceled.");
            }
            catch (Exception ex)
            {
                // Non-critical failures are logged and swallowed so cleanup problems never stop a
                // lookup or a queue from completing.
                if (ex.IsCritical())
                {
                    throw;
                }

                Trace.Out().Error(ex);
            }
            finally
            {
                // Releasing in finally keeps the gate from staying Active after an early return or
                // an exception.
                Interlocked.Exchange(ref _cleanupLock, Idle);
            }
        }

        /// <summary>
        /// Prunes expired operations from the dictionary.
        /// </summary>
        /// <param name="expiredCompletedTime">The <see cref="DateTime" /> expired times for completed operations.</param>
        /// <param name="expiredInCompleteTime">The <see cref="DateTime" /> expired times for incomplete operations.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> used to control the prune operation.</param>
        /// <returns>A <see cref="Task" /> representing the result of the asynchronous operation.</returns>
        private async Task PruneAsync(DateTime expiredCompletedTime, DateTime expiredInCompleteTime, CancellationToken cancellationToken)
        {
            // Enumerating a ConcurrentDictionary tolerates concurrent adds and removes, so
            // operations queued during the prune may or may not be visited.
            foreach (var operationKvp in _operations)
            {
                IOperation operationToPrune = null;

                var operation = await operationKvp.Value.ToOperationStatusAsync(null, cancellationToken).ConfigureAwait(false);

                // An operation that yields no status cannot be aged, so it is dropped right away.
                if (operation == null)
                {
                    _operations.TryRemove(operationKvp.Key, out operationToPrune);
                }
                else
                {
                    // Any status other than Incomplete counts as finished and is aged by
                    // LastAction rather than Created.
                    if (operation.Status != OperationState.Running)
                    {
                        if (operation.LastAction <= expiredCompletedTime)
                        {
                            _operations.TryRemove(operationKvp.Key, out operationToPrune);
                        }
                    }
                    else if (operation.Created <= expiredInCompleteTime)
                    {
                        _operations.TryRemove(operationKvp.Key, out operationToPrune);
                    }

                    (operationToPrune as IDisposable)?.Dispose();
                    // Cleared so the next branch starts clean; only an entry this pass actually
                    // removed is disposed.
                    operationToPrune = null;
                }
            }
        }
    }
}
