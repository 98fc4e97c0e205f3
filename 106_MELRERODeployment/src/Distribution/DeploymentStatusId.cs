namespace MELRERO.Deployment.Distribution
{
    /// <summary>The events a deployment to one target reports. Several names stand for one event.</summary>
    public enum DeploymentStatusId
    {
        Queued = 0,
        Connecting,
        Connected,
        Closed,
        ConfigurationCheckBeingTested,
        ConfigurationCheckFailed,
        CredentialFailed,
        PreparationComplete,
        PreparationFailed,
        GeneratingPlanSucceeded,
        DeployStart,
        Deploying,
        FileCopyStarted,
        UploadStarted = FileCopyStarted,
        Copying,
        FileCopyComplete,
        FilesCopied = FileCopyComplete,
        UploadComplete = FileCopyComplete,
        TransferSuccess = FileCopyComplete,
        FileCopyFailed,
        UploadFailed = FileCopyFailed,
        SchedulerInstallStart,
        SchedulerInstallSuccess,
        SchedulerInstallFailure,
        InstallingAgent,
        InstallingAgentInProgress,
        AgentDeploySuccess,
        AgentDeployComplete,
        DeploySuccess,
        Success = DeploySuccess,
        DeployComplete,
        DeployFailure,
        DeploymentFailed = DeployFailure,
        DeploymentFailure = DeployFailure,
        Failure = DeployFailure,
        Failed = DeployFailure,
        Exception,
        PowerStateChangeStarted,
        PowerStateChangeStart = PowerStateChangeStarted,
        PowerStateChangeSucceeded,
        PowerStateChangeSuccess = PowerStateChangeSucceeded,
        PowerStateChangeFinishedWithErrors,
        PowerStateChangeFailed = PowerStateChangeFinishedWithErrors,
        // The whole deployment to the machine is over (after its install step, DeployComplete).
        DeploymentCompleted,
    }

    /// <summary>Where a target path is rooted.</summary>
    public enum DirectoryRoot
    {
        /// <summary>The target's system drive (where Windows is).</summary>
        SystemDrive,
        /// <summary>The path is absolute on the target's disk.</summary>
        Disk,
    }

    /// <summary>How a path on a target is to be reached.</summary>
    public enum PathAccessType
    {
        /// <summary>As the target itself sees it (C:\...).</summary>
        Normal,
        /// <summary>Through the administrative share (\\machine\C$\...).</summary>
        Administrative,
        Read = Administrative,
        Write = Administrative,
    }
}
