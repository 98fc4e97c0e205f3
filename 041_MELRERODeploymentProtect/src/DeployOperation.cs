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
        DownloadPatchCompleteErrorsOccurred,

        // The names the console, the service API and the PowerShell module use for the same kinds.
        DownloadSuccess = DownloadPatchesComplete,
        WorkComplete = DownloadPatchCompleteErrorsOccurred,
        WorkflowComplete = DownloadPatchCompleteErrorsOccurred,
        DeployError = Error,

        /// <summary>
        /// Status text
        /// </summary>
        Status = 7,

        /// <summary>
        /// Exception
        /// </summary>
        Exception = 8,

        /// <summary>
        /// Download skipped
        /// </summary>
        DownloadSkipped = 9,

        /// <summary>
        /// Failed
        /// </summary>
        Failed = 10,

        /// <summary>
        /// Halted
        /// </summary>
        Halted = 11,

        /// <summary>
        /// Reboot failed
        /// </summary>
        RebootFailed = 12,

        /// <summary>
        /// Authentication error
        /// </summary>
        AuthenticationError = 13
    }
}
