namespace MELRERO.Deployment.Packaging
{
    /// <summary>What a deployment does with its patches.</summary>
    public enum DeployMode
    {
        Unknown = 0,
        Install = 1,
        Standard = Install,
        Deploy = Install,
        InstallPatch = Install,
        Uninstall = 2,
        BootDirect = 3,
        BootUninstall = 4,
        NetworkPolicy = 5,
        LinuxUpdates = 6,
    }

    /// <summary>When a custom action runs.</summary>
    public enum CustomActionType
    {
        BeforeDeployment,
        DuringDeployment,
        AfterDeployment,
        BeforePreboot,
        PrebootDeployment,
        BeforeUnsafeAfter,
        SafeReboot,
    }

    /// <summary>The power state a target is left in after a deployment.</summary>
    public enum PowerState
    {
        Unknown = 0,
        Unkown = Unknown,
        PoweredOn = 1,
        TurnedOn = PoweredOn,
        Online = PoweredOn,
        Reboot = 2,
        ShutDown = 3,
        TurnedOff = ShutDown,
        Offline = ShutDown,
        Sleep = 4,
        Hibernate = 5,
        RestartThenSleep = 6,
        RestartThenHibernate = 7,
        RestartThenShutdown = 8,
    }

    /// <summary>Who asks a target for a safe reboot.</summary>
    public enum SafeRebootRequestor
    {
        Engine = 0,
        PatchDeployV3,
        PowerStateChange,
        Power = PowerStateChange,
        PowerManagement,
        UserInitiated,
        ProtectServer,
        Agent,
        AgentUpdater,
    }

    /// <summary>The kinds of file a machine manifest lists.</summary>
    public enum FileType
    {
        PackageFile,
        InfrastructureFile,
        PatchFile,
        UserFile,
    }

    /// <summary>The tabs of the deployment template editor.</summary>
    public enum DeploymentTemplateTabs
    {
        General = 0,
        PreDeploymentReboot,
        PostDeploymentReboot,
        Notifications,
        CustomActions,
        DistributionServers,
        Hosted,
        Scheduling,
    }
}
