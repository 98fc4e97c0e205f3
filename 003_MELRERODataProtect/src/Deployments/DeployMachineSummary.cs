/*
 * Read-only view of one machine's row in a deployment summary. Almost every property reads
 * straight from the accessor, and the IP address is built once at construction.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments {
	public sealed class DeployMachineSummary {
		private readonly DeployMachineSummaryAccessor _accessor;
		private readonly IPAddress _ipAddress;

		private DeployMachineSummary(DeployMachineSummaryAccessor accessor) {
			_accessor = accessor;

			// A null address leaves IPAddress null. A non-null byte array goes to the IPAddress
			// constructor, which accepts only 4- or 16-byte arrays.
			if (_accessor.IpAddress != null) _ipAddress = new IPAddress(_accessor.IpAddress);
		}

		public string Domain => _accessor.SmachDomainName;

		public IPAddress IPAddress => _ipAddress;

		/// <summary>
		/// MachineId comes from SmachmmKey, while ScanMachineId comes from SmachID.
		/// </summary>
		public int MachineId => _accessor.SmachmmKey;

		public MachineType MachineType => Machine.MapMachineType(_accessor.SmachMachineType);

		public string Name => _accessor.SmachName;

		public int ScanMachineId => _accessor.SmachID;

		public int TotalPatches => _accessor.TotalPatches;

		internal static IList<DeployMachineSummary> Bind(IList<DeployMachineSummaryAccessor> accessors) {
			// ToArray makes the wrapping eager, so every row is wrapped when Bind is called.
			return accessors.Select(accessor => new DeployMachineSummary(accessor)).ToArray();
		}
	}
}
