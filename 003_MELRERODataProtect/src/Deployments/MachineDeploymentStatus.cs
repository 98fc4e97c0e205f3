namespace MELRERO.Data.Protect.Deployments
{
    #region Using
    #endregion

    using System;
    using MELRERO.Data.Protect.Deployments.DbAccess;

    /// <summary>
    /// Represents an instance of a <see cref="MachineDeploymentStatus"/>
    /// </summary>
    /// <threadsafety instance="false" static="false"/>
    public sealed class MachineDeploymentStatus : IEquatable<MachineDeploymentStatus>
    {
        private readonly MachineDeploymentStatusAccessor _accessor;
        private readonly Guid _deploymentId;
        private readonly int _machineId;

        internal MachineDeploymentStatus(MachineDeploymentStatusAccessor accessor, Guid deploymentId, int machineId)
        {
            _accessor = accessor;
            _deploymentId = deploymentId;
            _machineId = machineId;
        }

        /// <summary>
        /// Gets the <see cref="DeploymentResult"/> of the deployment stage reported by the status.
        /// </summary>
        public DeploymentResult Code
        {
            // Plain casts: numbers with no named DeploymentResult or DeploymentState member are
            // passed through unchanged.
            get { return (DeploymentResult)_accessor.Code; }
        }

        /// <summary>
        /// Gets the UTC date when the machine deployment status was received.
        /// </summary>
        public DateTime Created
        {
            get
            {
                // The stored time is marked as UTC without converting it, so it is assumed to be
                // saved in UTC already.
                return DateTime.SpecifyKind(_accessor.Created, DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// Gets the identifier of the deployment.
        /// </summary>
        public Guid DeploymentId
        {
            get
            {
                return _deploymentId;
            }
        }

        /// <summary>
        /// Gets the database identifier.
        /// </summary>
        public int Id
        {
            get { return _accessor.Id; }
        }

        public int MachineDeploymentId
        {
            get { return _accessor.MachineDeploymentId; }
        }

        /// <summary>
        /// Gets or sets the context-dependent information associated with the status.  Some stages of deployment provide
        /// additional information regarding the deployment with this value.
        /// </summary>
        public string Message
        {
            get { return _accessor.Message; }
            // Setters write straight to the shared accessor, so any other object holding that
            // accessor sees the change.
            set { _accessor.Message = value; }
        }

        /// <summary>
        /// Gets or sets the native code of the status.
        /// </summary>
        public int? NativeCode
        {
            get { return _accessor.NativeCode; }
            set { _accessor.NativeCode = value; }
        }

        /// <summary>
        /// Gets the state of the deployment of the machine.
        /// </summary>
        public DeploymentState OverallState
        {
            get { return (DeploymentState)_accessor.OverallState; }
        }

        /// <summary>
        /// Gets the sequence number of the deployment status received.
        /// </summary>
        public short Sequence
        {
            get { return _accessor.Sequence; }
        }

        #region Equality
        public override bool Equals(object obj)
        {
            return Equals(obj as MachineDeploymentStatus);
        }

        public override int GetHashCode()
        {
            // Built from the same three fields as Equals, so equal statuses always share a hash
            // code. Example: machine 5 and sequence 3 give 5 ^ 3 = 6 XORed into the guid hash.
            return _deploymentId.GetHashCode() ^ _machineId ^ _accessor.Sequence;
        }
        #endregion

        /// <summary>
        /// Determines whether the two objects have the same identity.
        /// </summary>
        /// <param name="other">Instance to compare to this instance</param>     
        public bool Equals(MachineDeploymentStatus other)
        {
            // Check reference equality
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Validate compatible types
            if (other == null)
            {
                return false;
            }

            // Identity is deployment uid, machine id and sequence; Id, Code and Message are
            // ignored, so two rows with the same sequence for one machine in one deployment count
            // as equal.
            return _deploymentId == other._deploymentId && _machineId == other._machineId && _accessor.Sequence == other._accessor.Sequence;
        }
    }
}
