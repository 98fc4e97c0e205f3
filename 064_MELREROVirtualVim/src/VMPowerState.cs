namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// The virtual machine power state.
	/// </summary>
	public enum VMPowerState
	{
		/// <summary>
		/// Unknown power state
		/// </summary>
		Unknown,

		/// <summary>
		/// Virtual machine is powered off
		/// </summary>
		PoweredOff,

		/// <summary>
		/// Virtual machine is powered on
		/// </summary>
		PoweredOn,

		/// <summary>
		/// Virtual machine is suspended
		/// </summary>
		Suspended,

		/// <summary>
		/// Virtual machine is shutdown
		/// </summary>
		Shutdown
	}
}
