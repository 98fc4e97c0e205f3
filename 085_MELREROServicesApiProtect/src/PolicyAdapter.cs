/*
 * Creates a new data-layer Policy named after the API agent-policy model and copies the model's
 * agent settings onto the entity's differently named properties.
 */
namespace MELRERO.Services.Api.Protect
{
  using MELRERO.Data.Protect.Policies;

  internal static class PolicyAdapter
  {
    internal static Policy ToEntity(Models.AgentPolicy.Policy policy)
    {
      // CheckInOption, LoggingLevel and DownloadSource are cast by numeric value, so each API enum
      // member maps to the entity member with the same underlying number.
      return new Policy(policy.Name)
      {
        AllowManualScanning = policy.AllowManualOperations,
        AllowUserCancelActions = policy.AllowCancelOperations,
        CheckInRandomMinutes = policy.CheckInDistributionMinutes,
        CheckInChoice = (MELRERO.Data.Protect.Policies.CheckInOption)policy.CheckInOption,
        CheckInDays = policy.DaysCheckInIntervalDays,
        CheckInMinutes = policy.MinutesCheckInIntervalMinutes,
        CheckInTime = policy.DaysCheckInTimeOfDay,
        LoggingLevel = (MELRERO.Data.Protect.Policies.AgentLoggingLevel)policy.LoggingLevel,
        MaxLogSize = policy.MaximumLogSizeMB,
        ListeningPort = policy.ListeningAgentPort,
        UseDelegatePolicyUri = policy.SynchronizeWithProtectCloud,
        DisplayToolTray = policy.DisplayIconInNotificationArea,
        EngineDownloadChoice = (MELRERO.Data.Protect.Policies.DataEngineDownloadOption)policy.DownloadSource,
        EngineDistributionServerId = policy.DistributionServerId,
        UseVendorAsBackup = policy.UseVendorAsBackupSource
      };
    }
  }
}
