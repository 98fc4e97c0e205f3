namespace MELRERO.Licensing.Protect
{
	/// <summary>
	/// The numeric values follow declaration order, so inserting a member shifts the later ones.
	/// </summary>
	public enum LicenseType
	{
		Unlicensed,
		Calvavex,
		Lea,
	}
}
