/*
 * An attribute carrying a Name and an Alias string, each null unless set where the attribute is
 * applied.
 */
namespace ValroTro.Aom.Attributes
{
	public class AomMethodAttribute : System.Attribute
	{
		public string Name = null;
		public string Alias = null;
	}
}
