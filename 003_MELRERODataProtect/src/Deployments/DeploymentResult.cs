using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// This enumeration represents Deployment Status Codes.
    /// These codes should never be created in user code so are not localized.
    /// Values in this enum also represent values in error code file named ScriptErrorCode.erc.
    /// </summary>
    [SuppressMessage("ReSharper", "CommentTypo")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [SuppressMessage("ReSharper", "BuiltInTypeReferenceStyle")]
    public enum DeploymentResult
    {
        /// <summary>
        /// This code indicates an invalid state on the the server side.
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// This code is set when a deployment has not been attempted.
        /// </summary>
        None = 0,

        /// <summary>
        /// This code indicates that a deployment has failed.
        /// </summary>
        Failed = 1,

        /// <summary>
        /// This code indicates that deployment or installation files have been copied to
        /// their destination but execution has not occurred.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        Copied = 2,

        /// <summary>
        /// This code indicates that the job for this deployment was successfully accepted
        /// by the target machine's Task Scheduler.
        /// </summary>
        Scheduled = 3,

        /// <summary>
        /// This code indicates that the job for this deployment is executing.
        /// </summary>
        Executing = 4,

        /// <summary>
        /// This code indicates that the job for this deployment has completed.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        Executed = 5,

        /// <summary>
        /// This code indicates that the job for this deployment has completed but requires
        /// a reboot before the patch is installed.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        PendingReboot = 6,

        /// <summary>
        /// This code indicates that, during the latest rescan, the to-be-deployed patch was not found.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        VerifiedMissing = 7,

        /// <summary>
        /// This code indicates that, during the latest rescan, the latest rescan showed that the machine no
        /// longer met criteria that required patching.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        VerifiedFixed = 8,

        /// <summary>
        /// This code indicates that the record for this deployment has a corresponding status, but no result.
        /// Result is an optional attribute for deployment status.
        /// Nothing sets this value today.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        [SuppressMessage("ReSharper", "BuiltInTypeReferenceStyle")]
        UnableToVerify = 9,

        /// <summary>
        /// This code indicates that the job for this deployment has been canceled.
        /// </summary>
        Canceled = 10,

        /// <summary>
        /// This code indicates that the job for this deployment has completed but not verified.
        /// </summary>
        CompleteNotVerified = 11,

        /// <summary>
        /// This code indicates that the job for this deployment has been initiated and the job was copied
        /// to the remote machine. Javelina is waiting for the rescan to occur so it can determine
        /// the deployment results (VerifiedMissing, VerifiedFixed, StillRequired or UnableToVerify)
        /// </summary>
        PendingRescan = 12,

        /// <summary>
        /// This code indicates that the job for this deployment has completed and a deployed item is no longer required
        /// but the require status is inferred on Javelina rather than the scan engine.
        /// </summary>
        InferredFixed = 13,

        /// <summary>
        /// Codes 20 to 30 are virtual machine workflow steps; their failures sit at 151 to 160.
        /// </summary>
        WaitForServer = 20,

        /// <summary>
        /// Initialize is the start of the virtual machine workflow.
        /// </summary>
        Initialize = 21,

        /// <summary>
        /// DisableNetwork pairs with DisableNetworkFailed at 151.
        /// </summary>
        DisableNetwork = 22,

        /// <summary>
        /// PowerOn pairs with PowerOnFailed at 152.
        /// </summary>
        PowerOn = 23,

        /// <summary>
        /// MonitorStatus pairs with the two credential failures at 153 and 154.
        /// </summary>
        MonitorStatus = 24,

        /// <summary>
        /// PowerOff pairs with PowerOffFailed at 155.
        /// </summary>
        PowerOff = 25,

        /// <summary>
        /// EnableNetwork pairs with EnableNetworkFailed at 156.
        /// </summary>
        EnableNetwork = 26,

        /// <summary>
        /// EnableSysprep pairs with EnableSysprepFailed at 157.
        /// </summary>
        EnableSysprep = 27,

        /// <summary>
        /// TakeSnapshot pairs with TakeSnapshotPostDeployFailed at 158.
        /// </summary>
        TakeSnapshot = 28,

        /// <summary>
        /// CleanupSnapshot pairs with CleanupSnapshotRemovalFailed at 159.
        /// </summary>
        CleanupSnapshot = 29,

        /// <summary>
        /// ConvertToTemplate pairs with ConvertToTemplateFailed at 160.
        /// </summary>
        ConvertToTemplate = 30,

        /// <summary>
        /// This code indicates that the download of patch files are being retried.
        /// </summary>
        PatchDownloadRetry = 31,

        /// <summary>
        /// Packaging comes before DeployingPackages at 33.
        /// </summary>
        BuildingDeploymentPackage = 32,

        /// <summary>
        /// This code indicates that Javelina is deploying the deployment package to job-relay agents.
        /// </summary>
        DeployingPackages = 33,

        /// <summary>
        /// This code indicates that Javelina's deploy is done, but final install is pending reboot.
        /// </summary>
        FinishedPendingReboot = 34,

        /// <summary>
        /// Codes 35 to 45 are detailed progress steps; they all fall below MinimumDetailStatus at
        /// 80.
        /// </summary>
        DownloadedFile = 35,

        /// <summary>
        /// A rescan is running to verify the deployment result.
        /// </summary>
        RescanInProgress = 36,

        /// <summary>
        /// Files are being downloaded as a group, finishing as code 41 or 42.
        /// </summary>
        DownloadingFiles = 37,

        /// <summary>
        /// Download of a single file has started; this code is paired with 39 and 40.
        /// </summary>
        FileDownloadStarted = 38,

        /// <summary>
        /// A single file failed to download; the overall result still comes from 41 or 42.
        /// </summary>
        FileDownloadFailed = 39,

        /// <summary>
        /// A single file finished downloading.
        /// </summary>
        FileDownloadCompleted = 40,

        /// <summary>
        /// Every file has been downloaded.
        /// </summary>
        FileDownloadsCompleted = 41,

        /// <summary>
        /// One or more file downloads failed.
        /// </summary>
        FileDownloadsFailed = 42,

        /// <summary>
        /// Installation on the target is in progress.
        /// </summary>
        Installing = 43,

        /// <summary>
        /// A reboot was asked for from outside the deployment.
        /// </summary>
        ExternalRebootRequested = 44,

        /// <summary>
        /// The target has rebooted.
        /// </summary>
        Rebooted = 45,

        /// <summary>
        /// This code indicates that the install on the remote machine is complete.
        /// This could also indicate that install is pending a reboot.
        /// </summary>
        MinimumDetailStatus = Error452,

        /// <summary>
        /// This code indicates that a web service error was encountered while during an operation.
        /// This error occurs when updating patch status and when scanning.
        /// This error appears when there's a connection issue, like a local firewall blocking port 443.
        /// It also appears when the underlying service is down or errors in an unknown way.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        Error452 = 80,

        /// <summary>
        /// A web service error with the same numeric scheme as Error452.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        Error453 = 81,

        /// <summary>
        /// This code indicates that the machine name is null or empty.
        /// This normally appears when connections to machines are not made
        /// when determining Javelina Complete. Nothing sets this value today.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        Error230 = 82,

        /// <summary>
        /// Failed to read or write on remote machine registry.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        NoRegistryAccess = 83,

        /// <summary>
        /// Target machine is not a Windows machine.
        /// </summary>
        PlatformIsNotNT = 84,

        /// <summary>
        /// Target machine is too old, it requires NT4 with Service Pack 6 or greater, Windows 2000 or greater.
        /// </summary>
        UnsupportedOperatingSystemServicePack = 85,

        /// <summary>
        /// Failed to connect to hidden shared admin$ share on remote machine. This requires that the account
        /// that is logged in on the reporting machine ties to a local admin on the targeted computer.
        /// </summary>
        NoAdminShareAccess = 86,

        /// <summary>
        /// Failed to connect to targeted machine, the network name cannot be found.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        MachineNotFound = 87,

        /// <summary>
        /// Failed to install to a remote machine (there may have been a LOGON_FAILURE) (the user name or password is incorrect) or
        /// failed to connect to that remote machine, or failed to reboot this machine remotely.
        /// </summary>
        CredentialsInvalid = 88,

        /// <summary>
        /// Failed to ping remote machine, (ubound::Error is READ_DATA_ACCESS - 192.168.1.7 is listening on 139 and 445)
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        MachineFoundButIsNotListeningOn139Or445 = 89,

        /// <summary>
        /// The user who is logged into the remove machine does not have administrative privilege
        /// </summary>
        NotAdministrator = 90,

        /// <summary>
        /// Failure is a native error code not defined in this enum.
        /// Not sure what scenario causes this error.
        /// Nothing sets this value today.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        Error201 = 91,

        /// <summary>
        /// Failed to ping remote machine, (192.168.1.140 is not listening on 139 or 445 or is firewalled)
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        MachineNotFoundOn139Or445IsFirewalled = 92,


        /// <summary>
        /// A custom installation failed(execution faulted because it could not be run or timed out)
        /// Nothing sets this value today.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        Error202 = 93,

        /// <summary>
        /// A custom installation failed because of an unknown reason
        /// </summary>
        UnknownCE = 94,

        /// <summary>
        /// This code indicates that the virtual machine remove deployment operation failed.
        /// </summary>
        VirtualDeploymentFailed = 95,

        /// <summary>
        /// This code indicates that the virtual machine remove deployment operation is in progress.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        VirtualDeploymentInProgress = 96,

        /// <summary>
        /// This code indicates that the virtual machine snapshot operation failed.
        /// </summary>
        PreDeploySnapshotFailed = 97,

        /// <summary>
        /// The virtual machine conversion failed.
        /// </summary>
        ConvertToVirtualMachineFailed = 98,

        /// <summary>
        /// This code indicates that the job for this deployment has finished.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        Finished = 99,

        /// <summary>
        /// This code indicates that the deployment had been successfully uninstalled.
        /// </summary>
        Uninstalled = 100,

        /// <summary>
        /// A staged deployment was accepted; a failure instead gives code 102.
        /// </summary>
        StagedDeploymentScheduled = 101,

        /// <summary>
        /// We attempted to schedule the deployment but were unsuccessful at doing so.
        /// </summary>
        FailedToScheduleStagedDeployment = 102,

        /// <summary>
        /// This code indicates that the user canceled the deployment job.
        /// </summary>
        UserCanceled = 103,

        /// <summary>
        /// This code indicates that the virtual machine remote deployment operation failed due to an unspecified native error.
        /// </summary>
        VirtualDeploymentFailedNativeError = 150,

        /// <summary>
        /// Codes 151 to 166 report virtual machine failures and follow the same order as the steps
        /// at 20 to 30.
        /// </summary>
        DisableNetworkFailed = 151,

        /// <summary>
        /// The virtual machine would not power on.
        /// </summary>
        PowerOnFailed = 152,

        /// <summary>
        /// The host rejected the supplied credentials while status was being monitored.
        /// </summary>
        MonitorStatusInvalidHostCredentials = 153,

        /// <summary>
        /// The guest rejected the supplied credentials while status was being monitored.
        /// </summary>
        MonitorStatusInvalidGuestCredentials = 154,

        /// <summary>
        /// The virtual machine would not power off.
        /// </summary>
        PowerOffFailed = 155,

        /// <summary>
        /// The network could not be re-enabled.
        /// </summary>
        EnableNetworkFailed = 156,

        /// <summary>
        /// Sysprep could not be enabled.
        /// </summary>
        EnableSysprepFailed = 157,

        /// <summary>
        /// The snapshot after deployment failed.
        /// </summary>
        TakeSnapshotPostDeployFailed = 158,

        /// <summary>
        /// The snapshot could not be removed.
        /// </summary>
        CleanupSnapshotRemovalFailed = 159,

        /// <summary>
        /// The virtual machine could not be converted to a template.
        /// </summary>
        ConvertToTemplateFailed = 160,

        /// <summary>
        /// The virtual machine was in a state the deployment cannot handle.
        /// </summary>
        VirtualDeploymentFailedInvalidState = 161,

        /// <summary>
        /// The deployment ran past its expiration time.
        /// </summary>
        VirtualDeploymentFailedExpirationTimeExceeded = 162,

        /// <summary>
        /// The deployment ran past its allowed time.
        /// </summary>
        VirtualDeploymentFailedTimeExceeded = 163,

        /// <summary>
        /// The guest tools were not running, so the virtual machine could not be monitored.
        /// </summary>
        MonitorStatusVMwareToolsNotRunning = 164,

        /// <summary>
        /// The virtual machine was locked by another operation.
        /// </summary>
        VirtualMachineLocked = 165,

        /// <summary>
        /// Offline operations are not supported for this target.
        /// </summary>
        OfflineOperationsNotSupported = 166,

        // Everything between these two codes are considered webservice codes for the sake of appsettings.patchstar.js
        // Please ensure all webservice codes are in this range and all non-webservice codes fall outside this range.
        // If adding a interim code for a webservice, you will need to update this in appsettings.patchstar.js

        /// <summary>
        /// This code indicates that the web service encountered an unspecified native error.
        /// This nativer error is something other than these codes:
        /// RetriableDatabaseAccess, RetriableFileContention, RetriableDatabasePermission
        /// </summary>
        /// <remarks>
        /// This is considered a 'web service' error
        /// </remarks>
        /// <see cref="RetriableDatabaseAccess" />
        /// <see cref="RetriableFileContention" />
        /// <see cref="RetriableDatabasePermission" />
        NativeError = 180,

        /// <summary>
        /// This code falls inside the web service range that starts at 180.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        UnableToConnectToVirtualServer = 181,

        /// <summary>
        /// This code falls inside the web service range that starts at 180.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        UnableToFindVirtualMachine = 182,

        /// <summary>
        /// This code indicates error occured while creating deployment package for remote deployment
        /// due to a fatal filesystem error (a secondary error is written to the software localized log)
        /// </summary>
        /// <remarks>
        /// This is considered a 'web service' error
        /// </remarks>
        /// <see cref="MaximumOpenFilesExceeded" />
        /// <see cref="FunctionDisabled" />
        /// <see cref="AccessDenied" />
        /// <see cref="OutOfMemory" />
        ErrorCreatingDeploymentPackage = 183,

        /// <summary>
        /// Deployment is refused while the virtual machine is suspended.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        UnableToDeployToSuspendedVirtualMachine = 184,

        /// <summary>
        /// Offline virtual machines cannot be reached through distribution servers.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        UnableToDeployToOfflineVirtualMachineUsingDistributionServers = 185,

        /// <summary>
        /// Online credentials are needed, but none were available.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        OnlineCredentialsAreNotAvailable = 186,

        /// <summary>
        /// Scheduling failed for a patch deployment; code 102 covers staged deployments.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        FailedToSchedulePatchDeployment = 187,

        /// <summary>
        /// This code indicates error occured due to a fatal error when copying the patch to the remote staging location
        /// due to fatal errors such as max open file being reached (a secondary error is written to the software localized log)
        /// </summary>
        /// <remarks>
        /// This is considered a 'web service' error
        /// </remarks>
        /// <see cref="MaximumOpenFilesExceeded" />
        /// <see cref="FunctionDisabled" />
        /// <see cref="OutOfMemory" />
        PatchCopyFailed = 188,

        /// <summary>
        /// The patch was dropped from the deployment because its file was missing.
        /// </summary>
        PatchRemovedDueToMissingFile = 189,

        /// <summary>
        /// This code indicates that the customer is not licensed to deploy this patch.
        /// </summary>
        NotLicensedToDeployPatch = 190,

        /// <summary>
        /// The patch is not available to download in the required language.
        /// </summary>
        LanguageDownloadNotAvailable = 191,

        /// <summary>
        /// This code indicates that the file matching the given file GUID could
        /// not be validated with its criteria hash.  This is because the sha1
        /// hash did not match.
        /// </summary>
        FileValidationFailed = 192,

        /// <summary>
        /// This code indicates that the file matching the file guid for patch download could not be located.
        /// </summary>
        FileIsMissing = 193,

        /// <summary>
        /// This code indicates that the deployment did not occur because the number of deployment seats
        /// available has been exceeded (are overused).
        /// </summary>
        DeploymentLicensesExceeded = 194,

        /// <summary>
        /// This code indicates that there is not enough available disk space to perform the deployment.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        OutOfDiskSpace = 195,
        
        /// <summary>
        /// 270 and 817 lie well outside the ranges above, so code that classifies results by range
        /// must treat them separately.
        /// </summary>
        MachineMismatch = 270,

        /// <summary>
        /// This only appears from the VIM API.
        /// </summary>
        UnableToOpenVmxFile = 817,
        AlreadyInstalled,
        Complete,
        NotRunning,
        Pending,
        Reboot,
        RemovingPatch,
        Signal_Found,
        StreamingPatchToMachine,
        Success,
        Successful,
        SystemHalted,
        TransferPatchToAgent,
        UnknownSevereError,
        // The names the web API uses.
        Incomplete = 831,
        SuccessRebootRequired = 832,
        Success_RebootBeingPostponed = 833,
        // The names the reports use.
        Cancelled = 834,
        CredentialsInvalidOrNoAdminAccess = 835,
        Error201NetworkProblem = 836,
        Error202NetworkOrSystemError = 837,
        Error230GeneralNetworkError = 838,
        Error452UnableToConnect = 839,
        Error453UnableToConnect = 840,
        FileDownloadComplete = 841,
        FileDownloadsComplete = 842,
        FileNotFound = 843,
        KaymProhibited = 844,
        LicenseExceeded = 845,
        MonitoringRescan = 846,
        NativeErrorFallbackDeployCanceledLoginFailed = 847,
        NativeErrorFallbackDeployCanceledOfflineVM = 848,
        NativeErrorFallbackDeployCanceledSuspendedVM = 849,
        NativeErrorOfflineDevicesNotSupported = 850,
        NativeErrorVirtualMachineNotFound = 851,
        NativeErrorVirtualMachinePackageCreationError = 852,
        NativeErrorVirtualServerConnectionFailed = 853,
        NativeInterpretedError = 854,
        PatchLanguageNotAvailable = 855,
        PlatformIsNonWindowsOrMissingFile = 856,
        PolicyCouldNotBeScheduled = 857,
        Running = 858,
        StagedDeploymentScheduleFailed = 859,
        StagedFileDownloaded = 860,
        Succeeded = 861,
        TargetMachineOutOfDiskSpace = 862,
        Unknown = 863,
        UnsupportedOperatingSystem = 864,
        UserNotAdministratorOrNoAdminShareAccess = 865,
        VirtualDeployEndConvert = 866,
        VirtualDeployEndConvertError = 867,
        VirtualDeployEndConvertErrorEaten = 868,
        VirtualDeployEndEnableNetwork = 869,
        VirtualDeployEndEnableNetworkError = 870,
        VirtualDeployEndEnableSysprep = 871,
        VirtualDeployEndEnableSysprepError = 872,
        VirtualDeployEndPowerOff = 873,
        VirtualDeployEndPowerOffError = 874,
        VirtualDeployEndRevert = 875,
        VirtualDeployEndRevertErrorEaten = 876,
        VirtualDeployEndSnap = 877,
        VirtualDeployEndSnapErrorEaten = 878,
        VirtualDeployFailedExpirationTimeExceeded = 879,
        VirtualDeployFailedInvalidState = 880,
        VirtualDeployFailedTimeExceeded = 881,
        VirtualDeployMonitor = 882,
        VirtualDeployStart = 883,
        VirtualDeployStartDisableNetwork = 884,
        VirtualDeployStartDisableNetworkError = 885,
        VirtualDeployStartInvalidGuestCreds = 886,
        VirtualDeployStartInvalidHostCreds = 887,
        VirtualDeployStartPowerOn = 888,
        VirtualDeployStartPowerOnError = 889,
        VirtualDeployStartSnap = 890,
        VirtualDeployStartSnapErrorEaten = 891,
        VirtualMonitor = 892,
        VirtualPackageMcHfxPactCreating = 893,
        VirtualPackageMcHfxPactDeploying = 894,
        VirtualPackageMcHfxPactFinishedPendingReboot = 895,
        VirtualPackageMcHfxPactFinishedPendingRebootOrStagedNightly = 896,
        VirtualStart = 897,
        VmwareMachineMismatch = 898,
        VmwareToolsNotRunning = 899,
        VmwareVmxCouldNotBeOpened = 900,
        // The names the console's forms use.
        ChildParent = 901,
        ScheduledForLater = 902,
        Superseded = 903,
            // The names the business objects' status texts use.
        FilesCopied = Copied,
        DeployingPackage = DeployingPackages,
        ExecutedPendingReboot = PendingReboot,
        NotScanned_CredentialsInvalid = CredentialsInvalid,
        NotScanned_Error201NetworkProblem = Error201,
        NotScanned_Error202NetworkOrSystemError = Error202,
        NotScanned_InvalidGuestCredentials = MonitorStatusInvalidGuestCredentials,
        NotScanned_InvalidHostCredentials = MonitorStatusInvalidHostCredentials,
        NotScanned_MachineFoundButIsNotListeningOn139Or445 = MachineFoundButIsNotListeningOn139Or445,
        NotScanned_MachineNotFound = MachineNotFound,
        NotScanned_MachineNotFoundOn139Or445IsFirewalled = MachineNotFoundOn139Or445IsFirewalled,
        NotScanned_NoAdminShareAccess = NoAdminShareAccess,
        NotScanned_NoRegistryAccess = NoRegistryAccess,
        NotScanned_NotAnAdministrator = NotAdministrator,
        NotScanned_PlatformIsNotNT = PlatformIsNotNT,
        NotScanned_Roll231_230 = Error230,
        NotScanned_Roll231_452 = Error452,
        NotScanned_Roll231_453 = Error453,
        NotScanned_UnknownCE = UnknownCE,
        NotScanned_UnsupportedOperatingSystemOrLevel = UnsupportedOperatingSystemServicePack,
        VMwareToolsNotRunning = MonitorStatusVMwareToolsNotRunning,
        VirtualDiskLocked = VirtualMachineLocked,
        CleanupSnapshots = CleanupSnapshot,
        FileDownloadComplted = FileDownloadCompleted,
        Downloaded = DownloadedFile,
        DeploymentInitialization = Initialize,
        PendingScheduledRescan = PendingRescan,
        RunningScheduledRescan = RescanInProgress,
        ExecutedVerificationUnknow = CompleteNotVerified,
        FileDownloadsCompleteWithErrors = FileDownloadsFailed,
        Completed = 904,
        CompletedUninstall = 905,
        SucceededUninstall = 906,
        FailedUninstall = 907,
        AwaitAgentSynchronisation = 908,
        PreDeployPreCheck = 909,
        ExecutionError = 910,
        SSUpdateWindowsFailure = 911,
        // The name the result import uses.
        Auditing = 912,
    }
}
