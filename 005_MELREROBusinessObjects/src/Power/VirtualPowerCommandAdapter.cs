/*
 * Turns a non-empty list of virtual machines into one VirtualPowerCommand that carries one power
 * specification per machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Engines.Client.Power;

namespace MELRERO.BusinessObjects.Power {
	/// <summary>
	/// Creates a <see cref="VirtualPowerCommand"/> for a set of virtual machines.
	/// </summary>
	public static class VirtualPowerCommandAdapter {
		public static VirtualPowerCommand CreateVirtualPowerCommand(
			string name,
			IEnumerable<VirtualMachineItem> targetMachines,
			PowerStateAction action,
			Uri receiverLocation) {
			Argument.NotNullOrEmpty(name, nameof(name));
			Argument.NotNullOrEmpty(targetMachines, nameof(targetMachines));
			Argument.NotNull(receiverLocation, nameof(receiverLocation));
			// Server name, credential, port and certificate thumbprint come from the first machine
			// alone, so every target is reached through that machine's inventory server and host.
			var first = targetMachines.First();
			// Each specification pairs the item's generated MachineUid with its inventory path.
			var specs = targetMachines
				.Select(g => new VirtualPowerSpecification(g.MachineUid, g.VirtualMachine.InventoryPath));
			var command = new VirtualPowerCommand(
				name,
				receiverLocation,
				action,
				first.VirtualMachine.InventoryServerName,
				first.VirtualMachine.HostSystem.Credential,
				first.VirtualMachine.HostSystem.InventoryPort,
				first.VirtualMachine.GetCertificateThumbprint(),
				specs);
			return command;
		}
	}
}
