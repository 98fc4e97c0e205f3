namespace MELRERO.UI.Controllers.Credentials
{
    /// <summary>
    /// Results of testing a credential on the local machine.
    /// </summary>
    public enum TestCredentialResult
    {
        /// <summary>
        /// The credential is valid.
        /// </summary>
        ValidCredential,

        /// <summary>
        /// The credential is invalid.
        /// </summary>
        InvalidCredential,

        /// <summary>
        /// The credential could not be used to log on the local host.
        /// </summary>
        LogOnFailed,
        Ok = ValidCredential,
        NotValidCredential = InvalidCredential,
        FailedLogOn = LogOnFailed
    }
}
