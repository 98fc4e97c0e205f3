using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Results;

namespace MELRERO.Data.Protect.Deployments.Results
{
    /// <inheritdoc cref="IEquatable{MachineDeploymentStatusResult}" />
    /// <summary>
    /// Internal representation of a machine deployment status result.
    /// </summary>
    public sealed class MachineDeploymentStatusResult : IEquatable<MachineDeploymentStatusResult>
    {
        /// <summary>
        /// Id and MachineDeploymentId start at -1; the parent id is set by MachineDeploymentResult
        /// before the bulk insert.
        /// </summary>
        private readonly MachineDeploymentStatusAccessor _accessor;

        private readonly PatchDeployment _patchDeployment;

        private readonly ScanMachine _scanMachine;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineDeploymentStatusResult" /> class.
        /// </summary>
        /// <param name="scanMachine">The scanned machine.</param>
        /// <param name="patchDeployment">The deployment associated with this result.</param>
        /// <param name="code">The result code.</param>
        /// <param name="created">The result creation date.</param>
        /// <param name="deploymentState">The deployment state.</param>
        /// <param name="sequence">A sequence id that can be used for ordering results.</param>
        public MachineDeploymentStatusResult(ScanMachine scanMachine, PatchDeployment patchDeployment, DeploymentResult code, DateTime created, DeploymentState deploymentState, short sequence)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));
            Argument.NotNull(patchDeployment, nameof(patchDeployment));

            _scanMachine = scanMachine;
            _patchDeployment = patchDeployment;
            // The enum values are narrowed for storage: code to int and state to byte, so a state
            // above 255 would not round-trip.
            _accessor = new MachineDeploymentStatusAccessor
                        {
                            Id = -1,
                            MachineDeploymentId = -1,
                            Code = (int)code,
                            Created = created,
                            OverallState = (byte)deploymentState,
                            Sequence = sequence
                        };
        }

        /// <summary>
        /// Gets the result code.
        /// </summary>
        /// <value>The result code.</value>
        public DeploymentResult Code => (DeploymentResult)_accessor.Code;

        /// <summary>
        /// Gets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        public DateTime Created => _accessor.Created;

        /// <summary>
        /// Write-only: it is set only by the parent result once the database has given it an id.
        /// </summary>
        internal int MachineDeploymentId
        {
            set => _accessor.MachineDeploymentId = value;
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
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
        /// Gets the overall state of the deployment.
        /// </summary>
        /// <value>The deployment state.</value>
        public DeploymentState OverallState => (DeploymentState)_accessor.OverallState;

        internal PatchDeployment PatchDeployment => _patchDeployment;

        /// <summary>
        /// Gets the scan machine.
        /// </summary>
        /// <value>The scan machine.</value>
        public ScanMachine ScanMachine => _scanMachine;

        /// <summary>
        /// Gets a sequence id that can be used for ordering results.
        /// </summary>
        /// <value>The sequence.</value>
        public short Sequence => _accessor.Sequence;

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj) => Equals(obj as MachineDeploymentStatusResult);

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode() => _accessor.Sequence.GetHashCode() ^ _patchDeployment.GetHashCode() ^ _scanMachine.GetHashCode();

        /// <summary>
        /// Determines whether the specified <see cref="MachineDeploymentStatusResult" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="MachineDeploymentStatusResult" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="MachineDeploymentStatusResult" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(MachineDeploymentStatusResult other)
        {
            // Equality uses sequence, deployment and machine; code, state, dates and message are
            // ignored, so a second result with the same sequence counts as a duplicate.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return other != null &&
                   _accessor.Sequence == other.Sequence &&
                   _patchDeployment.Equals(other._patchDeployment) &&
                   _scanMachine.Equals(other._scanMachine);
        }

        /// <summary>
        /// Inserts, not merges, so the caller must make sure these rows do not already exist.
        /// </summary>
        internal static Task PrepareAndBulkMergeAsync(Connection connection, IReadOnlyCollection<MachineDeploymentStatusResult> machineDeploymentStatusResults, CancellationToken cancellationToken)
        {
            // An empty collection returns a completed task and opens no persist manager.
            if (machineDeploymentStatusResults.Count == 0)
            {
                return Task.CompletedTask;
            }

            var machineDeploymentStatusPersistManager = new MachineDeploymentStatusPersistManager(connection);
            return machineDeploymentStatusPersistManager.BulkInsertAsync(machineDeploymentStatusResults.Select(results => results._accessor), cancellationToken);
        }
    }
}
