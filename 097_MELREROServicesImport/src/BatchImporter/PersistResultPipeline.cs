/*
 * Saves pending result batches to the database on one background worker fed by a bounded queue.
 * EnqueueResult adds a batch and makes sure a worker is running. The worker, PersistResultsAsync,
 * takes batches until the queue stays empty for the idle timeout. It saves each batch with up to
 * three attempts, sets the state of the batch's files and then calls the batch's completion
 * callback. StartProcessing and Dispose share a lock around the worker task. One cancellation
 * source stops both blocked enqueues and saves, so Dispose cancels first, then waits for the
 * worker, and only then disposes the queue and the token source.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Services.Import.BatchImporter
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

    sealed class PersistResultPipeline : IDisposable
    {
        /// <summary>
        /// Idle timeout in milliseconds: a worker that takes nothing for 10 seconds ends, and the
        /// next enqueue starts a fresh one.
        /// </summary>
        const int DefaultIdleTimeout = 10_000;
        /// <summary>
        /// Only DbAccessLayerException and TransactionException lead to another attempt; every
        /// other outcome ends the batch on the first attempt.
        /// </summary>
        const int MaxRetryAttempts = 3;
        readonly CancellationTokenSource _cts;
        readonly int _idleTimeout;
        /// <summary>
        /// Guards _worker so that at most one worker task is created or replaced at a time.
        /// </summary>
        readonly object _workerLock = new object();

        /// <summary>
        /// Capacity 5 applies back-pressure: once five batches are waiting, EnqueueResult blocks
        /// its caller until the worker takes one.
        /// </summary>
        readonly BlockingCollection<PendingResultBatch> _queuedResults =
            new BlockingCollection<PendingResultBatch>(5);

        bool _disposed;
        Task _worker;

        internal PersistResultPipeline()
            : this(DefaultIdleTimeout)
        {
        }

        PersistResultPipeline(int idleTimeout)
        {
            _idleTimeout = idleTimeout;
            _cts = new CancellationTokenSource();
        }

        public void Dispose()
        {
            // A second Dispose call does nothing.
            if (_disposed)
            {
                return;
            }

            // Cancelling before the wait stops the worker's blocking take and any save in
            // progress, so Dispose does not sit out a full idle timeout.
            _cts.Cancel();

            lock (_workerLock)
            {
                if (_worker != null)
                {
                    CompleteWorker();
                }
            }

            // The queue is disposed only after the worker has been waited on, so the worker never
            // touches a disposed collection.
            _queuedResults.Dispose();
            _cts.Dispose();
            _disposed = true;
        }

        internal void EnqueueResult(PendingResultBatch pendingResultState)
        {
            try
            {
                // A timeout of 0 makes this a non-blocking attempt; on success the worker only
                // needs to be running.
                if (_queuedResults.TryAdd(pendingResultState, 0, _cts.Token))
                {
                    StartProcessing();
                    return;
                }

                // The result queue was full. Start processing so the queue can be emptied out then wait for
                // the data to be added.
                StartProcessing();
                // The worker must already be started here, otherwise nothing would drain the full
                // queue and this blocking Add would wait until cancellation.
                _queuedResults.Add(pendingResultState, _cts.Token);
            }
            catch (OperationCanceledException)
            {
                // A batch dropped by cancellation is neither saved nor completed; its OnCompletion
                // is never called.
                Trace.Out().Information("Operation canceled, pipeline shutting-down.");
            }
        }

        async Task AttemptSaveAsync(PendingResultBatch pendingResultBatch)
        {
            // Each path that reaches another attempt first sets this to Invalid, so when the
            // attempts run out the files end up Invalid rather than InitialUnknown.
            var resultStateIfBatchFails = ResultState.InitialUnknown;

            for (int i = 0; i < MaxRetryAttempts; i++)
            {
                // Checked before each attempt; the exception leaves the loop and ends the worker
                // in PersistResultsAsync without calling OnCompletion.
                _cts.Token.ThrowIfCancellationRequested();

                try
                {
                    await pendingResultBatch.Batch.SaveAsync(
                        DatabaseConfiguration.ConnectionString, DatabaseConfiguration.BulkCopyTimeout, _cts.Token)
                        .ConfigureAwait(false);
                    // Success marks every file in the batch Processed, except files already
                    // flagged as duplicates.
                    MarkResultFileState(pendingResultBatch, ResultState.Processed);
                    return;
                }
                catch (DbAccessLayerException exception)
                {
                    Trace.Out().Error(exception, "A data access layer exception prevented the batch from being persisted.");
                    resultStateIfBatchFails = ResultState.Invalid;
                }
                catch (DuplicateResultDocumentException exception)
                {
                    Trace.Out().Error(exception, "A duplicate result document was encountered. Re-queuing the result file set.");

                    // The duplicate document file will get marked as a duplicate, so just re-queue good
                    // actions in the batch file.
                    MarkResultFileState(pendingResultBatch, ResultState.InitialUnknown);
                    return;
                }
                catch (TransactionException exception)
                {
                    Trace.Out().Error(exception, "The transaction around the result batch save operation has failed.");
                    resultStateIfBatchFails = ResultState.Invalid;
                }
                catch (Exception exception)
                {
                    // A critical exception propagates and faults the worker task, where
                    // CompleteWorker later sees it; any other exception marks the batch Invalid
                    // without a retry.
                    if (exception.IsCritical())
                    {
                        throw;
                    }

                    // An unknown serious error happened, fail the batch since it's probably data-related.
                    Trace.Out().Error(exception);
                    MarkResultFileState(pendingResultBatch, ResultState.Invalid);
                    return;
                }

                // Reached only after a retryable failure; the loop then runs the next attempt.
                Trace.Out().Warning(
                    "A duplicate document or data access layer exception prevented the result file batch from being persisted. " +
                    "Filtering  duplicates and retrying the batch import.");
            }

            Trace.Out()
                .Error(
                    "The maximum number of retry attempts was exhausted. Moving the result file in this batch to bad files.");
            // For example, three DbAccessLayerExceptions in a row leave resultStateIfBatchFails as
            // Invalid, and all non-duplicate files get that state.
            MarkResultFileState(pendingResultBatch, resultStateIfBatchFails);
        }

        void CompleteWorker()
        {
            try
            {
                // Blocks until the worker finishes; a faulted worker surfaces here as an
                // AggregateException.
                _worker.Wait();
            }
            catch (AggregateException exception)
            {
                // Only the first inner exception is examined. A critical exception, or an
                // ArgumentException wrapping one, is rethrown; other faults are swallowed without a trace.
                Exception innerException = exception.Flatten().InnerExceptions[0];

                if (innerException.IsCritical())
                {
                    throw;
                }

                if (innerException is ArgumentException)
                {
                    if (innerException.InnerException != null && innerException.InnerException.IsCritical())
                    {
                        throw;
                    }

                    Trace.Out().Error("Importer task failed: {0}", exception);
                }
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Error("Importer task canceled.");
            }
            finally
            {
                // Runs even when an exception is rethrown, so a finished worker is always disposed
                // and cleared and StartProcessing can create a new one.
                _worker.Dispose();
                _worker = null;
            }
        }

        static void MarkResultFileState(PendingResultBatch resultBatch, ResultState state)
        {
            // Files already marked DuplicateResult keep that state whatever state the batch as a
            // whole receives.
            foreach (ResultFile file in resultBatch.Files.Where(file => file.State != ResultState.DuplicateResult))
            {
                file.State = state;
            }
        }

        async Task PersistResultsAsync()
        {
            try
            {
                // TryTake returns false after _idleTimeout ms with nothing queued, which ends the
                // loop and completes the task; cancellation throws instead.
                while (_queuedResults.TryTake(out PendingResultBatch pendingResult, _idleTimeout, _cts.Token))
                {
                    await AttemptSaveAsync(pendingResult).ConfigureAwait(false);
                    // Called after each save attempt that returns normally, whether the files
                    // ended Processed, Invalid or InitialUnknown.
                    pendingResult.OnCompletion();
                }
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Verbose("Canceled - shutting down.");
            }
        }

        void StartProcessing()
        {
            lock (_workerLock)
            {
                // Null on the first enqueue, or after CompleteWorker has cleared a finished
                // worker.
                if (_worker == null)
                {
                    _worker = Task.Run(PersistResultsAsync, _cts.Token);
                }
                else if (_worker.IsCompleted)
                {
                    // A worker that has ended on the idle timeout is waited on and its fault
                    // handled before a replacement starts. A worker that is still running is left
                    // alone because it will take the new item.
                    CompleteWorker();
                    _worker = Task.Run(PersistResultsAsync, _cts.Token);
                }
            }
        }
    }
}
