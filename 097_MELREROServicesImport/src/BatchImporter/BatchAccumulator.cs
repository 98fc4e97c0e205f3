using System;
using System.Threading;

using MELRERO.Core;
using MELRERO.Data.Protect.Results;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Import.Properties;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    ///     Signals when a batch is defined (using <see cref="BatchReady" />).  Assumes a consumer is processing multipled
    ///     batches
    ///     simultaneously, but only one per machine and the final result of all processing yields a single output for each
    ///     machine.
    /// </summary>
    internal sealed class BatchAccumulator<TBatch, TModel, TMachineResult> : IBatchAccumulator
        where TBatch : ResultBatchBase<TModel, TMachineResult>
        where TModel : IPersistableResultBatch
        where TMachineResult : ResolutionEntityDto
    {
        internal BatchAccumulator(TimeSpan maxBatchAge, Func<TBatch> createBatch, IResultEntitySerializer<TMachineResult> serializer)
        {
            // The timer is created disarmed and is only started once a batch exists, so no age
            // release happens before the first file arrives.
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
            // Deserialized outside the lock; only the work on the batch below is serialized with
            // the age timer.
            ResultBatch<TMachineResult> deserializedContents = _serializer.Deserialize(resultToProcess);

            // An unreadable file is reported through InvalidFileEncountered and left where it is,
            // never put into a batch.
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
            ResultBatch<TMachineResult> deserializedContents)
        {
            lock (_stateLock)
            {
                if (_batch == null)
                {
                    ResetBatchAndTimer();
                }

                // Compares the result count inside the file with the batch's remaining file slots,
                // so a file that would overflow the batch forces the current batch out first; an
                // empty batch is kept for the file.
                if (deserializedContents.Results.Length > _batch.RemainingAvailableResults
                    && _batch.RemainingAvailableResults < _batch.MaxBatchSize)
                {
                    DisableTimer(); // if a batch is about to go off, don't let the timer overlap.
                    OnBatchReady();
                    ResetBatchAndTimer();
                }

                _batch.AddResultFile(resultToProcess, deserializedContents);

                // Releasing as soon as the batch is full keeps batches at or below MaxBatchSize;
                // setting the batch to null lets the next file start a new batch and re-arm the
                // timer.
                if (_batch.IsFull)
                {
                    DisableTimer();
                    OnBatchReady();
                    _batch = null;
                }
            }
        }

        /// <summary>
        /// Timer callback. It may run after a size release has already cleared the batch, and the
        /// null check turns that case into a no-op.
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

        private void ResetBatchAndTimer()
        {
            _batch = _createBatch.Invoke();
            // Arms a one-shot timer for this batch's lifetime; a 5 second age gives a due time of
            // 5000 ms with no repeat.
            _timer?.Change((long)_maxBatchAge.TotalMilliseconds, Timeout.Infinite);
        }

        private void OnBatchReady()
        {
            // Handlers are invoked under the state lock with the current batch, before the caller
            // clears or replaces it.
            BatchReady?.Invoke(this, new GenericEventArgs<IBatchPipelineState>(_batch));
        }

        private readonly Func<TBatch> _createBatch;
        private readonly TimeSpan _maxBatchAge;
        private readonly object _stateLock = new object();
        private readonly IResultEntitySerializer<TMachineResult> _serializer;
        private TBatch _batch;
        private Timer _timer;
    }
}
