namespace MELRERO.Engines.Policy.SafeReboot
{
    /// <summary>
    /// Describes how the reboot should be scheduled.
    /// </summary>
    public enum ScheduleType
    {
        /// <summary>
        /// The Agent should run this operation immediately.
        /// </summary>
        /// <remarks>This is a good option for deadline-driven scheduling.</remarks>
        Immediately,

        /// <summary>
        /// The Agent should run this operation after a specific amount of time.
        /// </summary>
        SpecifiedTime,

        /// <summary>
        /// The Agent should run this operation at a specific time.
        /// </summary>
        /// <remarks>Based on the Machine DateTime.</remarks>
        SpecifiedDateAndTime,

        /// <summary>The name the console's adapters use for <see cref="Immediately"/>.</summary>
        Immediate = Immediately
    }
}
