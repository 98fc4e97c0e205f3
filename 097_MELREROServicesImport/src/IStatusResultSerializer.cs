namespace MELRERO.Services.Import
{
	using System.Xml.Serialization;

	using MELRERO.Services.Import.BatchImporter;

	/// <summary>
	/// Status counterpart of the result entity serializer.
	/// </summary>
	interface IStatusResultSerializer<TDataContract>
	{
		/// <summary>
		/// Converts the bytes of a result file into an object representing the agent's result.
		/// </summary>
		/// <param name="file">The result file to be deserialized.</param>
		StatusResultBatch<TDataContract> Deserialize( ResultFile file );
	}
}
