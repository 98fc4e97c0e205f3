namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// Specifies the power state of a host system.
	/// </summary>
	public enum HostSystemPowerState
	{
		/// <summary>
		/// Host is powered on.
		/// </summary>
		PoweredOn,

		/// <summary>
		/// Host is powered off.
		/// </summary>
		PoweredOff,

		/// <summary>
		/// Host is in standby mode.  The host is in this mode if it has been fully quiesced.
		/// </summary>
		Standby,

		/// <summary>
		/// Host is unknown state.
		/// </summary>
		Unknown,

		/// <summary>
		/// The host is not connected to its server, so its power state cannot be read.
		/// </summary>
		Disconnected
	}
}
