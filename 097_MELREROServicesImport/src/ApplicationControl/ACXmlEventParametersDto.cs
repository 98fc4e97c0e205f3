namespace MELRERO.Services.Import.ApplicationControl
{
	using System.Xml.Serialization;

#pragma warning disable IDE1006 // Hide the writing style of the generated code.
	/// <summary>
	/// Data transfer object where AppControl named value / value pair data will be loaded into.
	/// This is purposefully dumb and straight mapping to the data coming in from the agent which is 
	/// name=value.
	/// </summary>
	public sealed class ACXmlEventParametersDto
	{
		/// <summary>
		/// Name and Value are kept exactly as sent; matching in ParseNamedValueParams is ordinal
		/// and case-sensitive.
		/// </summary>
		[XmlElement( "Name" )]
		private string _name;

		[XmlElement( "Value" )]
		private string _value;

#pragma warning restore IDE1006 // Hide the writing style of the generated code.

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// Gets the param value.
		/// </summary>
		public string Value { get { return _value; } set { _value = value; } }
	}
}
