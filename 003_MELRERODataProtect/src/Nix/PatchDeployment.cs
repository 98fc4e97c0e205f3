/*
 * Represents one patch deployment whose identity is its Uid, with all other values read and
 * written through an accessor row. A new deployment starts with Id -1 until PrepareForInsert or
 * BulkMergeAsync assigns the stored Id. Equality and hashing use only Uid, so that change does not
 * alter how a deployment is found in a hash set or dictionary.
 */
namespace MELRERO.Data.Protect.Nix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Nix.DbAccess;

    public sealed class PatchDeployment : IEquatable<PatchDeployment>
    {
        private readonly PatchDeploymentAccessor _accessor;

        private PatchDeployment(PatchDeploymentAccessor accessor)
        {
            _accessor = accessor;
        }

        public PatchDeployment(Guid uid)
        {
            // Id -1 marks a deployment that has not been saved yet, and both reboot flags start
            // false.
            _accessor = new PatchDeploymentAccessor
                            {
                                Uid = uid,
                                Id = -1,
                                IsRebootRequested = false,
                                IsRebootScheduled = false
                            };
        }

        internal PatchDeploymentAccessor Accessor => _accessor;

        public int ConsoleId
        {
            get => _accessor.ConsoleId;

            set => _accessor.ConsoleId = value;
        }

        public DateTime EndedOn
        {
            get => Accessor.EndedOn;
            
            set => Accessor.EndedOn = value;
        }

        public int Id
        {
            get => Accessor.Id;

            set => Accessor.Id = value;
        }

        public bool IsRebootRequested
        {
            get => _accessor.IsRebootRequested;

            set => _accessor.IsRebootRequested = value;
        }

        public bool IsRebootScheduled
        {
            get => _accessor.IsRebootScheduled;

            set => _accessor.IsRebootScheduled = value;
        }

        public DateTime StartedOn
        {
            get => Accessor.StartedOn;
           
            set => Accessor.StartedOn = value;
        }

        public Guid Uid => Accessor.Uid;

        public string UserName
        {
            get => Accessor.UserName;

            set => Accessor.UserName = value;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PatchDeployment);
        }

        public override int GetHashCode()
        {
            // Only Uid is hashed, matching Equals, so assigning Id later leaves the hash code
            // unchanged.
            return Accessor.Uid.GetHashCode();
        }

        public bool Equals(PatchDeployment other)
        {
            // ReSharper disable once PossibleUnintendedReferenceComparison
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Two deployments with the same Uid are equal even if their other fields differ.
            return Accessor.Uid == other.Accessor.Uid;
        }

        /// <summary>
        /// Each accessor is wrapped without copying, so later changes to a bound deployment write
        /// into that accessor.
        /// </summary>
        internal static IReadOnlyList<PatchDeployment> Bind(IEnumerable<PatchDeploymentAccessor> accessors)
        {
            return accessors.Select(item => new PatchDeployment(item)).ToArray();
        }

        internal static async Task BulkMergeAsync(Connection connection, IEnumerable<PatchDeploymentAccessor> patchDeployments, IEnumerable<PatchDeploymentDetectedPatchAccessor> patchDeploymentDetectedPatches, IEnumerable<PatchDeploymentDetectedPatchActionAccessor> patchDeploymentDetectedPatchActions, CancellationToken cancellationToken)
        {
            // Keying by Uid lets the saved rows be matched back to the inputs, and ToDictionary
            // throws if two inputs share a Uid.
            var deploymentByUid = patchDeployments.ToDictionary(deployment => deployment.Uid);
            var deploymentManager = new PatchDeploymentPersistManager(connection);
            // Deployments, their detected patches and their actions go to the persist manager in
            // one call, which returns the saved deployment rows.
            var savedDeployments = await deploymentManager.BulkMergeAndSelectAsync(deploymentByUid.Values, patchDeploymentDetectedPatches, patchDeploymentDetectedPatchActions, cancellationToken).ConfigureAwait(false);
            foreach (var savedDeployment in savedDeployments)
            {
                // Copies each saved Id onto the caller's own accessor, so any PatchDeployment
                // wrapping that accessor sees the stored Id. A returned Uid that is absent from
                // the input throws KeyNotFoundException.
                deploymentByUid[savedDeployment.Uid].Id = savedDeployment.Id;
            }
        }

        /// <summary>
        /// Sets the id and returns the live accessor, not a copy.
        /// </summary>
        internal PatchDeploymentAccessor PrepareForInsert(int id)
        {
            _accessor.Id = id;

            return _accessor;
        }
    }
}
