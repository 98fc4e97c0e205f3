namespace MELRERO.Engines.Policy.SafeReboot
{
    /// <summary>
    /// Specifies the power state in which to postpone a reboot.
    /// </summary>
    /// <remarks>
    /// In PSToolkit, a <c>Reboot</c> PowerState indicates a default action. As of 9.3, the policy does not require a specific action, and thus the Reboot PowerState has been moved to a separate boolean value <c>WillAttemptToReboot</c>
    /// </remarks>
    public enum TargetPowerState
    {
        /// <summary>
        /// The machine will stay powered on for the given time.
        /// </summary>
        StayOnline,

        /// <summary>
        /// THe machine will attempt to sleep for the given time.
        /// </summary>
        Sleep,

        /// <summary>
        /// THe machine will attempt to hibernate for the given time.
        /// </summary>
        Hibernate,

        /// <summary>
        /// The machine will attempt to shutdown at the given time.
        /// </summary>
        Shutdown,

        /// <summary>
        /// The machine will attempt to restart at the given time.
        /// </summary>
        Restart,

        /// <summary>
        /// The machine will attempt to restart and then sleep at the given time.
        /// </summary>
        RestartThenSleep,

        /// <summary>
        /// The machine will attempt to restart and then hibernate at the given time.
        /// </summary>
        RestartThenHibernate,

        /// <summary>
        /// The machine will attempt to restart and then shutdown at the given time.
        /// </summary>
        RestartThenShutdown,
    }
}
