namespace MELRERO.Services.Import
{
	/// <summary>
	/// Status batches are mapped without the id lookup step used for regular results.
	/// </summary>
	public interface IStatusResultAdapter<TResult>
	{
		/// <summary>
		/// Maps the class property values of <paramref name="deserializedResult" /> to the class properties of
		/// <see cref="_model" />.
		/// </summary>
		void MapDataContractToModel( StatusResultBatch<TResult> deserializedResultBatch );
	}
}
