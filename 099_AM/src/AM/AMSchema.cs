namespace AM
{
	/// <summary>
	/// This class is the schema class for the schema 'AM.AMSchema'
	/// </summary>
	[System.Serializable()]
	public class AMSchema
	{
		/// <summary>This static field holds a reference to the schema definition helper</summary>
		public static AMSchemaHelper Definition = new AMSchemaHelper();
	}
}
