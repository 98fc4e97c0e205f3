namespace MELRERO.Data.Protect.Deployments
{
    #region Using
    #endregion

    using System;
    using System.Collections.Generic;
    using MELRERO.Data.Protect.Deployments.DbAccess;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.Data.Protect.Machines.DbAccess;

    /// <summary>
    /// Provides patch deployment and machine deployment status details for a given tracking number
    /// </summary>
    /// <threadsafety instance="false" static="false"/>
    public sealed class DeploymentTrackingModel
    {
        #region Data
        private readonly IReadOnlyList<MachineDeploymentModel> _machineDeploymentModels;
        private readonly IReadOnlyList<DeploymentTarget> _machines;
        private readonly IReadOnlyList<DeploymentTrackingInfo> _patchStatus;
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new empty instance of <see cref="DeploymentTrackingModel"/>
        /// </summary>
        public DeploymentTrackingModel()
            : this(Array.Empty<MachineDeploymentModel>(),  Array.Empty<DeploymentTrackingInfo>(), Array.Empty<DeploymentTarget>())
        {
        }

        private DeploymentTrackingModel(
            IReadOnlyList<MachineDeploymentModel> machineDeploymentModels,
            IReadOnlyList<DeploymentTrackingInfo> deploymentTrackingInfos,
            IReadOnlyList<DeploymentTarget> machines)
        {
            _machineDeploymentModels = machineDeploymentModels;
            _patchStatus = deploymentTrackingInfos;
            _machines = machines;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A list of machine deployment models with corresponding machine Id
        /// </summary>
        public IReadOnlyList<MachineDeploymentModel> MachineDeploymentModels
        {
            get
            {
                return _machineDeploymentModels;
            }
        }

        /// <summary>
        /// List of machine with the corresponding deployment target id
        /// </summary>
        public IReadOnlyList<DeploymentTarget> Machines
        {
            get
            {
                return _machines;
            }
        }

        /// <summary> 
        /// Detailed tracking information on the patches specified for the deployment.
        /// </summary> 
        public IReadOnlyList<DeploymentTrackingInfo> PatchStatus
        {
            get
            {
                return _patchStatus;
            }
        }
        #endregion

        internal static DeploymentTrackingModel Bind(
            IList<MachineDeploymentKeyAccessor> machineDeploymentKeys,
            IList<MachineDeploymentStatusAccessor> machineDeploymentStatuses,
            IList<DeploymentTrackingInfoAccessor> patchStatus,
            IList<DeploymentTargetAccessor> machines)
        {
            // Targets are bound once and reused both for the machine list and for joining against
            // the machine deployment keys, so both views share the same instances.
            var deploymentTargets = DeploymentTarget.Bind(machines);

            // Argument order here follows the private constructor, which takes tracking info
            // second and machines third; swapping the last two would not compile since the types
            // differ.
            return
                new DeploymentTrackingModel(
                    MachineDeploymentModel.Bind(deploymentTargets, machineDeploymentKeys, machineDeploymentStatuses),
                    DeploymentTrackingInfo.Bind(patchStatus),
                    deploymentTargets);
        }
    }
}
