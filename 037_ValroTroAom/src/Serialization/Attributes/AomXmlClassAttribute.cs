/*
 * Attribute holding a dotted class name, of which Name returns the last segment.
 */
namespace ValroTro.Aom.Serialization.Attributes
{
	/// <summary>
	/// Description of AomXmlClassAttribute.
	/// </summary>
	public class AomXmlClassAttribute : System.Attribute
	{
		public string FullyQualifiedName;
		
		public AomXmlClassAttribute()
		{
		}
		
		public string Name 
		{
		 	get 
		 	{
		 		string []parts = FullyQualifiedName.Split('.');
		 		// For example "A.B.Item" gives "Item".
		 		return parts[parts.Length - 1];
		 	}
		}
	}
}
