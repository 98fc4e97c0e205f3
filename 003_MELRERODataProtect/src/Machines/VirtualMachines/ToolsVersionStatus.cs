/*
 * Version status values for guest tools, numbered from 0 in order.
 */
namespace MELRERO.Data.Protect.Machines.VirtualMachines
{
	public enum ToolsVersionStatus
	{
		Blacklisted, Current, NeedUpgrade, NotInstalled, SupportedNew, SupportedOld, TooNew, TooOld, Unmanaged, Unknown,
		ThirdPartyIndependent,
		/// <summary>
		/// BlackListed and UnManaged are separate members from Blacklisted and Unmanaged, with
		/// their own values.
		/// </summary>
		BlackListed, Different, NotRunning, Outdated, ToolsFailed, UnManaged,
	}
}
