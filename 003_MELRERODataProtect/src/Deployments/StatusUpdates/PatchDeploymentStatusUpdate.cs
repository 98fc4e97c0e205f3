using System;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments.StatusUpdates.DbAccess;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Data.Protect.Deployments.StatusUpdates
{
    /// <summary>
    /// Represents an update to an patch deployment status.
    /// </summary>
    public sealed class PatchDeploymentStatusUpdate : IEquatable<PatchDeploymentStatusUpdate>
    {
        /// <summary>
        /// Exactly one of MachineId or IndividualPatchDeploymentId is set, depending on which
        /// constructor is used; the other stays null.
        /// </summary>
        private readonly PatchDeploymentStatusUpdateAccessor _accessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchDeploymentStatusUpdate" /> class.
        /// </summary>
        /// <param name="deploymentUid">The deployment uid.</param>
        /// <param name="machineId">The machine id.</param>
        /// <param name="overallState">The overall state.</param>
        /// <param name="sequenceId">The sequence id.</param>
        /// <param name="deploymentResult">The deployment result.</param>
        /// <param name="statusDate">The status date.</param>
        /// <exception cref="ArgumentOutOfRangeException">Raised if any of the parmaters are negative.</exception>
        public PatchDeploymentStatusUpdate(Guid deploymentUid, int machineId, DeploymentState overallState, short sequenceId, DeploymentResult deploymentResult, DateTime statusDate)
            : this(deploymentUid, overallState, sequenceId, deploymentResult, statusDate)
        {
            // Rejects zero and negative machine ids.
            Argument.Positive(machineId, nameof(machineId));
            _accessor.MachineId = machineId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchDeploymentStatusUpdate" /> class.
        /// </summary>
        /// <param name="deploymentUid">The deployment uid.</param>
        /// <param name="individualPatchDeploymentId">The individual patch deployment id.</param>
        /// <param name="overallState">The overall state.</param>
        /// <param name="sequenceId">The sequence id.</param>
        /// <param name="deploymentResult">The deployment result.</param>
        /// <param name="statusDate">The status date.</param>
        /// <exception cref="ArgumentOutOfRangeException">Raised if any of the parmaters are negative.</exception>
        public PatchDeploymentStatusUpdate(Guid deploymentUid, long individualPatchDeploymentId, DeploymentState overallState, short sequenceId, DeploymentResult deploymentResult, DateTime statusDate)
            : this(deploymentUid, overallState, sequenceId, deploymentResult, statusDate)
        {
            // Rejects zero and negative ids.
            Argument.Positive(individualPatchDeploymentId, nameof(individualPatchDeploymentId));
            _accessor.IndividualPatchDeploymentId = individualPatchDeploymentId;
        }

        private PatchDeploymentStatusUpdate(Guid deploymentUid, DeploymentState overallState, short sequenceId, DeploymentResult deploymentResult, DateTime statusDate)
        {
            // Zero is allowed for the sequence, unlike the ids, which must be positive.
            Argument.Nonnegative(sequenceId, nameof(sequenceId));

            // The result is narrowed to short for storage and the state to byte.
            _accessor = new PatchDeploymentStatusUpdateAccessor
                        {
                            DeploymentUid = deploymentUid,
                            OverallState = (byte)overallState,
                            Sequence = sequenceId,
                            Status = (short)deploymentResult,
                            StatusDate = statusDate
                        };
        }

        internal PatchDeploymentStatusUpdateAccessor Accessor => _accessor;

        internal Guid DeploymentUid => _accessor.DeploymentUid;
        
        /// <summary>
        /// Gets or sets the install end.
        /// </summary>
        /// <value>The install end.</value>
        public DateTime? InstallEnd
        {
            get => _accessor.InstallEnd;
            set => _accessor.InstallEnd = value;
        }

        /// <summary>
        /// Gets or sets the install start.
        /// </summary>
        /// <value>The install start.</value>
        public DateTime? InstallStart
        {
            get => _accessor.InstallStart;
            set => _accessor.InstallStart = value;
        }

        internal long? IndividualPatchDeploymentId => _accessor.IndividualPatchDeploymentId;

        internal int? MachineId => _accessor.MachineId;

        /// <summary>
        /// Gets or sets the native code.
        /// </summary>
        /// <value>The native code.</value>
        public int? NativeCode
        {
            get => _accessor.NativeCode;
            set => _accessor.NativeCode = value;
        }

        /// <summary>
        /// Settable so the batcher can merge a later update into the stored instance.
        /// </summary>
        internal DeploymentState OverallState
        {
            get => (DeploymentState)_accessor.OverallState;
            set => _accessor.OverallState = (byte)value;
        }

        internal short Sequence
        {
            get => _accessor.Sequence;
            set => _accessor.Sequence = value;
        }

        internal short Status
        {
            get => _accessor.Status;
            set => _accessor.Status = value;
        }

        internal DateTime StatusDate
        {
            get => _accessor.StatusDate;
            set => _accessor.StatusDate = value;
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj) => Equals(obj as PatchDeploymentStatusUpdate);

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode() => DeploymentUid.GetHashCode() ^ MachineId.GetHashCode() ^ IndividualPatchDeploymentId.GetHashCode();

        /// <summary>
        /// Determines whether the specified <see cref="PatchDeploymentStatusUpdate"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PatchDeploymentStatusUpdate"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="PatchDeploymentStatusUpdate"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(PatchDeploymentStatusUpdate other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Sequence and state are left out of equality, so every update for the same target
            // shares one key and is merged.
            return other != null &&
                   DeploymentUid == other.DeploymentUid &&
                   MachineId == other.MachineId &&
                   IndividualPatchDeploymentId == other.IndividualPatchDeploymentId;
        }      
    }
}
