using System.Collections.Generic;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    ///     An immutable aggregate of the state of a given result batch. This
    ///     is used to control the "front" of the pipeline (i.e. the parsing and batching
    ///     concerns) to the "back" of the pipeline (i.e., the data persistence stage of the pipeline).
    /// </summary>
    /// <remarks>
    ///     This state aggregate is intended to be explicitly passed to a results saving
    ///     function, which will handle the model-to-entity mapping and in-database persistence
    ///     of the data.
    ///     By including an immutable type this way, we aim to allow the back of the pipeline to
    ///     enforce a persistence model, while the front of the pipeline can accumlate files as needed.
    ///     It also allows us to untie a transitioning model although this particular implementation
    ///     noe does so dynamically.
    /// </remarks>
    public sealed class PendingResultBatch
    {
        private readonly IPersistableResultBatch _batch;
        private readonly IQueueManager _owningQueue;
        private readonly IEnumerable<ResultFile> _resultFiles;

        internal PendingResultBatch(IPersistableResultBatch batch, IEnumerable<ResultFile> resultFiles, IQueueManager owningQueue)
        {
            _batch = batch;
            _owningQueue = owningQueue;
            // The file sequence is not copied; it is the same key collection the batch holds.
            _resultFiles = resultFiles;
        }
        /// <summary>
        ///     Gets the persistable batch for this state.
        /// </summary>
        public IPersistableResultBatch Batch => _batch;

        /// <summary>
        ///     Gets the resultfiles associated with this batch.
        /// </summary>
        public IEnumerable<ResultFile> Files => _resultFiles;

        /// <summary>
        /// Cleans up the queued files associated with the backing batch.
        /// </summary>
        /// <remarks>
        ///     This will check the results files to see what should happen with each file.
        /// </remarks>
        internal void OnCompletion() => _owningQueue.Cleanup(_resultFiles);
    }
}
