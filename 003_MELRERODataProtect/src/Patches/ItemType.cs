namespace MELRERO.Data.Protect.Patches
{
	public enum ItemType
	{
		/// <summary>
		/// Null is -2 and Invalid is -1; real item kinds start at 0 with Warning.
		/// </summary>
		Null			= -2,
		Invalid			= -1,
		Warning			= 0,
		Note			= 1, //operation was partly successful but had something to notify the template user of
		Informational	= 2,
		FoundPatch		= 3,
		MissingPatch	= 4,
		InstalledPatch	= 5,
		MissingServicePack = 6
	}
}
