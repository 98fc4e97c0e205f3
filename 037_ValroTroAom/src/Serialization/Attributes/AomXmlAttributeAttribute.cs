namespace ValroTro.Aom.Serialization.Attributes
{
	/// <summary>
	/// Description of AomXmlAttributeAttribute.
	/// </summary>
	public class AomXmlAttributeAttribute : System.Attribute
	{
		public AomXmlAttributeAttribute()
		{
		}
	}
}
