namespace ValroTro.Aom.Serialization.Attributes
{
	/// <summary>
	/// Description of AomXmlEnumAttribute.
	/// </summary>
	public class AomXmlEnumAttribute : System.Attribute
	{
		/// <summary>
		/// Only the older writer reads this value; any value other than "String" writes the enum as
		/// a number.
		/// </summary>
		public string Type;		// "String" or "Index"
		
		public AomXmlEnumAttribute()
		{
		}
	}
}
