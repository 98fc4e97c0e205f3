namespace MELRERO.Engines.Workflow.Power
{
    using System;
    using System.Net;

    using Client.Power;
    using MELRERO.Core;
    using Virtual.Vim;

    /// <summary>
    /// Provides information about a virtual machine that is scheduled for a power state change.
    /// </summary>
    internal sealed class VirtualPowerStateInfo
    {
        #region Fields

        private readonly PowerStateAction _action;
        private readonly IPAddress _ipAddress;
        private readonly VirtualMachine _virtualMachine;
        private readonly Guid _machineUid;
        private readonly Guid _deploymentId;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualPowerStateInfo"/> class.
        /// </summary>
        /// <param name="virtualMachine">The <see cref="VirtualMachine"/> that corresponds to the machine.</param>
        /// <param name="machineId">The unique identifier for the machine.</param>
        /// <param name="deploymentId">The reference id of the deployment.</param>
        /// <param name="action">The <see cref="PowerStateAction"/>.</param>
        private VirtualPowerStateInfo(VirtualMachine virtualMachine, Guid machineId, Guid deploymentId, PowerStateAction action)
        {
            // The caller must pass a non-null virtual machine; CreatePowerOnInfo checks this.
            _virtualMachine = virtualMachine;
            _machineUid = machineId;
            _deploymentId = deploymentId;
            _action = action;

            // The IP address stays null when the guest reports no IP.
            if (virtualMachine.Guest?.IP != null)
            {
                // Text that does not parse leaves the address null, and no exception is thrown.
                IPAddress.TryParse(virtualMachine.Guest.IP.Trim(), out var ipAddress);

                // Wildcard, "none" and loopback addresses, both IPv4 and IPv6, are discarded. They
                // cannot reach the guest from another machine, so callers get null instead.
                if (ipAddress != null && (ipAddress.Equals(IPAddress.Any) || ipAddress.Equals(IPAddress.None) || ipAddress.Equals(IPAddress.IPv6Any) || ipAddress.Equals(IPAddress.IPv6None) ||
                    ipAddress.Equals(IPAddress.Loopback) || ipAddress.Equals(IPAddress.IPv6Loopback)))
                {
                    ipAddress = null;
                }

                _ipAddress = ipAddress;
            }
        }

        #endregion

        #region Properties

        public PowerStateAction Action => _action;

        public IPAddress IPAddress => _ipAddress;

        public VirtualMachine VirtualMachine => _virtualMachine;
        public Guid MachineUid => _machineUid;
        public Guid DeploymentId => _deploymentId;
        #endregion

        #region Methods

        /// <summary>
        /// Creates a <see cref="VirtualPowerStateInfo"/> object.
        /// </summary>
        /// <param name="virtualMachine">The <see cref="VirtualMachine"/> that corresponds to the machine.</param>
        /// <param name="machineId">The unique identifier for the machine.</param>
        /// <param name="deploymentId">The reference id of the deployment.</param>
        /// <param name="action">The action.</param>
        /// <returns>An instance of a <see cref="VirtualPowerStateInfo"/> object.</returns>
        internal static VirtualPowerStateInfo CreatePowerOnInfo(VirtualMachine virtualMachine, Guid machineId, Guid deploymentId, PowerStateAction action)
        {
            Argument.NotNull(virtualMachine, "virtualMachine");

            return new VirtualPowerStateInfo(virtualMachine, machineId, deploymentId, action);
        }

        #endregion
    }
}
