using System;
using MELRERO.Data.Protect.Nix.DbAccess;

namespace MELRERO.Data.Protect.Nix {
    /// <summary>Describes a patch which was deployed to an agent using a patch deployment configuration.</summary>
    public sealed class PatchDeploymentDetectedPatch {
        private readonly PatchDeploymentDetectedPatchAccessor _accessor;

        /// <summary>
        /// Instances are created only through Bind from a database row. Every property is read-only
        /// and reads through the accessor.
        /// </summary>
        private PatchDeploymentDetectedPatch(PatchDeploymentDetectedPatchAccessor accessor) {
            _accessor = accessor;
        }

        /// <summary>The completion code of an event detecting a patch.</summary>
        public CompletionCode CompletionCode {
            // The stored integer is cast directly to the enum, so a value with no named member
            // still comes through unchanged.
            get { return (CompletionCode)_accessor.CompletionCode; }
        }

        /// <summary>The id of the patch.</summary>
        internal long DetectedPatchId {
            get { return _accessor.DetectedPatchId; }
        }

        /// <summary>The error code when deploying a patch.</summary>
        public int? ErrorCode {
            get { return _accessor.ErrorCode; }
        }

        /// <summary>Any message associated with the error.</summary>
        public string ErrorNote {
            get { return _accessor.ErrorNote; }
        }

        /// <summary>The step number that an error occurred on.</summary>
        public byte? ErrorStep {
            // Null when no error step was recorded.
            get { return _accessor.ErrorStep; }
        }

        /// <summary>The time the patch finished installing on the node.</summary>
        public DateTime? InstallEndedOn {
            // Both install times are nullable, because a patch may not have started or finished
            // installing.
            get { return _accessor.InstallEndedOn; }
        }

        /// <summary>The time the patch started installing on the node.</summary>
        public DateTime? InstallStartedOn {
            get { return _accessor.InstallStartedOn; }
        }

        internal static PatchDeploymentDetectedPatch Bind(PatchDeploymentDetectedPatchAccessor accessor) =>
            new(accessor);
    }
}
