/*
 * Running state of guest tools, with -1 for an unknown state.
 */
namespace MELRERO.Data.Protect.Machines.VirtualMachines
{
	public enum ToolsRunningStatus
	{
		Unknown = -1,
		GuestToolsNotRunning = 0,
		GuestToolsRunning = 1,
		GuestToolsExecutingScripts = 2
	}
}
