namespace MELRERO.Data.Protect.Virtual
{
    /// <summary>
    /// Defines values indicating the install state of a template.
    /// </summary>
    public enum InstallState
    {
        /// <summary>
        /// The state has not been populated.
        /// </summary>
        None = 0,

        /// <summary>
        /// The template is not installed.
        /// </summary>
        Uninstalled,

        /// <summary>
        /// The template is already installed.
        /// </summary>
        Installed,

        /// <summary>
        /// The is being installed to the virtual machine.
        /// </summary>
        Staged,

        /// <summary>
        /// The template was installed at one time but is no longer installed on the virtual machine.
        /// </summary>
        Retired,
        New,
        Upgrade,
        // The names the console's forms use.
        Missing = 7,
    }
}
