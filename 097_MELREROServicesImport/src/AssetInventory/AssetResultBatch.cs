/*
 * Creates AssetInventoryResultBatch persistence models and pairs each with an
 * AssetInventoryResultAdapter that fills it. The maximum batch size is fixed when the batch is
 * built. The constructor is private, so CreateBatch is the only way to get an instance.
 */
using MELRERO.Data.Protect.AssetInventory;
using MELRERO.Services.Import.BatchImporter;

namespace MELRERO.Services.Import.AssetInventory
{
    using Engines = MELRERO.Engines;

    internal sealed class AssetResultBatch : ResultBatchBase<AssetInventoryResultBatch, Engines.ResultEntities.Asset.AssetResultDto>
    {
        private readonly int _maxBatchSize;

        private AssetResultBatch(int batchSize)
        {
            _maxBatchSize = batchSize;
        }

        /// <summary>
        /// Returns the size passed to CreateBatch unchanged, with no range check.
        /// </summary>
        public override int MaxBatchSize => _maxBatchSize;

        public override AssetInventoryResultBatch InitializePersistenceModel()
        {
            return new AssetInventoryResultBatch();
        }

        public override IResultAdapter<Engines.ResultEntities.Asset.AssetResultDto> CreateAdapter(AssetInventoryResultBatch model)
        {
            return new AssetInventoryResultAdapter(model);
        }

        internal static AssetResultBatch CreateBatch(int batchSize)
        {
            return new AssetResultBatch(batchSize);
        }
    }
}
