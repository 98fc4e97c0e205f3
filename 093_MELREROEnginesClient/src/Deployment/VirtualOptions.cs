/*
 * Holds the snapshot rules for virtual machines in a deployment: whether to take snapshots before
 * and after, limits on snapshot count and age, and the snapshot names. Only the names are checked,
 * and they must be non-empty. The two limits are nullable and are not checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Deployment
{
	[Serializable]
	public sealed class VirtualOptions
	{
		public VirtualOptions ( int? maxSnapshotCount, int? oldestSnapshotInDays, bool takePostDeploymentSnapshot, bool takePreDeploymentSnapshot, IReadOnlyList<string> snapshotNames )
		{
			Argument.NotNullOrEmpty ( snapshotNames, "snapshotNames" );

			_maxSnapshotCount = maxSnapshotCount;
			_oldestSnapshotInDays = oldestSnapshotInDays;
			_takePostDeploymentSnapshot = takePostDeploymentSnapshot;
			_takePreDeploymentSnapshot = takePreDeploymentSnapshot;
			// ToArray gives the object its own copy of the names, and SnapshotNames then returns
			// that array itself rather than a read-only list.
			_snapshotNames = snapshotNames.ToArray ();
		}

		public int? MaxSnapshotCount

		{ get { return _maxSnapshotCount; } }

		public int? OldestSnapshotInDays

		{ get { return _oldestSnapshotInDays; } }

		public string[] SnapshotNames
		{ get { return _snapshotNames; } }

		public bool TakePostDeploymentSnapshot
		{ get { return _takePostDeploymentSnapshot; } }

		public bool TakePreDeploymentSnapshot
		{ get { return _takePreDeploymentSnapshot; } }

		private readonly int? _maxSnapshotCount;
		private readonly int? _oldestSnapshotInDays;
		private readonly string[] _snapshotNames;
		private readonly bool _takePostDeploymentSnapshot;
		private readonly bool _takePreDeploymentSnapshot;
	}
}
