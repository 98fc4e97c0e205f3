using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines.ResultEntities;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Services.Import.Properties;

namespace MELRERO.Services.Import.BatchImporter
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

    /// <summary>
    ///     Encapsulates an accumulated result batch.
    /// </summary>
    /// <typeparam name="TModel"> The model that represents the accumulated data.</typeparam>
    /// <typeparam name="TMachineResult"> The resolution entity machine result type.</typeparam>
    public abstract class ResultBatchBase<TModel, TMachineResult> : IBatchPipelineState
        where TModel : IPersistableResultBatch
        where TMachineResult : ResolutionEntityDto
    {
        // We use a lazy instance of the persistence model because the device database that we've
        // connected to may not have been set up to store the persistence model type.
        private readonly Lazy<TModel> _persistenceModel;

        // The ultimate key: the importexport object maintains a reference to all the ids being processed from a given file
        // and importexport is the "container type root" so it's basically one table to rule them all
        private readonly Dictionary<ResultFile, ResultImportExportFilter> _resultFileIds;

        /// <summary>
        ///     The maximum batch size that this results batch allows.
        /// </summary>
        /// <remarks>
        ///     Once exceeded, the accumulation of additional result files for entry into this batch
        ///     isn't allowed.
        /// </remarks>
        public abstract int MaxBatchSize { get; }

        /// <summary>
        ///     Creates the correspoinding adapter for performing the mapping and persistence operation.
        /// </summary>
        /// <param name="model"> The model to pass-in to the adapter.</param>
        /// <returns> An instance of <see cref="IResultAdapter{TMachineResult}"/>.</returns>
        public abstract IResultAdapter<TMachineResult> CreateAdapter(TModel model);

        /// <summary>
        ///     Tries to extract the persistence model to use for the batch, and if it cannot be extracted,
        ///     it will reset the underlying device database.
        /// </summary>
        /// <remarks> 
        /// This may not preserve the original model, because the device database that has been connected to
        /// may not be configured to use the original persistence model type.
        /// </remarks>
        public abstract TModel InitializePersistenceModel();

        /// <summary>
        ///     Constructor.
        /// </summary>
        protected ResultBatchBase()
        {
            // Keys are files, values the result ids each contributed; a file can be added only
            // once, or Add throws.
            _resultFileIds = new Dictionary<ResultFile, ResultImportExportFilter>();
            // we don't need this thing to block, since we won't be concurrently operating on the
            // same batch twice. So use the faster thread safety mode instead.
            _persistenceModel = new Lazy<TModel>(InitializePersistenceModel, LazyThreadSafetyMode.PublicationOnly);
        }

        /// <summary>
        ///     Indicates whether the backing batch is full.
        /// </summary>
        internal bool IsFull => SumResultsIds() >= MaxBatchSize;

        /// <summary>
        ///     Gets the model, initializing it if it has not been initialized yet.
        /// </summary>
        protected TModel PersistenceModel => _persistenceModel.Value;

        /// <summary>
        ///     Determines how many more operations can be batched.
        /// </summary>
        public int RemainingAvailableResults => MaxBatchSize - SumResultsIds();

        /// <summary>
        ///     Gets an enumeration of the files in this batch.
        /// </summary>
        public IEnumerable<ResultFile> Files => _resultFileIds.Keys;

        /// <summary>
        /// Creates a pending batch state which can be re-queued should a problem arise during persistence.
        /// </summary>
        /// <param name="owningQueue">The queue manager that owns the files for the batch.</param>
        /// <returns>An immutable pending result batch.</returns>
        /// <remarks>
        /// This method is intended to be called after all of the results from the queue have been accumulated into the batch.
        /// The filtering of duplicate results happens here.
        /// </remarks>
        public PendingResultBatch PrepareBatchPipelineState(IQueueManager owningQueue)
        {
            FilterResults();
            // The files passed on include those flagged as duplicates, so cleanup after saving
            // moves those aside.
            return new PendingResultBatch(_persistenceModel.Value, _resultFileIds.Keys, owningQueue);
        }

        /// <summary>
        /// Selects any additional results that should be removed from the batch given a
        /// resource's intersection with the result import export database and the resources
        /// queued for persistence.
        /// </summary>
        /// <param name="resultImportExportFilters">The result file and import export intersection entries.</param>
        /// <returns>An enumeration of document ids to remove.</returns>
        protected virtual IEnumerable<Guid> SelectAdditionalResultIdsToRemove(IDictionary<ResultFile, ResultImportExportFilter> resultImportExportFilters)
            => Array.Empty<Guid>();

        /// <summary>
        ///     Adds a result file to the approprite adapter to get the model populated with new results.
        /// </summary>
        /// <param name="result">The file that contains the results to be accumulated.</param>
        /// <param name="deserializedDataContract"> The deserialized data contract form of the result batch.</param>
        /// <exception cref="System.InvalidOperationException"> The current batch is full.</exception>
        internal void AddResultFile(ResultFile result, ResultBatch<TMachineResult> deserializedDataContract)
        {
            // The fullness check is before adding, so a batch may exceed the maximum by the size
            // of its last file.
            if (IsFull)
            {
                throw new InvalidOperationException(Resources.BatchFull);
            }
            var adapter = CreateAdapter(_persistenceModel.Value);
            adapter.MapDataContractToModel(deserializedDataContract);
            // Only the first result supplies the operation id and name used in log messages about
            // this file.
            var machineResult = deserializedDataContract.Results.FirstOrDefault();
            result.OperationId = machineResult?.Id;
            result.OperationFriendlyName = machineResult?.FriendlyName;
            _resultFileIds.Add(result, adapter.GetResultImportExportIds(deserializedDataContract));
        }

        /// <summary>
        /// Filters out any duplicates in the persistence model.
        /// </summary>
        private void FilterResults()
        {
            // Ids already in the audit store plus any chosen by a subclass; the set gives fast
            // lookup per id below.
            var idsToRemove = new HashSet<Guid>(
                PreFilterDuplicates(SelectPendingResultIds())
                .Union(SelectAdditionalResultIdsToRemove(_resultFileIds)));
            // Duplicates are removed from the model for the whole batch, so other results from a
            // flagged file are still saved.
            _persistenceModel.Value.RemoveResults(idsToRemove);
            foreach (var resultFileToIn in _resultFileIds)
            {
                foreach (var id in resultFileToIn.Value.ResultIdsInBatch)
                {
                    if (idsToRemove.Contains(id))
                    {
                        Trace.Out().Warning(
                            "Duplicate result id '{0}' encountered in result file '{1}'. " +
                            "The result file will be filtered re-processed.", id, resultFileToIn.Key.FullPath);
                        // flag the results file so that the queue sets it aside as a duplicate.
                        resultFileToIn.Key.State = ResultState.DuplicateResult;
                        // One matching id is enough to flag the file; later ids are not checked.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Selects all the result ids in the pending batch that already exist in the result import export 
        /// audit database. This effectively allows the dispatcher to "grab" duplicates and remove them 
        /// for us without running into deadlocks.
        /// </summary>
        /// <param name="pendingDocumentIds">The list of document ids from the results to be saved.</param>
        /// <returns>The list of duplicate result ids found in this batch.</returns>
        private static IList<Guid> PreFilterDuplicates(IEnumerable<Guid> pendingDocumentIds)
        {
            // A fresh connection per call; it is closed when the lookup has materialised its
            // array.
            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            {
                connection.Open();
                return RepositoryFactory.Current.CreateInstance<IResultImportExportRepository, Connection>(connection)
                                .Find(pendingDocumentIds)
                                .Select(audit => audit.DocumentId)
                                .ToArray();
            }
        }

        /// <summary>
        /// Selects all the result ids in the pending batch.
        /// </summary>
        private IEnumerable<Guid> SelectPendingResultIds()
            => _resultFileIds.Values.SelectMany(ids => ids.ResultIdsInBatch);

        /// <summary>
        /// Sums all the result ids across the entire pending batch.
        /// </summary>
        private int SumResultsIds() => _resultFileIds.Values.Sum(ids => ids.ResultIdsInBatch?.Count ?? 0);
    }
}
