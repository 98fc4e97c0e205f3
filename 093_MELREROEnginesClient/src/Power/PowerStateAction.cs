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
		PowerOff
	}
}
