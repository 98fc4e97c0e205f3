/*
 * Mutable wrapper around a LinkDeploymentScanItemsAccessor. It links a deployment to a scan item
 * with state, sequence, timing and result. Each property reads and writes the accessor directly,
 * and the internal Accessor property hands that same accessor to persistence code, so setter
 * changes show there. The enums are stored as a byte (OverallState) and a short (Status), and the
 * casts do not check that a value is defined.
 */
using System;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments {
	public sealed class DeploymentScanItem {
		private readonly LinkDeploymentScanItemsAccessor _accessor;

		/// <summary>
		/// Without the id overload, Id stays at the accessor's default for DsilID.
		/// </summary>
		public DeploymentScanItem(DeploymentState overallState, short sequence) {
			_accessor = new LinkDeploymentScanItemsAccessor {
				OverallState = (byte)overallState
				, Sequence = sequence
			};
		}

		/// <summary>
		/// Runs the two-argument constructor first, so the accessor exists before the id is written
		/// into it.
		/// </summary>
		public DeploymentScanItem(long id, DeploymentState overallState, short sequence): this(overallState,sequence) {
			_accessor.DsilID = id;
		}

		internal LinkDeploymentScanItemsAccessor Accessor => _accessor;

		public long Id => _accessor.DsilID;

		public DateTime? InstallEnd {
			get => _accessor.InstallEnd;
			set => _accessor.InstallEnd = value;
		}

		public DateTime? InstallStart {
			get => _accessor.InstallStart;
			set => _accessor.InstallStart = value;
		}

		public DateTime? LastUpdateTime {
			get => _accessor.DsilStatusTime;
			set => _accessor.DsilStatusTime = value;
		}

		public int? NativeCode {
			get => _accessor.NativeCode;
			set => _accessor.NativeCode = value;
		}

		public DeploymentState OverallState {
			get => (DeploymentState)_accessor.OverallState;
			set => _accessor.OverallState = (byte)value;
		}

		public int PatchDeploymentId {
			get => _accessor.DsilpdID;
			set => _accessor.DsilpdID = value;
		}

		public long ScanItemId {
			get => _accessor.DsilitemID;
			set => _accessor.DsilitemID = value;
		}

		public DateTime? ScheduledTime {
			get => _accessor.DsilScheduledTime;
			set => _accessor.DsilScheduledTime = value;
		}

		public short Sequence {
			get => _accessor.Sequence;
			set => _accessor.Sequence = value;
		}

		public int? ServicePackId {
			get => _accessor.DsilSPDeployed;
			set => _accessor.DsilSPDeployed = value;
		}

		public DeploymentResult Status {
			get => (DeploymentResult)_accessor.DsilDeployStatus;
			set => _accessor.DsilDeployStatus = (short)value;
		}

		public string TargetPath {
			get => _accessor.DsilTargetPath;
			set => _accessor.DsilTargetPath = value;
		}
	}
}
