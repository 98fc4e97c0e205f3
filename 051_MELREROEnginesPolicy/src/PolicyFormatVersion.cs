namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Specifies the version of the policy that is serialized.
    /// </summary>
    public enum PolicyFormatVersion
    {
        /// <summary>
        /// The format defined in the design document: Policy Protocol 3.0
        /// </summary>
        Version1,

        /// <summary>
        /// The policy format version 2.1.
        /// </summary>
        v2_1,

        /// <summary>
        /// The legacy format: the first one.
        /// </summary>
        Legacy = Version1
    }
}
