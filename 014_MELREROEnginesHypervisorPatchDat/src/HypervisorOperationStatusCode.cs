namespace MELRERO.Engines.HypervisorPatch.Data
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Specifies the type of HypervisorOperationStatus.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Value of status can not have multiple results.")]
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "Not Necessary")]
    public enum HypervisorOperationStatusCode
    {
        /// <summary>
        /// Unknown error.
        /// </summary>
        UnknownError = -1,

        /// <summary>
        /// No error. Represents a default value. Typically is not returned to users in a 
        /// HypervisorOperationMessage.
        /// </summary>
        None = 0,

        /// <summary>
        /// Gathering host information
        /// </summary>
        GatheringHostInformation = 1,

        /// <summary>
        /// Cancelling operation
        /// </summary>
        Canceling = 2,

        /// <summary>
        /// Starting patch scan
        /// </summary>
        StartingPatchScan = 3,

        /// <summary>
        /// Metadata download error
        /// </summary>
        MetadataDownloadError = 4,

        /// <summary>
        /// Connecting to...
        /// </summary>
        ConnectingTo = 5,

        /// <summary>
        /// Patch scan complete
        /// </summary>
        PatchScanComplete = 6,

        /// <summary>
        /// Starting patch deployment
        /// </summary>
        StartingPatchDeployment = 7,

        /// <summary>
        /// Checking installation criteria
        /// </summary>
        CheckInstallationCriteria = 8,

        /// <summary>
        /// Staging bundles.
        /// </summary>
        StageBulletins = 9,

        /// <summary>
        /// Bulletins <b>{list}</b> selected.
        /// </summary>
        BulletinsSelected = 10,

        /// <summary>
        /// All bulletins selected.
        /// </summary>
        AllBulletinsSelected = 11,

        /// <summary>
        /// Installing bundle {id}
        /// </summary>
        InstallingBundle = 12,

        /// <summary>
        /// Bundle {id} installed successfully
        /// </summary>
        BundleInstallationSuccess = 13,

        /// <summary>
        /// Message Level, means the message is informational.
        /// </summary>
        Informational = 14,

        /// <summary>
        /// Bundle MessageLevel, means the operation completed.
        /// </summary>
        Complete = 15,

        /// <summary>
        /// Bundle MessageLevel, means the status is a failure.
        /// </summary>
        Failed = 16,

        /// <summary>
        /// BundlesNeedsReboot
        /// </summary>
        NeedsRebootResult = 80,

        /// <summary>
        /// BundlesNeedsReboot
        /// </summary>
        HostRestartResult = 81,

        /// <summary>
        /// Unable to parse scanning results, HostScanning operation failed.
        /// </summary>
        HostScanningError = 1020,

        /// <summary>
        /// Bulletin not found
        /// </summary>
        ErrorBulletinNotFound = 2001,

        /// <summary>
        /// Failed to enter maintenance mode.
        /// </summary>
        ErrorFailedToEnterMaintenanceMode = 2002,

        /// <summary>
        /// Errors occured while staging bulletins.
        /// </summary>
        ErrorsOccurredWhileStaging = 2003,

        /// <summary>
        /// Failed to exit maintenance mode.
        /// </summary>
        ErrorFailedToExitMaintenanceMode = 2004,

        /// <summary>
        /// Restart prohibited.
        /// </summary>
        ErrorRestartProhibited = 2005,

        /// <summary>
        /// Errors occurred while installing bundle.
        /// </summary>
        ErrorsOccurredWhileInstalling = 2006,

        /// <summary>
        /// All bulletins are installed.
        /// </summary>
        ErrorAllBulletinsAreInstalled = 2007,

        /// <summary>
        /// Confirmation for put the host into maintenance mode is missing.
        /// </summary>
        ErrorMaintenanceModeWillNotSucceed = 2008,

        /// <summary>
        /// Waiting for host connection.
        /// </summary>
        ErrorWaitingForHostConnection = 2009,

        /// <summary>
        /// Input Parameter ERR.
        /// </summary>
        ErrorInputParameterError = 2010,

        /// <summary>
        /// Error powering on virtual machines.
        /// </summary>
        ErrorPoweringOnVirtualMachines = 2011,

        /// <summary>
        /// The code to enable the cancel button.
        /// </summary>
        CodeEnableCancel = 9998,

        /// <summary>
        /// The code to disable the cancel button
        /// </summary>
        CodeDisableCancel = 9999,

        /// <summary>
        /// ESX returned an unknown hypervisor version.
        /// </summary>
        ErrorHypervisorVersionNotSupported = -1003,

        /// <summary>
        /// The specified host was not found.
        /// </summary>
        ErrorHostNotFound = -1002,

        /// <summary>
        /// Could not head the remote metadata file.
        /// </summary>
        ErrorFailedToLoadCatalog = -1004,

        /// <summary>
        /// Scanning or deployment failed to connect to one or more hosts.
        /// </summary>
        ErrorConnectionFailed = -1005,

        /// <summary>
        /// No scanning results were available.
        /// </summary>
        ErrorNoScanResult = -1006,

        /// <summary>
        /// The operation was cancelled.
        /// </summary>
        ErrorOperationCanceled = -1007,

        /// <summary>
        /// One or more of the specified updates failed to install.
        /// </summary>
        ErrorBundleInstallationFailed = -1008,

        /// <summary>
        /// Error parsing the scan or remote catalog result.
        /// </summary>
        ParsingError = -2000,
        AllBulletins,
        AttachingDepots,
        CompleteWithoutErrors,
        DeploymentCompletedSuccessfully,
        Error,
        ErrorHypervisorConfiguration,
        Finished,
        InstallingBulletins,
        NamedBulletin,
        PatchScanResults,
        ScanErrors,
        UnableToRetrieveHypervisorConfiguration,
    }

    /// <summary>
    /// Specifies the level of a patch status message.
    /// </summary>
    public enum HypervisorOperationMessageLevel
    {
        /// <summary>
        /// No message level. Represents a default value, typically is not returned to users in a HypervisorOperationStatus.
        /// </summary>
        None = 0,

        /// <summary>
        /// Message Level, means Informational only.
        /// </summary>
        Informational,

        /// <summary>
        /// Message Level, means the message is a failure.
        /// </summary>
        Failed,

        /// <summary>
        /// Message Level, means the operation completed.
        /// </summary>
        Complete
    }

    /// <summary>
    /// Represents the category of a bulletin.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]
    public enum BulletinCategory
    {
        /// <summary>
        /// None. Represents a default value, should not be seen in user output.
        /// </summary>
        None = 0,

        /// <summary>
        /// Unknown category.
        /// </summary>
        Unknown = 1,

        /// <summary>
        /// General category.
        /// </summary>
        General = 2,

        /// <summary>
        /// Critical category.
        /// </summary>
        Critical = 3,

        /// <summary>
        /// Security category.
        /// </summary>
        Security = 4,

        /// <summary>
        /// Enhancement category.
        /// </summary>
        Enhancement = 5,

        /// <summary>
        /// BugFix category.
        /// </summary>
        BugFix = 6,

        /// <summary>
        /// SecurityFix category.
        /// </summary>
        SecurityFix = 7,

        /// <summary>
        /// Miscellaneous category.
        /// </summary>
        Miscellaneous = 8
    }

    /// <summary>
    /// Represents the release type of a bulletin.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]
    public enum BulletinReleaseType
    {
        /// <summary>
        /// None. Default value, should not be seen in user output.
        /// </summary>
        None = 0,

        /// <summary>
        /// Unknown category.
        /// </summary>
        Unknown = 1,

        /// <summary>
        /// Patch release type.
        /// </summary>
        Patch = 2,

        /// <summary>
        /// Update release type.
        /// </summary>
        Update = 3,

        /// <summary>
        /// Rollup release type.
        /// </summary>
        Rollup = 4,

        /// <summary>
        /// Extension release type.
        /// </summary>
        Extension = 5
    }

    /// <summary>
    /// Represents the severity of a bulletin.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]
    public enum BulletinSeverity
    {
        /// <summary>
        /// None. Default value, should not be seen in user output.
        /// </summary>
        None = 0,

        /// <summary>
        /// Unknown severity.
        /// </summary>
        Unknown = 1,

        /// <summary>
        /// Critical severity.
        /// </summary>
        Critical = 2,

        /// <summary>
        /// Security severity.
        /// </summary>
        Security = 3,

        /// <summary>
        /// General severity.
        /// </summary>
        General = 4
    }

    /// <summary>
    /// Represents the urgency of a bulletin.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]
    public enum BulletinUrgency
    {
        /// <summary>
        /// None. Default value, should not be seen in user output.
        /// </summary>
        None = 0,

        /// <summary>
        /// Unkown urgency.
        /// </summary>
        Unknown = 1,

        /// <summary>
        /// Critical urgency.
        /// </summary>
        Critical = 2,

        /// <summary>
        /// Important urgency.
        /// </summary>
        Important = 3,

        /// <summary>
        /// Moderate urgency.
        /// </summary>
        Moderate = 4,

        /// <summary>
        /// Low urgency.
        /// </summary>
        Low = 5
    }

    /// <summary>
    /// Specifies the types of status codes that are returned from Host scanning and Host remediation operations
    /// </summary>
    public enum HypervisorPatchStatusType
    {
        /// <summary>
        /// Patch status code is the Run result status code.
        /// </summary>
        RunResult,

        /// <summary>
        /// Patch status code is the Machine result status code.
        /// </summary>
        MachineResult,

        /// <summary>
        /// Patch status code is the Machine operation start.
        /// </summary>
        MachineOperationStart,

        /// <summary>
        /// Patch status code is the Machine operation end.
        /// </summary>
        MachineOperationEnd,

        /// <summary>
        /// Patch status code is information from a Host scan.
        /// </summary>
        ScanInformation,

        /// <summary>
        /// Patch status code is information from a Host remediation.
        /// </summary>
        DeployInformation,

        /// <summary>
        /// Patch status code is the progress of an operation.
        /// </summary>
        ProgressStatus
    }
}
