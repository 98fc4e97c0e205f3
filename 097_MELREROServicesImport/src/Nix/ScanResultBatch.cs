/*
 * Gives the patch-scan import a fresh ResultBatch persistence model and a ScanResultDataAdapter
 * bound to it. It reports the maximum batch size given to CreateBatch, which is the only way to
 * build an instance because the constructor is private.
 */
using MELRERO.Data.Protect.Nix;
using MELRERO.Services.Import.BatchImporter;

namespace MELRERO.Services.Import.Nix
{
    internal sealed class ScanResultBatch : ResultBatchBase<ResultBatch, PatchResultDto>
    {
        private readonly int _maxBatchSize;

        private ScanResultBatch(int batchSize)
        {
            _maxBatchSize = batchSize;
        }

        public override IResultAdapter<PatchResultDto> CreateAdapter(ResultBatch model)
        {
            return new ScanResultDataAdapter(model);
        }

        public override ResultBatch InitializePersistenceModel()
        {
            return new ResultBatch();
        }

        public override int MaxBatchSize => _maxBatchSize;

        internal static ScanResultBatch CreateBatch(int batchSize)
        {
            return new ScanResultBatch(batchSize);
        }
    }
}
