using System;

using MELRERO.Core;
using MELRERO.Virtual.Vim;

namespace MELRERO.BusinessObjects.Power {
	/// <summary>
	/// Describes a virtual machine that a power command should act upon.
	/// </summary>
	public sealed class VirtualMachineItem {
		private readonly Guid _machineUid;
		private readonly VirtualMachine _virtualMachine;

		public VirtualMachineItem(VirtualMachine virtualMachine) {
			Argument.NotNull(virtualMachine, nameof(virtualMachine));
			// The id is created here and not taken from the virtual machine, so two items for the
			// same machine have different ids.
			_machineUid = Guid.NewGuid();
			_virtualMachine = virtualMachine;
		}

		public Guid MachineUid {
			get { return _machineUid; }
		}

		public VirtualMachine VirtualMachine {
			get { return _virtualMachine; }
		}
	}
}
