namespace MELRERO.Engines.Client.Patch
{
	/// <summary>
	/// The values jump from 0 to 4, so Missing, MissingExplicitlyInstalled and
	/// MissingExplicitlyAndEffectivelyInstalled are 4, 5 and 6.
	/// </summary>
	public enum HistoryType
	{
		None,
		Missing = 4,
		MissingExplicitlyInstalled,
		MissingExplicitlyAndEffectivelyInstalled,
		// The names the scan instructions use (written as their numbers).
		AscendingAndDecending = None,
		OnlyAscending = MissingExplicitlyInstalled,
	}
}
