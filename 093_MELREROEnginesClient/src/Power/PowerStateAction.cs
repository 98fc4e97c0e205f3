namespace MELRERO.Engines.Client.Power
{
	/// <summary>
	/// The values are implicit, 0 to 5, so inserting a member shifts every later numeric value.
	/// </summary>
	public enum PowerStateAction
	{
		None,
		Shutdown,
		Restart,
		WakeOnLan,
		SafeRebootDeployment,
		PowerOn,
		PowerOff,
		// The console's names for the same actions.
		ShutDown = Shutdown,
		WakeOLan = WakeOnLan,
		SafeReboot = SafeRebootDeployment,
		PowerOnVM = PowerOn,
		Start = PowerOn,
	}
}
