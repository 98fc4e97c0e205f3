using System;
using System.Collections.Generic;
using System.Threading;

using MELRERO.Core;
using MELRERO.Data.Protect.Results;
using MELRERO.Services.Import.Properties;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    ///     Signals when a batch is defined (using <see cref="BatchReady" />).  Assumes a consumer is processing multipled
    ///     batches
    ///     simultaneously, but only one per machine and the final result of all processing yields a single output for each
    ///     machine.
    /// </summary>
    internal sealed class StatusResultBatchAccumulator<TBatch, TModel, TResult> : IBatchAccumulator
        where TBatch : StatusResultBatchBase<TModel, TResult>
        where TModel : IPersistableResultBatch
    {
        /// <summary>
        /// The timer is created disarmed; it is only started when a batch is created in
        /// ResetBatchAndTimer.
        /// </summary>
        internal StatusResultBatchAccumulator(
            TimeSpan maxBatchAge,
            Func<TBatch> createBatch,
            IStatusResultSerializer<TResult> serializer)
        {
            _timer = new Timer(BatchAgeThresholdExpired);
            _maxBatchAge = maxBatchAge;
            _createBatch = createBatch;
            _serializer = serializer;
        }

        #region IBatchAccumulator Members

        /// <summary>
        ///     Occurs when a batch is read to process.
        /// </summary>
        public event EventHandler<GenericEventArgs<IBatchPipelineState>> BatchReady;

        /// <summary>
        ///     Raised if an invalid result file found.
        /// </summary>
        public event EventHandler<GenericEventArgs<ResultFile>> InvalidFileEncountered;

        /// <summary>
        ///     Releases timer.
        /// </summary>
        public void Dispose()
        {
            // The lock is the one the timer callback takes, so disposing cannot run in the middle
            // of releasing a batch. A callback already queued finds _batch null and does nothing.
            lock (_stateLock)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
                _batch = null;
            }
        }

        /// <summary>
        ///     Add a file to a batch, guarding against new batch creation until after the add.
        /// </summary>
        /// <param name="resultToProcess">File used to control file lifetimes (e.g. deletion).</param>
        public void AddResultFile(ResultFile resultToProcess)
        {
            // Deserialization happens outside the lock, so slow or failed reads do not block other
            // files or the age timer.
            StatusResultBatch<TResult> deserializedContents = _serializer.Deserialize(resultToProcess);

            // A null result means the file could not be read. It is reported and never added to a
            // batch, so it cannot be released as part of any batch.
            if (deserializedContents == null)
            {
                // there is no use in processing this at all.   Note that the file itself is left alone and the owning queue
                // manager will apply a discard fate based the mode it was started in.
                InvalidFileEncountered?.Invoke(this, GenericEventArgs.Create(resultToProcess));
                return;
            }

            AquireAndProcessBatch(resultToProcess, deserializedContents);
        }

        #endregion

        private void AquireAndProcessBatch(ResultFile resultToProcess,
            StatusResultBatch<TResult> deserializedContents)
        {
            lock (_stateLock)
            {
                // A null batch means the previous one was released or nothing has arrived yet;
                // creating it here also starts the age timer.
                if (_batch == null)
                {
                    ResetBatchAndTimer();
                }

                // RemainingAvailableResults counts files, not results, because SumResultsFiles
                // returns the file count. With MaxBatchSize 10 and 9 files held, a file carrying 2
                // results forces release of the current batch; a file with more results than
                // MaxBatchSize still goes alone into a fresh batch.
                if (deserializedContents.Results.Length > _batch.RemainingAvailableResults)
                {
                    // The timer is stopped before the release so its callback cannot release the
                    // same batch a second time; the reset that follows re-arms it for the new
                    // batch.
                    DisableTimer(); // if a batch is about to go off, don't let the timer overlap.
                    OnBatchReady();
                    ResetBatchAndTimer();
                }

                _batch.AddResultFile(resultToProcess, deserializedContents);

                // The batch is released as soon as it reaches capacity rather than waiting for the
                // timer, and it is left null so the next file opens a fresh batch.
                if (_batch.IsFull)
                {
                    DisableTimer();
                    OnBatchReady();
                    _batch = null;
                }
            }
        }

        /// <summary>
        /// Runs on a thread pool thread when the age limit passes. The null check covers a batch
        /// already released by size or by Dispose while this callback waited on the lock.
        /// </summary>
        private void BatchAgeThresholdExpired(object args)
        {
            lock (_stateLock)
            {
                if (_batch != null)
                {
                    OnBatchReady();
                    _batch = null;
                }
            }
        }

        private void DisableTimer()
        {
            _timer?.Change(Timeout.Infinite, Timeout.Infinite);
        }

        private void OnBatchReady()
        {
            // BatchReady handlers run while the lock is held, so a slow handler holds up incoming
            // files and the timer. An exception thrown by a handler leaves the current batch in
            // place.
            BatchReady?.Invoke(this, new GenericEventArgs<IBatchPipelineState>(_batch));
        }

        private void ResetBatchAndTimer()
        {
            _batch = _createBatch.Invoke();
            // One-shot timer: the due time is the batch age in milliseconds, for example 5000, and
            // the period is Infinite so it fires once per batch. After Dispose the timer is null
            // and no age limit applies.
            _timer?.Change((long)_maxBatchAge.TotalMilliseconds, Timeout.Infinite);
        }

        private readonly Func<TBatch> _createBatch;
        private readonly TimeSpan _maxBatchAge;
        private readonly object _stateLock = new object();
        private readonly IStatusResultSerializer<TResult> _serializer;
        private TBatch _batch;
        private Timer _timer;
    }

    /// <summary>
    ///     Base implementation for a utility to ensure dealing with status results are all consistent.
    /// </summary>
    /// <typeparam name="TModel">The persistence model type.</typeparam>
    /// <typeparam name="TResult">The result type.</typeparam>
    public abstract class StatusResultBatchBase<TModel, TResult> : IBatchPipelineState
        where TModel : IPersistableResultBatch
    {
        protected StatusResultBatchBase()
        {
            _resultFiles = new HashSet<ResultFile>();
            // PublicationOnly lets concurrent first reads each run InitializePersistenceModel, and
            // only one result is kept; that initializer must tolerate being called more than once.
            _persistenceModel = new Lazy<TModel>(InitializePersistenceModel, System.Threading.LazyThreadSafetyMode.PublicationOnly);
        }

        public abstract int MaxBatchSize { get; }

        // IBatchPipelineState members
        public IEnumerable<ResultFile> Files
        {
            get { return _resultFiles; }
        }

        public PendingResultBatch PrepareBatchPipelineState(
            MELRERO.Services.Import.BatchImporter.IQueueManager owningQueue)
        {
            return new PendingResultBatch(_persistenceModel.Value, _resultFiles, owningQueue);
        }

        public int RemainingAvailableResults
        {
            // Counts files, not individual results; MaxBatchSize 10 with 3 files held leaves 7
            // whatever those files contain.
            get { return MaxBatchSize - SumResultsFiles(); }
        }

        internal bool IsFull
        {
            // Uses greater-or-equal so a batch reads as full at exactly MaxBatchSize files.
            get { return SumResultsFiles() >= MaxBatchSize; }
        }

        protected TModel PersistenceModel
        {
            get { return _persistenceModel.Value; }
        }

        internal void AddResultFile(ResultFile result, StatusResultBatch<TResult> deserializedDataContract)
        {
            // Guards against being called on a batch the accumulator should already have released;
            // the accumulator never adds past capacity because it releases the batch once IsFull
            // is true.
            if (IsFull)
            {
                throw new InvalidOperationException(Resources.BatchFull);
            }

            // A new adapter is created for each file, and they all write into the one shared
            // persistence model for this batch.
            var adapter = CreateAdapter(_persistenceModel.Value);
            adapter.MapDataContractToModel(deserializedDataContract);
            // The file is recorded only after mapping succeeds, so a mapping exception leaves it
            // out of Files. Because this is a HashSet, adding the same ResultFile twice does not
            // raise the count.
            _resultFiles.Add(result);
        }

        public abstract IStatusResultAdapter<TResult> CreateAdapter(TModel model);

        public abstract TModel InitializePersistenceModel();

        private int SumResultsFiles()
        {
            return _resultFiles.Count;
        }

        private readonly Lazy<TModel> _persistenceModel;
        private readonly HashSet<ResultFile> _resultFiles;
    }
}
