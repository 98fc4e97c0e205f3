namespace MELRERO.Deployment.Protect.Agent
{
    /// <summary>
    /// The state of an agent installation on one machine. The first values follow
    /// <see cref="MELRERO.Services.Interfaces.Console.Deployment.MachineDeploymentState"/>, so a
    /// deployment state converts by value; the agent registration and check-in states follow.
    /// </summary>
    public enum InstallState
    {
        Invalid = -1,
        Starting = 0,
        CheckingConfiguration = 1,
        CopyingFiles = 2,
        Installing = 3,
        Succeeded = 4,
        DeployFailed = 5,
        WaitingRegistration = 6,
        RegistrationFailed = 7,
        WaitingCheckIn = 8,
        CheckInFailed = 9,
        InvalidAmbiguousName = 10,
        ResolutionError = 11,

        // The names the service API and the operations monitor use for the same states.
        CheckingInstallation = CheckingConfiguration,
        CopyingInstallFiles = CopyingFiles,
        Success = Succeeded,
        InstallFailed = DeployFailed,
        Failure = DeployFailed,
        WaitingForRegistration = WaitingRegistration,
        WaitingForCheckIn = WaitingCheckIn,
        AmbiguousName = InvalidAmbiguousName,
        MachineResolveAmbiguous = InvalidAmbiguousName,
        MachineResolveFailed = ResolutionError,
        AmbiguousMachineName = InvalidAmbiguousName,
        Failed = DeployFailed,
        // Not yet known: below every real state.
        Unknown = Invalid,
        // The deployment wrapper succeeded and the agent has still to register.
        AwaitingAgentContact = WaitingRegistration,
    }
}
