namespace MELRERO.Services.Import
{
	using MELRERO.Engines.ResultEntities;
	using MELRERO.Services.Import.BatchImporter;

	/// <summary>
	/// Adapters turn deserialized batches into persistence models; GetResultImportExportIds depends
	/// on MapDataContractToModel having run first.
	/// </summary>
	public interface IResultAdapter<TResult> where TResult : ResolutionEntityDto
	{
		/// <summary>
		/// Returns newly generated id of the <see cref="_model" />.
		/// </summary>
		/// <remarks>
		/// MapResult must be called prior to calling this method.
		/// </remarks>
		ResultImportExportFilter GetResultImportExportIds( ResultBatch<TResult> deserializedResultBatch );

		/// <summary>
		/// Maps the class property values of <paramref name="deserializedResult" /> to the class properties of
		/// <see cref="_model" />.
		/// </summary>
		void MapDataContractToModel( ResultBatch<TResult> deserializedResultBatch );
	}
}
