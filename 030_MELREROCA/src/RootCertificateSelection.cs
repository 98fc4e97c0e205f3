namespace MELRERO.CA
{
    /// <summary>
    /// Identifies the Root Authority selector.
    /// </summary>
    public enum RootCertificateSelection
    {
        /// <summary>
        /// Current is the installed root; Pending is the root awaiting reissue.
        /// </summary>
        Current = 0,
        Pending = 1,
    };
}
