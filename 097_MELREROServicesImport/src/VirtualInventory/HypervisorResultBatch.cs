/*
 * Sets up batched import of hypervisor scan results. It fixes the maximum batch size, creates an
 * empty data-layer hypervisor batch and pairs it with a HypervisorResultDataAdapter. The
 * data-layer batch type has the same name as this class, so it is always written fully qualified.
 * CreateBatch is the only way to construct it.
 */
using MELRERO.Data.Protect.Virtual;
using MELRERO.Engines.ResultEntities.HypervisorPatch;
using MELRERO.Services.Import.BatchImporter;

namespace MELRERO.Services.Import.VirtualInventory
{
	internal sealed class HypervisorResultBatch : ResultBatchBase<MELRERO.Data.Protect.Virtual.HypervisorResultBatch, HypervisorScanResultDto>
	{
		private readonly int _maxBatchSize;

		private HypervisorResultBatch(int batchSize)
		{
			_maxBatchSize = batchSize;
		}

		public override int MaxBatchSize => _maxBatchSize;

		public override IResultAdapter<HypervisorScanResultDto> CreateAdapter(MELRERO.Data.Protect.Virtual.HypervisorResultBatch resultBatch) => new HypervisorResultDataAdapter(resultBatch);

		public override MELRERO.Data.Protect.Virtual.HypervisorResultBatch InitializePersistenceModel() => new MELRERO.Data.Protect.Virtual.HypervisorResultBatch();

		internal static HypervisorResultBatch CreateBatch(int batchSize)
		{
			return new HypervisorResultBatch(batchSize);
		}
	}
}
