/*
 * Where XML to parse comes from: a file or a string, with None as zero.
 */
namespace ValroTro.Aom.Events
{
	public enum ParseXmlSourceType
	{
		None = 0,
		File,
		String,
	}
}
