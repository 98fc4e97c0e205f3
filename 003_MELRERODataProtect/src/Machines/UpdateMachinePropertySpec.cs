/*
 * Holds the inputs of a bulk machine property update: the target machine ids, one
 * ManagedMachineDetails carrying the new values, and one flag per property saying whether it is
 * part of the update. The constructor checks the ids and details and then stores them with the
 * flags in readonly fields. Internal getters expose them to the rest of the assembly. The
 * collection and details object are stored as the references passed in, not copied.
 */
using System.Collections.Generic;
using MELRERO.Core;

namespace MELRERO.Data.Protect.Machines
{
    /// <summary>
    /// Spec class
    /// </summary>
    public sealed class UpdateMachinePropertySpec
    {
        #region Member variables and constructor

        /// <summary>
        /// Ids are kept exactly as given, with no sorting or duplicate removal here.
        /// </summary>
        private readonly IReadOnlyCollection<int> _machineIds;
        private readonly ManagedMachineDetails _managedMachineDetails;
        private readonly bool _shouldUpdateAssignedGroup;
        private readonly bool _shouldUpdateConnectionMethod;
        private readonly bool _shouldUpdateCriticality;
        private readonly bool _shouldUpdateCustom1;
        private readonly bool _shouldUpdateCustom2;
        private readonly bool _shouldUpdateCustom3;
        private readonly bool _shouldUpdateDeploymentDrive;
        private readonly bool _shouldUpdateRdpPort;

        /// <summary>
        /// The parameter order differs from the field order and most arguments are bools, so a
        /// caller must match positions exactly; the first argument is the deployment drive flag,
        /// not the machine ids.
        /// </summary>
        public UpdateMachinePropertySpec(bool shouldUpdateDeploymentDrive, bool shouldUpdateCriticality,
            IReadOnlyCollection<int> machineIds, ManagedMachineDetails managedMachineDetails, bool shouldUpdateCustom1,
            bool shouldUpdateCustom2, bool shouldUpdateCustom3, bool shouldUpdateAssignedGroup, bool shouldUpdateRdpPort,
            bool shouldUpdateConnectionMethod)
        {
            // Both checks run before any field is assigned, so bad input throws before the
            // instance is set up.
            Argument.NotNullOrEmpty(machineIds, nameof(machineIds));
            Argument.NotNull(managedMachineDetails, nameof(managedMachineDetails));

            _managedMachineDetails = managedMachineDetails;
            _shouldUpdateDeploymentDrive = shouldUpdateDeploymentDrive;
            _shouldUpdateCriticality = shouldUpdateCriticality;
            _shouldUpdateCustom1 = shouldUpdateCustom1;
            _shouldUpdateCustom2 = shouldUpdateCustom2;
            _shouldUpdateCustom3 = shouldUpdateCustom3;
            _shouldUpdateAssignedGroup = shouldUpdateAssignedGroup;
            _shouldUpdateRdpPort = shouldUpdateRdpPort;
            _shouldUpdateConnectionMethod = shouldUpdateConnectionMethod;

            _machineIds = machineIds;
        }

        internal ManagedMachineDetails Details => _managedMachineDetails;

        internal IReadOnlyCollection<int> MachineIds => _machineIds;

        internal bool ShouldUpdateAssignedGroup => _shouldUpdateAssignedGroup;

        internal bool ShouldUpdateConnectionMethod => _shouldUpdateConnectionMethod;

        internal bool ShouldUpdateCriticality => _shouldUpdateCriticality;

        internal bool ShouldUpdateCustom1 => _shouldUpdateCustom1;

        internal bool ShouldUpdateCustom2 => _shouldUpdateCustom2;

        internal bool ShouldUpdateCustom3 => _shouldUpdateCustom3;

        internal bool ShouldUpdateDeploymentDrive => _shouldUpdateDeploymentDrive;

        internal bool ShouldUpdateRdpPort => _shouldUpdateRdpPort;

        #endregion
    }
}
