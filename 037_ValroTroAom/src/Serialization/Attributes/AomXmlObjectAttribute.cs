namespace ValroTro.Aom.Serialization.Attributes
{
	/// <summary>
	/// Description of AomXmlObjectAttribute.
	/// </summary>
	public class AomXmlObjectAttribute : System.Attribute
	{
		public AomXmlObjectAttribute()
		{
		}
	}
}
