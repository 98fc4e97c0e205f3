/*
 * Wraps one stored deployment history row as a read-only object whose properties read straight
 * through to the accessor, casting the stored numeric codes to enums.
 */
namespace MELRERO.Data.Protect.Nix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MELRERO.Data.Protect.Nix.DbAccess;

    public sealed class DeploymentHistoryItem
    {
        private readonly DeploymentHistoryItemAccessor _accessor;

        private DeploymentHistoryItem(DeploymentHistoryItemAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// The cast is unchecked, so a stored number with no matching CompletionCode member still
        /// comes back as that raw value.
        /// </summary>
        public CompletionCode CompletionCode => (CompletionCode)_accessor.CompletionCode;

        public int? ErrorCode => _accessor.ErrorCode;

        public string ErrorNote => _accessor.ErrorNote;

        public PatchDeploymentErrorStep? ErrorStep => (PatchDeploymentErrorStep?)_accessor.ErrorStep;

        public long Id => _accessor.Id;

        public DateTime InstallEndedOn => _accessor.InstallEndedOn;

        public DateTime InstallStartedOn => _accessor.InstallStartedOn;

        public string MachineName => _accessor.MachineName;

        public Guid PatchId => _accessor.PatchId;

        /// <summary>
        /// Wraps each accessor one-to-one without copying it, and ToArray runs the projection at
        /// once so the result holds no lazy query over the source.
        /// </summary>
        internal static DeploymentHistoryItem[] Bind(IEnumerable<DeploymentHistoryItemAccessor> accessors)
        {
            return accessors.Select(accessor => new DeploymentHistoryItem(accessor)).ToArray();
        }
    }
}
