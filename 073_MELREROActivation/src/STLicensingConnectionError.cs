namespace MELRERO.Activation
{
    /// <summary>
    /// Connection errors
    /// </summary>
    internal enum STLicensingConnectionError
    {
        /// <summary>
        /// No error occurred
        /// </summary>
        None,
        /// <summary>
        /// An unknown error occurred while trying to contact the licensing server
        /// </summary>
        Unknown,
        /// <summary>
        /// Connecting to the licensing server timed out
        /// </summary>
        ConnectionTimeout
    }
}
