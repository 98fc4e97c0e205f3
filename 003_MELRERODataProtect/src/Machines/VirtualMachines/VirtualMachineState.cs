namespace MELRERO.Data.Protect.Machines.VirtualMachines
{
	/// <summary>
	/// This values specify the AssetID for the state of the virtual machine
	/// </summary>
	public enum VirtualMachineState
	{
		/// <summary>
		/// The numbers are asset ids, so they must stay fixed.
		/// </summary>
		PoweredOff = 0,
		PoweredOn = 1,
		Suspended = 2,
		Unknown,
	}
}
