namespace MELRERO.Net.Ssh
{
    /// <summary>
    /// Represents a progress type as a result of a SEXEC operation.
    /// </summary>
    public enum SexecProgressType
    {
        /// <summary>
        /// The standard out operation.
        /// </summary>
        StandardOut,

        /// <summary>
        /// The standard error operation.
        /// </summary>
        StandardError
    }
}
