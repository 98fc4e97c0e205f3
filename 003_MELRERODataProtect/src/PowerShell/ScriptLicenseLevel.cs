namespace MELRERO.Data.Protect.PowerShell
{
    /// <summary>
    /// The values represent the minimum level for item license
    /// </summary>
    public enum ScriptLicenseLevel
    {
        /// <summary>
        /// None is below Free, so it ranks under every licensed level.
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates that a licensed "MELRERO-functions" script will run for
        /// patch feature
        /// </summary>
        Free = 1,
        /// <summary>
        /// Indicates that a licensed "MELRERO-functions" script will run for
        /// patch feature
        /// </summary>
        Basic = 2,
        /// <summary>
        /// Indicates that a licensed powershell script will run for
        /// core feature
        /// </summary>
        Premium = 3,
        // The level the business objects give scripts a user imports.
        ServerTools = 4
    } //End enum ScriptLicenseLevel
} //End namespace PowerShell
