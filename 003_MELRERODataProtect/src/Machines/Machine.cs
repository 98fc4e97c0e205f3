/*
 * Maps the nullable integer machine-type code read from the database onto MachineType. Codes 0 to
 * 3 select a specific type; null or any other value gives Unknown.
 */
using MELRERO.Core;
using MELRERO.Engines;
using MELRERO.Engines.Policy;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Data.Protect.Machines
{
	internal static class Machine
	{
		#region Internal Methods

		internal static MachineType MapMachineType(int? machineTypeValue)
		{
			if(!machineTypeValue.HasValue)
				return MachineType.Unknown;

			// For example, 2 gives OfflineHostedImage and 7 gives Unknown.
			switch(machineTypeValue.Value)
			{
				case 0: return MachineType.OnlineSystem;
				case 1: return MachineType.OfflineImage;
				case 2: return MachineType.OfflineHostedImage;
				case 3: return MachineType.OfflineHostedTemplate;
				default: return MachineType.Unknown;
			}
		}

		#endregion
	}
}
