/*
 * Read-only projection of one row of deployment tracking. The row joins the deployment, the
 * machine, the patch, the product, the service pack and the install outcome for a single scan
 * item. Every property except IPAddress reads the accessor on each access. Instances are created
 * only inside the assembly, usually through Bind.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Data.Protect.Deployments {
	public sealed class DeploymentTrackingInfo {
		private readonly DeploymentTrackingInfoAccessor _accessor;
		private readonly IPAddress _ipAddress;

		internal DeploymentTrackingInfo(DeploymentTrackingInfoAccessor accessor) {
			_accessor = accessor;

			// A null address leaves IPAddress null. Otherwise the byte array must be 4 or 16 bytes
			// long for the IPAddress constructor.
			if (_accessor.IpAddress != null) _ipAddress = new IPAddress(_accessor.IpAddress);
		}

		public string Bulletin => _accessor.PatchBulletinID;

		public string DeployedServicePackName => _accessor.DeployedSpName;

		public int DeploymentId => _accessor.PdID;

		public DateTime DeploymentTime => _accessor.PdDateTime;

		/// <summary>
		/// A null install type becomes 0 through GetValueOrDefault and is cast to DeploymentType
		/// without checking.
		/// </summary>
		public DeploymentType DeploymentType => (DeploymentType)_accessor.PdInstallType.GetValueOrDefault();

		public DateTime? EndTime => _accessor.InstallEnd;

		/// <summary>
		/// Id is the long link-row key (DsilID), while Uid is the Guid in the accessor's Id.
		/// </summary>
		public long Id => _accessor.DsilID;

		public string Instance => _accessor.Instance;

		public IPAddress IPAddress => _ipAddress;

		public bool IsUninstall => _accessor.IsUninstall;

		public string KB => _accessor.PatchQNumbers;

		public string MachineDomainName => _accessor.SmachDomainName;

		/// <summary>
		/// Here MachineId reads SmachID. In DeployMachineSummary the same name reads SmachmmKey.
		/// </summary>
		public int MachineId => _accessor.SmachID;

		public string MachineName => _accessor.SmachName;

		public MachineType MachineType => Machine.MapMachineType(_accessor.SmachMachineType);

		public int? NativeCode => _accessor.NativeCode;

		public DeploymentState OverallState => (DeploymentState)_accessor.OverallState;

		public Guid? PatchUid => _accessor.PatchUid;

		public string ProductName => _accessor.ProdName;

		public DateTime? ScheduledTime => _accessor.DsilScheduledTime;

		public short Sequence => _accessor.Sequence;

		public string ServicePackName => _accessor.SpName;

		public DateTime? StartTime => _accessor.InstallStart;

		public DeploymentResult Status => (DeploymentResult)_accessor.DsilDeployStatus;

		public DateTime? StatusChanged => _accessor.DsilStatusTime;

		public string TargetPath => _accessor.DsilTargetPath;

		public Guid Uid => _accessor.Id;

		internal static DeploymentTrackingInfo[] Bind(IEnumerable<DeploymentTrackingInfoAccessor> accessors) {
			// The results are materialised into an array, so the input sequence is enumerated
			// once, at this call.
			return accessors.Select(accessor => new DeploymentTrackingInfo(accessor)).ToArray();
		}
	}
}
