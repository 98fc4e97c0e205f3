using MELRERO.Agent.Common;

namespace MELRERO.Data.Services.Agents
{
    /// <summary>
    /// Defines the legal install states an agent can be in/out of - push or legacy.
    /// </summary>
    public enum AgentInstallState
    {
        /// <summary>
        /// Numeric order matters: the SQL moves status forward only when the new value is larger,
        /// so push states 20 to 30 follow the order of progress.
        /// </summary>
        None = 0,
        Legacy56Installed = 1,
        LegacyInstalled = 2,
        LegacyStopPending = 3,
        LegacyInstallPending = 4,
        LegacyInstallRunning = 5,
        LegacyInstallFailed = 6,
        LegacyError = 8,
        LegacyUninstallPending = 16,
        AwaitingDeployment = 20,
        DeployError = 21,
        DeployedAwaitingContact = 22,
        RegistrationFailed = 23,
        RegistrationTimeout = 24,
        RegisteredAwaitingCheckIn = 25,
        InitialCheckInTimeout = 26,
        Installed = 27,
        UninstallPending = 28,
        Uninstalled = 29,
        PolicyUpdateFailed = 30,
        Active,
        FailedInitialCheckIn,
        Inactive,
        InstallComplete,
        InstallFailed,
        InstallFailure,
        InstallPending,
        InstallRequested,
        InstallStarted,
        InstallSuccess,
        Installing,
        OldAgentUninstallPending,
        RegistrationPending,
        RegistrationRejected,
        UninstallRequested,
        UpdatedBySuite,
        // The names the web API uses.
        CompleteRequestingContact = 47,
        // The names the console's forms use.
        PendingInstall = 48,
        PendingReconfigure = 49,
        PendingUpgrade = 50,
        ProtectAgentInstalled = 51,
        Unknown = 52,
        UnknownAgentInstalled = 53,
        // The names the data layer uses.
        NotInstalled = 54,
        PING = 55,
        NeedsService = 56,
    }
}
