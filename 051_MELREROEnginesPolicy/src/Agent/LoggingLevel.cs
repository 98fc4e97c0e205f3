namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Specifies how much data the agent logs.
    /// </summary>
    public enum LoggingLevel
    {
        /// <summary>
        /// Debugging information is logged, allowing the most precise diagnosis of a problem with the agent.
        /// </summary>
        /// <remarks>This setting may record a large amount of information and should only be used for debugging.</remarks>
        All = 0,

        /// <summary>
        /// Only a record of major activities is logged. Warnings, errors, and severe errors are logged along with the reason.
        /// </summary>
        Basic = 1,
        Verbose = All,
        Normal = Basic,
        Default = Basic,

        /// <summary>
        /// Nothing is logged.
        /// </summary>
        Disabled = 2
    }
}
