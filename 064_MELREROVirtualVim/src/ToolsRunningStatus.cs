namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// Specifies the Running Status for VMWare Tools.
	/// </summary>
	public enum ToolsRunningStatus
	{
		/// <summary>
		/// Running status is unknown.
		/// </summary>
		Unknown = -1,

		/// <summary>
		/// VMWare tools are not running.
		/// </summary>
		GuestToolsNotRunning = 0,

		/// <summary>
		/// VMWare tools are running.
		/// </summary>
		GuestToolsRunning,

		/// <summary>
		/// VMWare tools are executing scripts.
		/// </summary>
		GuestToolsExecutingScripts
	}
}
