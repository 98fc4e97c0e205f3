namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// Kind of outcome or message recorded for a deployment run. FailedStart means a new run did
    /// not begin because the previous run did not finish.
    /// </summary>
    public enum DeployOperation
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Error
        /// </summary>
        Error,

        /// <summary>
        /// Notification
        /// </summary>
        Notification,

        /// <summary>
        /// Failed to start because the previous run did not successfully complete.
        /// </summary>
        FailedStart,

        /// <summary>
        /// Warning
        /// </summary>
        Warning,

        /// <summary>
        /// Download Complete
        /// </summary>
        DownloadPatchesComplete,

        /// <summary>
        /// Download Complete - Errors Occurred
        /// </summary>
        DownloadPatchCompleteErrorsOccurred
    }
}
