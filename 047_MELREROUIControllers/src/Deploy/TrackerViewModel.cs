using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Holds objects for tracker window.
    /// </summary>
    public sealed class TrackerViewModel
    {
        /// <summary>
        /// Holds a deployment machine lookup on id.
        /// </summary>
        private readonly ILookup<int, DeploymentTarget> _machinesByScanMachineId;

        /// <summary>
        /// The tracking window model
        /// </summary>
        private readonly DeploymentTrackingModel _model;

        /// <summary>
        /// Holds a lookup on patch and machine status so we don't iterate the whole list
        /// for every display change.
        /// </summary>
        private readonly ILookup<int, DeploymentTrackingInfo> _patchStatusByScanMachineId;

        /// <summary>
        /// Holds a lookup on deploymentId to uid
        /// </summary>
        private readonly Dictionary<int, Guid> _deploymentIdToUid = new Dictionary<int, Guid>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TrackerViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <exception cref="System.ArgumentNullException">model</exception>
        public TrackerViewModel(DeploymentTrackingModel model)
        {
            // A null model throws here; the lookups below need its collections.
            Argument.NotNull(model, "model");

            _model = model;

            // Lookups are built once; later changes to the model collections are not reflected in
            // them.
            _machinesByScanMachineId = _model.Machines.ToLookup(machine => machine.ScanMachineId);
            // Keyed by MachineId of each status entry, which is matched against scan machine ids
            // everywhere below.
            _patchStatusByScanMachineId = _model.PatchStatus.ToLookup(info => info.MachineId);

            // Builds the deployment id to uid map from the first status entry on the same machine
            // with that deployment id.
            foreach (var machineDeploymentModel in _model.MachineDeploymentModels)
            {
                int deployId = machineDeploymentModel.DeploymentId;
                // An unknown scan machine id gives an empty group from the lookup rather than
                // throwing.
                var status = _patchStatusByScanMachineId[machineDeploymentModel.ScanMachineId]
                    .FirstOrDefault(p => p.DeploymentId == deployId);

                // Entries without a uid are skipped, so FindUid returns Guid.Empty for those
                // deployments.
                if (status?.Uid != null)
                {
                    // If several machines share a deployment id, the last one visited sets the
                    // uid.
                    _deploymentIdToUid[deployId] = status.Uid;
                }
            }
        }

        public IReadOnlyList<MachineDeploymentModel> MachineDeploymentModels => _model.MachineDeploymentModels;

        internal IReadOnlyList<DeploymentTarget> Machines
        {
            get { return _model.Machines; }
        }

        public IReadOnlyList<DeploymentTrackingInfo> PatchStatus
        {
            get { return _model.PatchStatus; }
        }

        /// <summary>
        /// Finds the patches.
        /// </summary>
        /// <param name="scanMachineId">The scan machine identifier.</param>
        /// <param name="deploymentId">The deployment identifier.</param>
        /// <returns>The patches.</returns>
        public IReadOnlyList<DeploymentTrackingInfo> FindPatches(int scanMachineId, int deploymentId)
        {
            // An unknown machine or deployment gives an empty list, never null.
            return _patchStatusByScanMachineId[scanMachineId]
                .Where(machineItem => machineItem.DeploymentId == deploymentId)
                .AsReadOnlyList();
        }

        /// <summary>
        /// Gets the deployments status using machineId.
        /// </summary>
        /// <param name="scanMachineId">The scan machine identifier.</param>
        /// <returns>
        /// Collection of items located in tracker window
        /// </returns>
        public IReadOnlyList<DeploymentTrackingInfo> FindPatches(int scanMachineId)
        {
            return _patchStatusByScanMachineId[scanMachineId].AsReadOnlyList();
        }

        /// <summary>
        /// Finds the targets by scan machine identifier.
        /// </summary>
        /// <param name="scanMachineId">The scan machine identifier.</param>
        /// <returns>
        /// The targets for a deployment
        /// </returns>
        public IReadOnlyList<DeploymentTarget> FindTargetsByScanMachineId(int scanMachineId)
        {
            // An unknown scan machine id gives an empty list.
            return _machinesByScanMachineId[scanMachineId].AsReadOnlyList();
        }

        /// <summary>
        /// Finds the uid, given a deployment id.
        /// </summary>
        /// <param name="deploymentId">The deployment identifier.</param>
        /// <returns>The uid.</returns>
        public Guid FindUid(int deploymentId)
        {
            // Guid.Empty means no uid was recorded for this deployment.
            return _deploymentIdToUid.TryGetValue(deploymentId, out var result) ? result : Guid.Empty;
        }
    }
}
