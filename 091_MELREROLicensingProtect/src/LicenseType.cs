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
		// The About box's name for the product's own (activation key) licence.
		Vondel = Calvavex,
	}
}
