namespace MELRERO.Services.Import
{
	using MELRERO.Engines.ResultEntities;
	using MELRERO.Services.Import.BatchImporter;

	/// <summary>
	/// One file yields a whole batch of results rather than a single result.
	/// </summary>
	public interface IResultEntitySerializer<TDataContract> where TDataContract : ResolutionEntityDto
	{
		/// <summary>
		/// Converts the bytes of a result file into an object representing the agent's result.
		/// </summary>
		/// <param name="file">The result file to be deserialized.</param>
		ResultBatch<TDataContract> Deserialize( ResultFile file );
	}
}
