namespace MELRERO.Data.Protect.Virtual
{
    /// <summary>
    /// Defines values that rate the severity of a bulletin.
    /// </summary>
    public enum BulletinSeverity
    {
        /// <summary>
        /// Unknown security value.
        /// </summary>
        None = 0,

        /// <summary>
        /// Unknown security value.
        /// </summary>
        Unknown,

        /// <summary>
        /// The bulletin describes a critical patch.
        /// </summary>
        Critical,

        /// <summary>
        /// The bulletin describes a security patch that's described as important but isn't critical.
        /// </summary>
        Security,

        /// <summary>
        /// The bulletin describes any other type of security update.
        /// </summary>
        General
    }
}
