namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// Result of checking whether a file to be deployed is present on the machine and signed.
    /// </summary>
    public enum FileSignatureTestResult
    {
        /// <summary>
        /// Indicates the file to be deployed missing from the machine
        /// </summary>
        Missing,

        /// <summary>
        /// Indicates that the file to be deployed was found
        /// </summary>
        Found,

        /// <summary>
        /// Indicates that the file to be deployed was found but not signed.
        /// </summary>
        FoundNotSigned,

        /// <summary>
        /// Indicates the error occured.
        /// </summary>
        Error
    }
}
