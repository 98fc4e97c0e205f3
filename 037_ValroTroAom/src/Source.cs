/*
 * Origin kinds Parser, Validator and Construction, with None as zero.
 */
namespace ValroTro.Aom
{
	public enum Source
	{
		None = 0,
		Parser,
		Validator,
		Construction,
	}
}
