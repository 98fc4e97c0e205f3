/*
 * Base for adapters that copy a batch of status records into a persistence model.
 * MapDataContractToModel walks the batch in order and hands each record to the subclass's
 * MapResult, which writes into the model given at construction.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Services.Import
{
	internal abstract class StatusResultAdapter<TDataContract, TPersistModel> : IStatusResultAdapter<TDataContract> where TPersistModel : IPersistableResultBatch
	{
		#region Fields

		protected readonly TPersistModel _persistModel;

		#endregion

		internal abstract void MapResult(TDataContract rescanStatus);

		#region Constructors

		internal StatusResultAdapter(TPersistModel model)
		{
			_persistModel = model;
		}

		#endregion

		#region IStatusResultAdapter<TDataContract> implementation

		public void MapDataContractToModel(StatusResultBatch<TDataContract> deserializedResultBatch)
		{
			Argument.NotNull(deserializedResultBatch, nameof(deserializedResultBatch));

			foreach (var rescanStatus in deserializedResultBatch.Results)
			{
				MapResult(rescanStatus);
			}
		}

		#endregion
	}
}
