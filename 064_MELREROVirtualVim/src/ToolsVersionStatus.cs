namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// Specifies the version status for VMWare Tools.
	/// </summary>
	public enum ToolsVersionStatus
	{
		/// <summary>
		/// Blacklisted version of tools.
		/// </summary>
		Blacklisted,

		/// <summary>
		/// VMWare Tools are up to date.
		/// </summary>
		Current,

		/// <summary>
		/// VMWare Tools are current, but they need to be upgraded to be fully functional.
		/// </summary>
		NeedUpgrade,

		/// <summary>
		/// VMWare Tools are not installed.
		/// </summary>
		NotInstalled,

		/// <summary>
		/// VMWare Tools are newer than a version liked to the current version of VMWare ESX, but VMWare Tools are supported.
		/// </summary>
		SupportedNew,

		/// <summary>
		/// VMWare Tools are older than a version linked to the current version of VMWare ESX, but VMWare Tools are supported.
		/// </summary>
		SupportedOld,

		/// <summary>
		/// VMWare Tools are newer than a version linked to the current version of VMWare ESX, but VMWare Tools are not supported.
		/// </summary>
		TooNew,

		/// <summary>
		/// VMWare Tools are older than a version linked to the current version of VMWare ESX, but VMWare Tools are not supported.
		/// </summary>
		TooOld,

		/// <summary>
		/// VMWare Tools are unmanaged with an open version, possibly known to the VI Client..
		/// </summary>
		Unmanaged,

		/// <summary>
		/// VMWare Tools status is unknown.
		/// </summary>
		Unknown
	}
}
