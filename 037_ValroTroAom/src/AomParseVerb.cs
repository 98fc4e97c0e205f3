/*
 * Two parse verbs with implicit values: Destroy is 0 and Merge is 1.
 */
namespace ValroTro.Aom
{
	public enum AomParseVerb { Destroy, Merge };
}
