using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    /// Primary clearing-house for the batch pipeline.
    /// The dispatcher periodically polls its registered queue managers for new files which it then
    /// parses using a pool of workers. Once a file belongs to an accumlating batch, it becomes a candidate 
    /// for pruning if it is determined by the monitor to be invalid.
    /// When an accumlating batch is ready to be persisted to the database, the dispatcher then
    /// hands persistence off to the next stage of the results processing pipeline.
    /// </summary>
    public sealed class Dispatcher : IDisposable
    {
        /// <summary>
        /// Half the processor count, at least one: with 2 cores one parser runs, with 1 core still
        /// one.
        /// </summary>
        internal static readonly int MaxConcurrentAccumlators = Math.Max(1, Environment.ProcessorCount / 2);
        /// <summary>
        /// Keys are accumulators, values the queue manager owning their files; events from an
        /// accumulator are routed back to its queue through this map.
        /// </summary>
        private readonly Dictionary<IBatchAccumulator, IQueueManager> _batchAccumulators;
        private readonly object _activeLock = new object();
        private CancellationTokenSource _cts = new CancellationTokenSource();
        private readonly int _initialPollTime;
        private readonly int _pollInterval;
        private bool _isActive;
        private PersistResultPipeline _persistencePipeline;
        private Timer _pollingTimer;
        private LimitedConcurrencyLevelTaskScheduler _taskScheduler;

        /// <summary>
        /// Initializes a new instance of the <see cref="Dispatcher"/> class.
        /// </summary>
        /// <param name="queueConfiguration">The queue configuration describing how files get from the queue to the batch accumlator.</param>
        /// <exception cref="ArgumentNullException"> 
        ///     <paramref name="queueConfiguration"/> is <see langword="null"/>.
        /// </exception>
        public Dispatcher(IQueueMonitorConfiguration queueConfiguration)
        {
            Argument.NotNull(queueConfiguration, "queueConfiguration");

            _initialPollTime = queueConfiguration.InitialPollTime;
            _pollInterval = queueConfiguration.PollingInterval;
            // The timer is created stopped; Start sets its due time and period.
            _pollingTimer = new Timer(OnPollingTimerExpired);
            _batchAccumulators = new Dictionary<IBatchAccumulator, IQueueManager>();
            _persistencePipeline = new PersistResultPipeline();
            _taskScheduler = new LimitedConcurrencyLevelTaskScheduler(MaxConcurrentAccumlators);
            foreach (var definition in queueConfiguration.QueueMonitorDefinitions)
            {
                AddBatchAccumulator(definition.BatchAccumulator, definition.QueueManager);
            }
        }

        /// <summary>
        /// Cleans up the dispatcher and its pipeline.
        /// </summary>
        public void Dispose()
        {
            // Shutdown cancels parsing and stops the timer before resources go away, so no
            // callback starts new work mid-disposal.
            Shutdown();

            if (_pollingTimer != null)
            {
                _pollingTimer.Dispose();
                _pollingTimer = null;
            }

            // we don't want to process any tasks while we dispose of things.
            lock (_activeLock)
            {
                // Holding the active lock waits for any enumeration in progress to finish before
                // accumulators are disposed.
                foreach (var accumulator in _batchAccumulators.Keys)
                {
                    accumulator.Dispose();
                }
                _batchAccumulators.Clear();
                // A null scheduler is the signal ProcessNewQueueFiles checks to stop queuing tasks
                // after disposal.
                _taskScheduler = null;

                if (_cts != null)
                {
                    _cts.Dispose();
                    _cts = null;
                }
            }

            if (_persistencePipeline != null)
            {
                _persistencePipeline.Dispose();
                _persistencePipeline = null;
            }
        }

        /// <summary>
        /// Notifies the queue monitor that there is a new file to process.
        /// </summary>
        internal void NewResultAvailable() => EnumerateQueues();

        /// <summary>
        /// Cancels any ongoing parsing tasks and stops polling the queues,
        /// effectively ending the import pipeline.
        /// </summary>
        internal void Shutdown()
        {
            _cts?.Cancel();
            // The keys are accumulators; detaching here stops batch and invalid-file events
            // reaching a dispatcher that is shutting down.
            foreach (var queueManager in _batchAccumulators.Keys)
            {
                queueManager.BatchReady -= OnBatchReady;
                queueManager.InvalidFileEncountered -= OnInvalidFileEncountered;
            }
            // Infinite due time and period disables the timer without disposing it, so Dispose can
            // still dispose it afterwards.
            _pollingTimer?.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Starts polling the queues.
        /// </summary>
        internal void Start()
        {
            // First poll after the initial time, then every poll interval, both in milliseconds.
            _pollingTimer.Change(_initialPollTime, _pollInterval);
        }

        /// <summary>
        /// Encapsulates safe clean-up of members of a given state.
        /// The files in the batch state will be removed from their respective queue managers.
        /// </summary>
        /// <remarks>
        /// This is used primarily in the case of a failed DB save.
        /// </remarks>
        /// <param name="batchState"> The state of the result batch.</param>
        /// <param name="queueManager"> The queue manager that owns the files.</param>
        private static void ReQueueBatch(IBatchPipelineState batchState, IQueueManager queueManager)
        {
            foreach (var resultFile in batchState.Files)
            {
                // Resetting to the initial state makes the queue manager's cleanup neither delete
                // nor move the file, so it stays in the folder; cleanup also drops it from the
                // in-process set so the next poll picks it up again.
                resultFile.State = ResultState.InitialUnknown;
            }
            queueManager.Cleanup(batchState.Files);
        }

        /// <summary>
        /// Adds a batch accumulator-queue manager pair to the processing dispatcher.
        /// </summary>
        /// <param name="accumulator">The accumulator initialized with the model that represents the collected results.</param>
        /// <param name="queueMonitor">A monitor for the directory that contains the results files.</param>
        private void AddBatchAccumulator(IBatchAccumulator accumulator, IQueueManager queueMonitor)
        {
            _batchAccumulators.Add(accumulator, queueMonitor);
            accumulator.BatchReady += OnBatchReady;
            accumulator.InvalidFileEncountered += OnInvalidFileEncountered;
        }

        /// <summary>
        /// Cleans-up an invalid file in the queue.
        /// </summary>
        /// <param name="batchAccumulator">The batch accumulator to which the invalid file was to be added for batching.</param>
        /// <param name="resultFile">The invalid result file in the queue.</param>
        private void CleanupInvalidFile(IBatchAccumulator batchAccumulator, ResultFile resultFile)
        {
            resultFile.State = ResultState.Invalid;

            Trace.Out().Warning("Invalid/incomplete results file encountered '{0}'.", resultFile.FullPath);

            // The file leaves the processing set and is moved aside as invalid by its queue
            // manager.
            _batchAccumulators[batchAccumulator].Cleanup(new[] { resultFile });
        }

        /// <summary>
        /// Enumerates the queues, looking for new files to process.
        /// </summary>
        private void EnumerateQueues()
        {
            // Unlocked early exit: a timer tick arriving while another enumeration runs is skipped
            // rather than queued behind the lock.
            if (_isActive)
            {
                return;
            }
            lock (_activeLock)
            {
                _isActive = true;

                try
                {
                    foreach (var queueAccumulatorPair in _batchAccumulators)
                    {
                        ProcessNewQueueFiles(queueAccumulatorPair.Value, queueAccumulatorPair.Key);
                    }
                }
                finally
                {
                    // Reset in finally so an exception from one queue does not stop all later
                    // polls.
                    _isActive = false;
                }
            }
        }

        /// <summary>
        /// Handles an event raised that indicates that the accumulated batch is ready to be persisted to the database.
        /// </summary>
        /// <remarks>
        /// This handler needs to be very defensive about what it cleans up, since any issue here could
        /// kill the pipeline due to a race condition in the file system.
        /// </remarks>
        /// <param name="sender">The batch accumulator.</param>
        /// <param name="e">The batch state.</param>
        private void OnBatchReady(object sender, MELRERO.Core.GenericEventArgs<IBatchPipelineState> e)
        {
            var queueManager = _batchAccumulators[(IBatchAccumulator)sender];
            PendingResultBatch result;
            try
            {
                // Duplicate filtering reads the database here; a database failure puts the files
                // back in the queue instead of losing them.
                result = e.Item.PrepareBatchPipelineState(queueManager);
            }
            catch (DbAccessLayerException dalException)
            {
                Trace.Out().Error(dalException, "Unable to prepare the result batch for persistence, retrying at next polling interval.");
                ReQueueBatch(e.Item, queueManager);
                return;
            }

            // After enqueueing, the persistence stage owns the batch and its files.
            _persistencePipeline.EnqueueResult(result);
        }

        /// <summary>
        /// Handles the event raised by the queue when an invalid file is encountered.
        /// </summary>
        /// <param name="sender">The queue manager that raised the event.</param>
        /// <param name="e">Generic event arguments indicating which file is invalid.</param>
        private void OnInvalidFileEncountered(object sender, Core.GenericEventArgs<ResultFile> e)
        {
            // The sender must be an accumulator registered in this dispatcher, or the dictionary
            // lookup throws.
            CleanupInvalidFile((IBatchAccumulator)sender, e.Item);
        }

        /// <summary>
        /// Hanles the timer's periodic expiration event, enumerating and parsing new files from each registered queue.
        /// </summary>
        /// <param name="args">The arguments passed to the callback-handler. Not currently used.</param>
        private void OnPollingTimerExpired(object args)
        {
            EnumerateQueues();
        }

        /// <summary>
        /// Parses a result file and adds it to an accumulator's batch.
        /// </summary>
        /// <param name="accumulator">The batch accumulator into which the result should be translated.</param>
        /// <param name="resultFile">The result file to parse.</param>
        /// <remarks>
        /// Unknown exceptions are _NOT_ captured so that we stop running if there is some truly unhandled case.
        /// </remarks>
        private void ParseAndAddToBatch(IBatchAccumulator accumulator, ResultFile resultFile)
        {
            // ArgumentException, FormatException, InvalidDataContractException and
            // OverflowException mark a bad file and move it aside; IOException and database errors
            // leave it for a retry; anything else propagates.
            try
            {
                accumulator.AddResultFile(resultFile);
            }
            // Fall-through for all deserialization exceptions that WE KNOW needs to
            // be cleaned up because the result file is bad...
            catch (ArgumentException expectedException)
            {
                Trace.Out().Error(expectedException, resultFile.Name);
                CleanupInvalidFile(accumulator, resultFile);
            }
            catch (FormatException expectedException)
            {
                Trace.Out().Error(expectedException, resultFile.Name);
                CleanupInvalidFile(accumulator, resultFile);
            }
            catch (InvalidDataContractException expectedException)
            {
                Trace.Out().Error(expectedException, resultFile.Name);
                CleanupInvalidFile(accumulator, resultFile);
            }
            catch (OverflowException expectedException)
            {
                Trace.Out().Error(expectedException, resultFile.Name);
                CleanupInvalidFile(accumulator, resultFile);
            }
            catch (IOException expectedException)
            {
                // We're just going to ignore this for now. We can't let a file break the 
                // whole import pipeline, so we need to ignore it and try next time.
                Trace.Out().Error(expectedException, resultFile.Name);

                // Cleanup in the initial state leaves the file in the folder and drops it from the
                // processing set, so the next poll picks it up again.
                resultFile.State = ResultState.InitialUnknown;
                _batchAccumulators[accumulator].Cleanup(new[] { resultFile });
                return;
            }
            catch (DbAccessLayerException expectedException)
            {
                // Assume the delivery queue can't connect to the database. We'll retry this file later.
                Trace.Out().Error(expectedException, resultFile.Name);
                resultFile.State = ResultState.InitialUnknown;
                _batchAccumulators[accumulator].Cleanup(new[] { resultFile });

                return;
            }
        }

        /// <summary>
        /// Asynchronously processes all the files in a queue, delegating parsing tasks to a 
        /// thread pool.
        /// </summary>
        /// <param name="queue">The queue manager that owns the files to enumerate.</param>
        /// <param name="batchAccumulator">The batch accumulator that holds the model for the virtual collection being processed.</param>
        private void ProcessNewQueueFiles(IQueueManager queue, IBatchAccumulator batchAccumulator)
        {
            // Unlocked check avoids waiting for the lock when disposal has already run; it is
            // repeated inside the lock because disposal may happen between.
            if (_taskScheduler == null)
            {
                return;
            }
            lock (_activeLock)
            {
                if (_taskScheduler == null)
                {
                    return;
                }
                // FindNewFiles returns each file name only once until it is cleaned up, so a file
                // is never parsed by two tasks at once.
                foreach (var resultFile in queue.FindNewFiles())
                {
                    // Have to capture a closure so that the delegate has the ResultFile properly 
                    // configured when we start the asynchronous task delegation...
                    var fresultFile = resultFile;
                    // Tasks run on the limited scheduler, capping parallel parsing; cancelling the
                    // token drops tasks not yet started.
                    Task.Factory.StartNew(
                        () => ParseAndAddToBatch(batchAccumulator, fresultFile),
                        _cts.Token, TaskCreationOptions.DenyChildAttach, _taskScheduler);
                }
            }
        }
    }
}
