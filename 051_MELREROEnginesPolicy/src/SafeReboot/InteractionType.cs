namespace MELRERO.Engines.Policy.SafeReboot
{
    /// <summary>
    /// Specifies how a reboot can be interacted with.
    /// </summary>
    /// <remarks>Shutdown can optionally be a safe shutdown.</remarks>
    public enum InteractionType
    {
        /// <summary>
        /// The operation will allow a reboot to observe the user rebooting the machine.
        /// </summary>
        /// <remarks>The agent will detect a log off event and attempt a reboot.</remarks>
        RebootOnLogOff,

        /// <summary>
        /// The operation will reboot after a given amount of time.
        /// </summary>
        /// <remarks>The operation will not allow the end-user to cancel the reboot.</remarks>
        RebootAfterSpecifiedTime,

        /// <summary>
        /// The operation will reboot at a specific given time.
        /// </summary>
        /// <remarks>The operation will not allow the end-user to cancel the reboot.</remarks>
        RebootAtSpecifiedDateAndTime
    }
}
