using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Virtual.Vim;

using VMware.Vim;

namespace MELRERO.BusinessObjects
{
	/// <summary>
	/// Provides methods for extending the <see cref="VirtualMachine" /> class.
	/// </summary>
	public static class VirtualMachineExtensions
	{
		/// <summary>
		/// Maps a <see cref="VirtualMachinePowerState" /> to a <see cref="VirtualMachineState" />.
		/// </summary>
		/// <param name="powerState">
		/// The <see cref="VirtualMachinePowerState" /> to map.
		/// </param>
		/// <returns>
		/// The <see cref="VirtualMachineState" /> corresponding to the specified <paramref name="powerState" />.
		/// </returns>
		public static VirtualMachineState MapPowerState(int powerState)
		{
			// The integer is cast without any range check, so values outside the enumeration fall
			// through to the default branch.
			switch ((VirtualMachinePowerState)powerState)
			{
				case VirtualMachinePowerState.poweredOff:
					return VirtualMachineState.PoweredOff;

				case VirtualMachinePowerState.poweredOn:
					return VirtualMachineState.PoweredOn;

				case VirtualMachinePowerState.suspended:
					return VirtualMachineState.Suspended;

				// An unknown state is logged and reported as powered off, so callers always get a
				// usable value.
				default:
					Trace.Out().Warning("Invalid power state '{0}'.", powerState);
					return VirtualMachineState.PoweredOff;
			}
		}
	}
}
