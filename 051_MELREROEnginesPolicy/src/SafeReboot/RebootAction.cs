namespace MELRERO.Engines.Policy.SafeReboot
{
    /// <summary>
    /// Specifies how the reboot behaves relative to the result of the operation.
    /// </summary>
    public enum RebootAction
    {
        /// <summary>
        /// Never perform the reboot.
        /// </summary>
        /// <remarks>The currently running operation will return the result to the server and move onto the reboot operation.
        /// If there are operations following it; those not dependent on Never performing the reboot will be executed.</remarks>
        Never,

        /// <summary>
        /// Perform the reboot only if the operation requires a restart, or exits with an exit code that is not 0.
        /// </summary>
        WhenRequired,

        /// <summary>
        /// Always perform the reboot.
        /// </summary>
        Always,

        /// <summary>The name the console's adapters use for <see cref="Never"/>.</summary>
        None = Never
    }
}
