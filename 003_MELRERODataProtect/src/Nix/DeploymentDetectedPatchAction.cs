/*
 * Wraps a PatchDeploymentDetectedPatchActionAccessor, either as a read model for loaded rows or as
 * a new action waiting to be inserted. Rows from storage go through Bind and the private
 * constructor. New actions start with placeholder ids of -1 until PrepareForInsert sets the parent
 * detected-patch id and hands back the same accessor for saving.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Nix.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Data.Protect.Nix
{
    public sealed class DeploymentDetectedPatchAction
    {
        #region Fields

        private readonly PatchDeploymentDetectedPatchActionAccessor _accessor;
        #endregion

        #region Constructors

        /// <summary>
        /// Used only by Bind; the accessor is kept as given, not copied.
        /// </summary>
        private DeploymentDetectedPatchAction(PatchDeploymentDetectedPatchActionAccessor accessor)
        {
            _accessor = accessor;
        }

        public DeploymentDetectedPatchAction(String name, String fullName, ActionState actionState, DateTime? installedOn, bool isDependency)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNullOrEmpty(fullName, nameof(fullName));

            // Id and PatchDeploymentDetectedPatchId start at -1, and only the parent id is later
            // set, by PrepareForInsert; the action state is stored as a byte.
            _accessor = new PatchDeploymentDetectedPatchActionAccessor
            {
                Id = -1,
                FullName = fullName,
                InstalledOn = installedOn,
                IsDependency = isDependency,
                Name = name,
                PatchDeploymentDetectedPatchId = -1,
                State = (byte)actionState
            };
        }
        #endregion

        #region Properties

        /// <summary>
        /// ActionState and State read the same byte field, cast to two different enums.
        /// </summary>
        public ActionState ActionState => (ActionState)_accessor.State;

        public string CurrentRelease
        {
            get => _accessor.CurrentRelease;
            set => _accessor.CurrentRelease = value;
        }

        public string CurrentVersion
        {
            get => _accessor.CurrentVersion;
            set => _accessor.CurrentVersion = value;
        }
        public string FullName => _accessor.FullName;

        public long Id => _accessor.Id;

        public DateTime? InstalledOn => _accessor.InstalledOn;

        public bool IsDependency => _accessor.IsDependency;

        public string Name => _accessor.Name;

        public long PatchDeploymentDetectedPatchId => _accessor.PatchDeploymentDetectedPatchId;

        public string PreviousRelease
        {
            get => _accessor.PreviousRelease;
            set => _accessor.PreviousRelease = value;
        }

        public string PreviousVersion
        {
            get => _accessor.PreviousVersion;
            set => _accessor.PreviousVersion = value;
        }

        public InstallState State => (InstallState)_accessor.State;
        #endregion

        #region Methods

        internal static IReadOnlyList<DeploymentDetectedPatchAction> Bind(IEnumerable<PatchDeploymentDetectedPatchActionAccessor> accessors)
        {
            // ToArray materializes the sequence once, so each accessor is wrapped exactly once.
            return accessors.Select(item => new DeploymentDetectedPatchAction(item)).ToArray();
        }
        internal PatchDeploymentDetectedPatchActionAccessor PrepareForInsert(long id)
        {
            // Mutates and returns the wrapped accessor itself, so after this call
            // PatchDeploymentDetectedPatchId on this instance also reports id.
            _accessor.PatchDeploymentDetectedPatchId = id;
            return _accessor;
        }
        #endregion
    }
}
