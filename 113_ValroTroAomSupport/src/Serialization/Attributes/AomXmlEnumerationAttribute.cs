namespace ValroTro.Aom.Serialization.Attributes
{
	/// <summary>
	/// Marks an enum as an Aom schema enumeration; FullyQualifiedName is its schema name, e.g.
	/// "AM.VersionMatchingCriteria", and may be left unset.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Enum)]
	public class AomXmlEnumerationAttribute : System.Attribute
	{
		public string FullyQualifiedName;

		public AomXmlEnumerationAttribute()
		{
		}
	}
}
