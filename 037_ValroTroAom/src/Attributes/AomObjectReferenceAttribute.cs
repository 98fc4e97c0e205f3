/*
 * An attribute holding three strings (ReferenceResolver, ReferenceType and AttributeName), each
 * null unless set where it is applied.
 */
namespace ValroTro.Aom.Attributes
{
	public class AomObjectReferenceAttribute : System.Attribute
	{
		public string ReferenceResolver = null;
		public string ReferenceType = null;
		public string AttributeName = null;
	}
}
