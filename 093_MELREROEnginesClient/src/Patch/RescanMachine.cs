/*
 * Ties a machine to the items to rescan on it for one deployment, along with the deployment's id
 * and uid and whether the deployment was an uninstall. The machine must be non-null and the item
 * list non-empty, and the list is copied into an array at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Engines;

namespace MELRERO.Engines.Client.Patch
{
	[DataContract]
	public sealed class RescanMachine
	{
		public RescanMachine ( ResolvableEntity machine, IEnumerable<RescanItem> rescanItems,
			int machineId, int deploymentId, Guid deploymentUid, bool isUninstall )
		{
			Argument.NotNull ( machine, "machine" );
			Argument.NotNullOrEmpty ( rescanItems, "rescanItems" );

			// The two int ids and the uid are stored without any checks.
			_deploymentId = deploymentId;
			_deploymentUid = deploymentUid;
			_isUninstall = isUninstall;
			_machine = machine;
			_machineId = machineId;
			_rescanItems = rescanItems.ToArray ();
		}

		public int DeploymentId
		{ get { return _deploymentId; } }

		public Guid DeploymentUid
		{ get { return _deploymentUid; } }

		public bool IsUninstall
		{ get { return _isUninstall; } }

		public ResolvableEntity Machine
		{ get { return _machine; } }

		public int MachineId
		{ get { return _machineId; } }

		public IReadOnlyList<RescanItem> RescanItems
		{ get { return _rescanItems; } }

		[DataMember]
		private readonly int _deploymentId;
		[DataMember]
		private readonly Guid _deploymentUid;
		[DataMember]
		private readonly bool _isUninstall;
		[DataMember]
		private readonly ResolvableEntity _machine;
		[DataMember]
		private readonly int _machineId;
		[DataMember]
		private readonly RescanItem[] _rescanItems;
	}
}
