/*
 * Sets up batched import of power status results. It fixes the maximum batch size, creates an
 * empty persistence batch and pairs each batch with a PowerStatusResultAdapter. Instances come
 * only from CreateBatch, since the constructor is private.
 */
using MELRERO.Data.Protect.PowerStatus;
using MELRERO.Engines.ResultEntities.Power;
using MELRERO.Services.Import.BatchImporter;

namespace MELRERO.Services.Import.PowerStatus
{
	internal sealed class PowerStatusResultBatch : ResultBatchBase<MachinePowerStatusResultBatch, PowerStatusResultDto>
	{
		private readonly int _maxBatchSize;

		private PowerStatusResultBatch(int batchSize)
		{
			_maxBatchSize = batchSize;
		}

		public override int MaxBatchSize => _maxBatchSize;

		public override IResultAdapter<PowerStatusResultDto> CreateAdapter(MachinePowerStatusResultBatch resultBatch) => new PowerStatusResultAdapter(resultBatch);

		public override MachinePowerStatusResultBatch InitializePersistenceModel() => new MachinePowerStatusResultBatch();

		internal static PowerStatusResultBatch CreateBatch(int batchSize)
		{
			return new PowerStatusResultBatch(batchSize);
		}
	}
}
