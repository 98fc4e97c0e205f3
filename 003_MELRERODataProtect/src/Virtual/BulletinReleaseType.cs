namespace MELRERO.Data.Protect.Virtual
{
    /// <summary>
    /// Defines values describing the type of a release.
    /// </summary>
    public enum BulletinReleaseType
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        None = 0,

        /// <summary>
        /// An unknown type was provided.
        /// </summary>
        Unknown,

        /// <summary>
        /// A patch or fix for a virtual server.
        /// </summary>
        Patch,

        /// <summary>
        /// A major update for a virtual server.
        /// </summary>
        Update,

        /// <summary>
        /// A collection of patches and fixes for virtual servers.
        /// </summary>
        Rollup,

        /// <summary>
        /// An optional enhancement for a virtual server.
        /// </summary>
        Extension
    }
}
