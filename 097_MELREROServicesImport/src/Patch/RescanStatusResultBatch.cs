/*
 * Defines how rescan statuses are batched: it keeps the batch size limit passed to CreateBatch and
 * creates an empty RescanStatusBatch and a RescanStatusAdapter that fills it.
 */
using MELRERO.Data.Protect.Deployments.StatusUpdates;
using MELRERO.Services.Import.BatchImporter;
using RescanStatus = MELRERO.Engines.ResultEntities.Patch.RescanStatus;
using RescanStatusBatch = MELRERO.Data.Protect.Deployments.StatusUpdates.RescanStatusBatch;

namespace MELRERO.Services.Import.Patch
{
    internal sealed class RescanStatusResultBatch : StatusResultBatchBase<RescanStatusBatch, RescanStatus>
    {
        private readonly int _maxBatchSize;

        private RescanStatusResultBatch(int batchSize)
        {
            _maxBatchSize = batchSize;
        }

        public override int MaxBatchSize
        {
            get { return _maxBatchSize; }
        }

        public override IStatusResultAdapter<RescanStatus> CreateAdapter(RescanStatusBatch model)
        {
            return new RescanStatusAdapter(model);
        }

        public override RescanStatusBatch InitializePersistenceModel()
        {
            return new RescanStatusBatch();
        }

        /// <summary>
        /// The only way to build an instance, because the constructor is private; batchSize is
        /// stored without any range check.
        /// </summary>
        internal static RescanStatusResultBatch CreateBatch(int batchSize)
        {
            return new RescanStatusResultBatch(batchSize);
        }
    }
}
