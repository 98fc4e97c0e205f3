namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// Specifies an option to be taken when powering off a virtual machine.
	/// </summary>
	public enum VmPowerOption
	{
		/// <summary>
		/// Take no action, just perform a power off.
		/// </summary>
		NoAction,

		/// <summary>
		/// Suspend the virtual machine.
		/// </summary>
		Suspend,

		/// <summary>
		/// Shutdown the virtual machine.
		/// </summary>
		Shutdown,

		MigrateToAnotherHost
	}
}
