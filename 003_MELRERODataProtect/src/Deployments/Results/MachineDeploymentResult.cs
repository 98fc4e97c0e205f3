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
    /// <summary>
    /// Internal representation of a machine deployment result containing individual patch updates
    /// and the overall machine deployment state.
    /// </summary>
    internal sealed class MachineDeploymentResult : IEquatable<MachineDeploymentResult>
    {
        /// <summary>
        /// The row id starts at -1 and is filled in by PrepareAndBulkMergeAsync from the ids the
        /// merge returns.
        /// </summary>
        private readonly MachineDeploymentInformationAccessor _accessor;

        private readonly PatchDeployment _patchDeployment;

        private readonly ScanMachine _scanMachine;

        /// <summary>
        /// A set, so a status result equal to one already held (same sequence, deployment and
        /// machine) is not added a second time.
        /// </summary>
        private readonly HashSet<MachineDeploymentStatusResult> _machineDeploymentStatusResults = new HashSet<MachineDeploymentStatusResult>();

        internal MachineDeploymentResult(PatchDeployment patchDeployment, ScanMachine scanMachine)
        {
            // The reported name is the type name rather than the parameter name, so the error
            // names "PatchDeployment".
            Argument.NotNull(patchDeployment, nameof(PatchDeployment));
            Argument.NotNull(scanMachine, nameof(scanMachine));

            _accessor = new MachineDeploymentInformationAccessor
                        {
                            Id = -1,
                            DeploymentUid = patchDeployment.Uid
                        };
            _scanMachine = scanMachine;
            _patchDeployment = patchDeployment;
        }

        /// <summary>
        /// Holds -1 until the bulk merge has run and the database id has been copied back.
        /// </summary>
        internal int Id
        {
            get => _accessor.Id;
            set => _accessor.Id = value;
        }

        internal ScanMachine ScanMachine => _scanMachine;

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj) => Equals(obj as MachineDeploymentResult);

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode() => _patchDeployment.GetHashCode() ^ _scanMachine.GetHashCode();

        /// <summary>
        /// Determines whether the specified <see cref="MachineDeploymentResult" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="MachineDeploymentResult" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="MachineDeploymentResult" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(MachineDeploymentResult other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Identity is the deployment and machine pair only, so two results for the same pair
            // are equal whatever status results each holds.
            return other != null &&
                   _patchDeployment.Equals(other._patchDeployment) &&
                   _scanMachine.Equals(other._scanMachine);
        }

        internal void Add(MachineDeploymentStatusResult machineDeploymentStatusResult)
            => _machineDeploymentStatusResults.Add(machineDeploymentStatusResult);

        /// <summary>
        /// Merges one machine deployment row per deployment and machine pair, then inserts their
        /// status results with the database ids copied in. Both steps use the caller's connection,
        /// so any transaction it carries covers both.
        /// </summary>
        internal static async Task PrepareAndBulkMergeAsync(Connection connection, ICollection<MachineDeploymentResult> machineDeployments, CancellationToken cancellationToken)
        {
            // An empty input returns at once and does no database work.
            if (machineDeployments.Count == 0)
            {
                return;
            }

            // ToDictionary throws if two entries share a machine id and deployment id, so each
            // pair must appear only once in the input.
            var machineDeploymentResultToUpdate = machineDeployments.ToDictionary(key => Tuple.Create(key.ScanMachine.Id, key._patchDeployment.Id));
            var machineDeploymentInformationPersistManager = new MachineDeploymentInformationPersistManager(connection);
            // The returned ids are keyed by machine id and deployment id so each one can be
            // matched back to the result it belongs to.
            var idToUpdate = (await machineDeploymentInformationPersistManager.BulkMergeAndSelectAsync(machineDeployments.Select(results => results.PrepareForInsert()), cancellationToken).ConfigureAwait(false))
                             .ToDictionary(acc => Tuple.Create(acc.MachineId, acc.DeploymentId), ac => ac.Id);
            foreach (var kvp in machineDeploymentResultToUpdate)
            {
                var machineDeployment = kvp.Value;
                // The indexer throws KeyNotFoundException if the merge returned no row for a pair.
                machineDeployment.Id = idToUpdate[kvp.Key];
                foreach (var msr in machineDeployment._machineDeploymentStatusResults)
                {
                    // Status results need their parent id before insert; until this runs each one
                    // still holds -1.
                    msr.MachineDeploymentId = machineDeployment.Id;
                }
            }

            // This must run after the ids are assigned above, or the rows would be inserted with a
            // parent id of -1.
            await MachineDeploymentStatusResult.PrepareAndBulkMergeAsync(connection, machineDeployments.SelectMany(a => a._machineDeploymentStatusResults).ToArray(), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Copies the deployment and machine ids at insert time rather than in the constructor, so
        /// ids set on those objects after construction are still used.
        /// </summary>
        private MachineDeploymentInformationAccessor PrepareForInsert()
        {
            _accessor.DeploymentId = _patchDeployment.Id;
            _accessor.MachineId = _scanMachine.Id;
            return _accessor;
        }
    }
}
