/*
 * Defines application control batches: each one hands out ACResultAdapter instances bound to a new
 * ACEventResultBatch model and reports a fixed maximum size. The size can only be set through
 * CreateBatch, because the constructor is private.
 */
namespace MELRERO.Services.Import.ApplicationControl
{
	using MELRERO.Data.Protect.ApplicationControl;
	using MELRERO.Services.Import.BatchImporter;

	internal sealed class ACResultBatch : ResultBatchBase<ACEventResultBatch, ACEventsDto>
	{
		private readonly int _maxBatchSize;

		private ACResultBatch( int batchSize )
 		{
			_maxBatchSize = batchSize;
		}

		public override IResultAdapter<ACEventsDto> CreateAdapter( ACEventResultBatch model )
		{
			return new ACResultAdapter( model );
		}

		public override ACEventResultBatch InitializePersistenceModel()
		{
			return new ACEventResultBatch();
		}

		/// <summary>
		/// The value is fixed at creation, and nothing here checks that it is positive.
		/// </summary>
		public override int MaxBatchSize { get { return _maxBatchSize; } }

		internal static ACResultBatch CreateBatch( int batchSize )
		{
			return new ACResultBatch( batchSize );
		}
	}
}
