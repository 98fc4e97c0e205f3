/*
 * An attribute holding four strings (MethodName, Name, AomType and DotNetType), each null until
 * set where the attribute is applied.
 */
namespace ValroTro.Aom.Attributes
{
	public class AomMethodParameterAttribute : System.Attribute
	{
		public string MethodName = null;
		public string Name = null;
		public string AomType = null;
		public string DotNetType = null;
	}
}
