namespace MELRERO.Services.Import
{
	using System;
	using System.Xml;

	using MELRERO.Engines;
	using MELRERO.Engines.ResultEntities;

	/// <summary>
	/// Implementations may return null for input they cannot use; callers must check before using
	/// the result.
	/// </summary>
	public interface IResultXmlSerializer<TDataContract> where TDataContract : MachineResult
	{
		/// <summary>
		/// Converts the contents of an XmlReader into an object representing the agent's result.
		/// </summary>
		/// <returns>A Result instance containing the deserialized results and/or agent errors.</returns>
		Result<TDataContract> Deserialize( Guid id, XmlReader reader, BinaryHeader resultHeader );
	}
}
