using System;

namespace MELRERO.Engines.Policy.SafeReboot
{
    /// <summary>
    /// Specifies the source of a reboot.
    /// </summary>
    public enum SafeRebootRequestor
    {
        /// <summary>
        /// The request could not initialized with a requestor, or it is one the Agent does not recognize.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The requestor is the patch management function on the agent.
        /// </summary>
        PatchManagement = 1,

        /// <summary>
        /// The requestor is the power management function of the agent.
        /// </summary>
        PowerManagement = 2,

        /// <summary>
        /// A power state change the console sends: the power management function's requestor.
        /// </summary>
        PowerStateChange = PowerManagement,

        /// <summary>
        /// The requestor is the threat-protection function of the agent.
        /// </summary>
        /// <remarks>Obsolete as of 9.3. Deprecated the old Antimalware/Filter module in the agent.</remarks>
        [Obsolete("Deprecated in 9.3.")]
        ThreatProtection = 3,

        /// <summary>
        /// The requestor is the asset management function of the agent.
        /// </summary>
        AssetManagement = 4,

        /// <summary>
        /// The requestor is the automated agent updater.
        /// </summary>
        AgentUpdater = 5
    }
}
