namespace MELRERO.Deployment.Protect
{
    using MELRERO.Core;
    using MELRERO.Core.Messaging;

    /// <summary>
    /// The messages indicating that there was an issue with the licenes counts.
    /// </summary>
    public sealed class DeploymentSeatExceededMessage : Message
    {
        /// <summary>
        /// Counts only the machines beyond the licensed seat limit, not the total number of
        /// targeted machines.
        /// </summary>
        private readonly int _machinesAboveLicenseCount;

        /// <summary>
        /// Initializes a new DeploymentSeatExceededMessage.
        /// </summary>
        /// <param name="machinesAboveLicenseCount">
        /// Indicates the number of machines that are over the license limit.
        /// </param>
        public DeploymentSeatExceededMessage(int machinesAboveLicenseCount)
        {
            // The value is stored as given, with no range check.
            _machinesAboveLicenseCount = machinesAboveLicenseCount;
        }

        /// <summary>
        /// Indicates the number of machines that are over the license limit.
        /// </summary>
        public int MachinesAboveLicenseCount
        {
            get { return _machinesAboveLicenseCount; }
        }
    }
}
