using System;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments.StatusUpdates.DbAccess;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Data.Protect.Deployments.StatusUpdates
{
    /// <inheritdoc cref="IEquatable{MachineDeploymentStatusUpdate}" />
    /// <summary>
    /// Represents an update to a machine deployment status.
    /// </summary>
    public sealed class MachineDeploymentStatusUpdate : IEquatable<MachineDeploymentStatusUpdate>
    {
        /// <summary>
        /// Id starts at -1; only the shown constructors set the other fields.
        /// </summary>
        private readonly MachineDeploymentStatusUpdateAccessor _accessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineDeploymentStatusUpdate" /> class.
        /// </summary>
        /// <param name="deploymentId">The deployment id.</param>
        /// <param name="machineId">The machine id.</param>
        /// <param name="code">The deployment result code.</param>
        /// <param name="created">The date of status creation.</param>
        /// <param name="deploymentState">The deployment state.</param>
        /// <param name="sequence">The sequence id.</param>
        /// <exception cref="ArgumentOutOfRangeException">Is thrown if <paramref name="machineId" /> is negative.</exception>
        public MachineDeploymentStatusUpdate(Guid deploymentId, int machineId, DeploymentResult code, DateTime created, DeploymentState deploymentState, short sequence)
        {
            // Argument.Positive rejects zero as well as negatives, so the machine id must be at
            // least 1.
            Argument.Positive(machineId, nameof(machineId));

            // State is narrowed to byte and code to int for storage.
            _accessor = new MachineDeploymentStatusUpdateAccessor
                        {
                            Id = -1,
                            Code = (int)code,
                            DeploymentId = deploymentId,
                            Created = created,
                            MachineId = machineId,
                            OverallState = (byte)deploymentState,
                            Sequence = sequence
                        };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineDeploymentStatusUpdate" /> class.
        /// </summary>
        /// <param name="scanMachine">The scanned machine.</param>
        /// <param name="deploymentId">The deployment id.</param>
        /// <param name="code">The deployment result code.</param>
        /// <param name="created">The date of status creation.</param>
        /// <param name="deploymentState">The deployment state.</param>
        /// <param name="sequence">The sequence id.</param>
        public MachineDeploymentStatusUpdate(ScanMachine scanMachine, Guid deploymentId, DeploymentResult code, DateTime created, DeploymentState deploymentState, short sequence)
            : this(deploymentId, (scanMachine ?? throw new ArgumentNullException(nameof(scanMachine))).Id, code, created, deploymentState, sequence)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));
            // Sets the real machine id from the scanned machine.
            _accessor.MachineId = scanMachine.Id;
        }

        internal MachineDeploymentStatusUpdateAccessor Accessor => _accessor;

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>The code.</value>
        public DeploymentResult Code => (DeploymentResult)_accessor.Code;

        /// <summary>
        /// Gets the created.
        /// </summary>
        /// <value>The created.</value>
        public DateTime Created => _accessor.Created;

        /// <summary>
        /// Gets the deployment id.
        /// </summary>
        /// <value>The deployment id.</value>
        public Guid DeploymentId => _accessor.DeploymentId;

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id => _accessor.Id;

        /// <summary>
        /// Gets the machine id.
        /// </summary>
        /// <value>The machine id.</value>
        public int MachineId => _accessor.MachineId;

        /// <summary>
        /// Gets or sets the custom message.
        /// </summary>
        /// <value>The custom message.</value>
        public string Message
        {
            get => _accessor.Message;
            set => _accessor.Message = value;
        }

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
        /// Gets the state of the overall deployment.
        /// </summary>
        /// <value>The state of the overall deployment.</value>
        public DeploymentState OverallState => (DeploymentState)_accessor.OverallState;

        /// <summary>
        /// Gets the sequence id.
        /// </summary>
        /// <value>The sequence id.</value>
        public short Sequence => _accessor.Sequence;

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj) => Equals(obj as MachineDeploymentStatusUpdate);

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode() => _accessor.DeploymentId.GetHashCode() ^ _accessor.MachineId ^ _accessor.Sequence;

        /// <summary>
        /// Determines whether the specified <see cref="MachineDeploymentStatusUpdate"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="MachineDeploymentStatusUpdate"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="MachineDeploymentStatusUpdate"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(MachineDeploymentStatusUpdate other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The key is deployment, machine and sequence, so updates with different sequences for
            // the same machine count as separate items.
            return other != null &&
                   _accessor.DeploymentId == other._accessor.DeploymentId &&
                   _accessor.MachineId == other._accessor.MachineId &&
                   _accessor.Sequence == other._accessor.Sequence;
        }       
    }
}
