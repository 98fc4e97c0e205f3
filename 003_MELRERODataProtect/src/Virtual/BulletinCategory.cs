namespace MELRERO.Data.Protect.Virtual
{
    /// <summary>
    /// Defines values that categorize a bulletin.
    /// </summary>
    public enum BulletinCategory
    {
        /// <summary>
        /// The category is unknown.
        /// </summary>
        None = 0,

        /// <summary>
        /// The category is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// A generally useful patch or update.
        /// </summary>
        General,

        /// <summary>
        /// A patch or update that addresses a critical condition.
        /// </summary>
        Critical,

        /// <summary>
        /// A patch or update that affects security.
        /// </summary>
        Security,

        /// <summary>
        /// A patch or update that enhances a previously provided feature or functionality.
        /// </summary>
        Enhancement,

        /// <summary>
        /// A bug fix.
        /// </summary>
        BugFix,

        /// <summary>
        /// A bug fix that addresses a specific issue with security.
        /// </summary>
        SecurityFix,

        /// <summary>
        /// Construed use for patches or updates, such as in a mandatory cumulative rollup.
        /// </summary>
        Miscellaneous,
        OtherIdenticalUAU,
        SecurityHostPatch,
        SecurityHostUpgrade,
        SecurityIdenticalUAU,
        // The names the console's forms use.
        Driver = 13,
        Firmware = 14,
        Optional = 15,
        SecurityAndBugFix = 16,
        Update = 17,
    }
}
