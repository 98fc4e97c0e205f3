namespace MELRERO.Services.Api.Protect.Models.Agent
{
  public enum AgentInstallStatus
  {
    /* Do not edit, serialized in Api model instances. */
    Invalid = -1,
    Starting = 0,
    CopyingFiles = 1,
    Installing = 2,
    WaitingRegistration = 3,
    DeployFailed = 4,
    InvalidAmbiguousName = 5,
    RegistrationFailed = 6,
    WaitingCheckIn = 7,
    CheckInFailed = 8,
    Succeeded = 9,
    ResolutionError = 10,
    VMwareWorkstationNotSupported = 11,
    Canceled = 12,
    CheckingConfiguration = 13
  }
}
