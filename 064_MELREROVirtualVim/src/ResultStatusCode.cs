namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// Result status code of a host operation.
	/// </summary>
	public enum ResultStatusCode
	{
		/// <summary>
		/// Unknown result.
		/// </summary>
		Unknown = -1,

		/// <summary>
		/// Operation completed successfully.
		/// </summary>
		Success,

		/// <summary>
		/// The operation failed because there were active tasks running on one or more virtual machines on the host.
		/// </summary>
		ActiveTasks,

		/// <summary>
		/// The operation failed because there were powered on virtual machines hosted on the host.
		/// </summary>
		PoweredOnMachines,

		/// <summary>
		/// The operation failed because there were powered down virtual machines hosted on the host.
		/// </summary>
		PowerDownMachines,

		/// <summary>
		/// The operation failed during entering maintenance mode.  There was a problem putting host in maintenance mode.
		/// </summary>
		EnterMaintenanceModeFailure,

		/// <summary>
		/// The operation failed because the host reboot timeout was exceeded during entering maintenance mode.
		/// </summary>
		RebootTimeoutExceeded,

		/// <summary>
		/// The operation succeeded but entering maintenance mode early timeout exceeded.
		/// </summary>
		EnterMaintenanceModeEarlyTimeout,

		LockdownEnabled,

		GeneralError,

		Failed
	}
}
