namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Defines when the agent will uninstall an Avira antimalware engine.
    /// </summary>
    public enum InstallBehavior
    {
        /// <summary>
        /// Uninstalls the Avira antimalware engine when the agent receives this policy during the next agent check-in.
        /// </summary>
        Normal,

        /// <summary>
        /// Uninstalls the Avira antimalware engine the next time the machine restarts, instead of online after the next agent check-in.
        /// </summary>
        DeferToShutdown
    }
}
