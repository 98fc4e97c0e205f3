/*
 * Builds patch tasks on a data-layer Policy from API agent-policy task models. GetPolicyPart
 * resolves the scan part and, unless deployment is explicitly disabled, the deployment part. It
 * substitutes a built-in configuration id when none is given and throws ArgumentException when the
 * part is not found. The task is then added to the policy and its schedule copied by
 * UpdateSchedule. The Windows path also creates approved-patch and approved-service-pack parts and
 * saves both in one committable transaction.
 */
namespace MELRERO.Services.Api.Protect
{
  using System;
  using System.Globalization;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;
  using MELRERO.BusinessObjects.Scans;
  using MELRERO.Data;
  using MELRERO.Data.DbAccessLayer;
  using MELRERO.Data.Protect.Policies;
  using MELRERO.Services.Api.Protect.Properties;

  internal static class PatchTaskAdapter
  {
    internal static LinuxPatchTask ToEntity(Policy policy, Models.AgentPolicy.LinuxPatchTask linuxPatchTask, PolicyDataModel model, string creatorName)
    {
      PolicyPart scanPolicyPart = PatchTaskAdapter.GetPolicyPart(linuxPatchTask.ScanConfigurationId, "ScanConfigurationId", PolicyPartType.UnixPatchScanOptions, model, creatorName, DataLocalizedResources.BuiltInLinuxScanForAllConfigId);
      PolicyPart deployPolicyPart = null;
      // A null DeploymentEnabled counts as enabled; only an explicit false leaves the deployment
      // part null.
      if (!linuxPatchTask.DeploymentEnabled.HasValue || linuxPatchTask.DeploymentEnabled.Value)
      {
        deployPolicyPart = PatchTaskAdapter.GetPolicyPart(linuxPatchTask.DeploymentConfigurationId, "DeploymentConfigurationId", PolicyPartType.UnixPatchDeployOptions, model, creatorName, DataLocalizedResources.BuiltInLinuxDeployConfigId);
      }
      // Both parts are resolved before AddNewLinuxPatchTask, so a missing part throws before
      // anything is added to the policy.
      LinuxPatchTask result = policy.AddNewLinuxPatchTask(linuxPatchTask.Name);
      result.PatchScanConfigurationPart = scanPolicyPart;
      result.PatchDeploymentConfigurationPart = deployPolicyPart;
      PatchTaskAdapter.UpdateSchedule(linuxPatchTask.Schedule, result);
      return result;
    }

    internal static async Task<PatchTask> ToEntityAsync(Policy policy, Models.AgentPolicy.WindowsPatchTask windowsPatchTask, PolicyDataModel model, string creatorName, string connectionString, CancellationToken cancellationToken)
    {
      PolicyPart scanPolicyPart = PatchTaskAdapter.GetPolicyPart(windowsPatchTask.ScanConfigurationId, "ScanConfigurationId", PolicyPartType.PatchScanOptions, model, creatorName, DataLocalizedResources.BuiltInWindowsSecurityPatchScanTemplateId);
      PatchTask result = policy.AddNewWindowsPatchTask(windowsPatchTask.Name);
      result.PatchScanOptionsPart = scanPolicyPart;
      if (windowsPatchTask.DeploymentEnabled ?? true)
      {
        // Unlike the scan part, this lookup runs after AddNewWindowsPatchTask, so a missing
        // deployment part throws with the task already added to policy.
        PolicyPart deployPolicyPart = PatchTaskAdapter.GetPolicyPart(windowsPatchTask.DeploymentConfigurationId, "DeploymentConfigurationId", PolicyPartType.PatchDeployOptions, model, creatorName, DataLocalizedResources.BuiltInAgentStandardDeploymentTemplateId);
        result.PatchDeployOptionsPart = deployPolicyPart;
        ApprovedPatchPart approvedPatchPart = result.AddNewApprovedPatchPart();
        // With no choice given, all deployable patches are approved; the API enum is cast by
        // numeric value to ApprovedPatchType.
        approvedPatchPart.ApprovedPatchType = (ApprovedPatchType)(windowsPatchTask.PatchDeployment ?? Models.AgentPolicy.WindowsPatchDeployment.AllDeployablePatches);
        approvedPatchPart.PatchGroupId = windowsPatchTask.ApprovedPatchGroupId;
        ApprovedServicePackPart approvedLevelPart = result.AddNewApprovedServicePackPart();
        approvedLevelPart.ServicePackGroupId = windowsPatchTask.ApprovedProductLevelId;
        // Defaults when unset: at most 2 service packs per day, with the limit itself off.
        approvedLevelPart.MaxServicePacksPerDay = (windowsPatchTask.MaximumProductLevelDeploymentsPerDay ?? 2);
        approvedLevelPart.LimitDeploymentsPerDay = (windowsPatchTask.LimitProductLevelDeploymentsPerDay ?? false);
        // None disables product-level deployment; Latest enables it with UseLatestServicePack;
        // ProductLevelGroupOnly enables it with UseServicePackGroup.
        approvedLevelPart.Enabled = (windowsPatchTask.ProductLevelDeployment != Models.AgentPolicy.WindowsProductLevelDeployment.None);
        approvedLevelPart.UseLatestServicePack = (windowsPatchTask.ProductLevelDeployment == Models.AgentPolicy.WindowsProductLevelDeployment.Latest);
        approvedLevelPart.UseServicePackGroup = (windowsPatchTask.ProductLevelDeployment == Models.AgentPolicy.WindowsProductLevelDeployment.ProductLevelGroupOnly);
        using (var transaction = TransactionFactory.CreateCommittableTransaction())
        {
          using (var connection = (Connection)RepositoryFactory.Current.CreateConnection(connectionString))
          {
            await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);

            // Both parts are saved on the same connection enlisted in the transaction, and the
            // commit runs only after both saves return.
            approvedPatchPart.Save(connection);
            approvedLevelPart.Save(connection);
            await transaction.CommitAsync().ConfigureAwait(false);
          }
        }
      }
      PatchTaskAdapter.UpdateSchedule(windowsPatchTask.Schedule, result);
      return result;
    }

    private static PolicyPart GetPolicyPart(Guid? policyPartId, string idVariableName, PolicyPartType partType, PolicyDataModel model, string creatorName, Guid defaultPartIdIfNoneProvided)
    {
      // For example, a null ScanConfigurationId on a Windows task looks up the built-in security
      // patch scan template instead.
      Guid partId = policyPartId ?? defaultPartIdIfNoneProvided;
      PolicyPart policyPart = model.GetPartsListByType(partType, creatorName).FirstOrDefault((PolicyPart p) => p.Uid == partId);
      if (policyPart == null)
      {
        // The message shows the field name and the id as supplied, so the id is blank when the
        // built-in default was the one not found.
        throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.NotFound_2, idVariableName, policyPartId));
      }
      return policyPart;
    }

    private static void UpdateSchedule(Models.AgentPolicy.Schedule taskSchedule, PolicyTask addedTask)
    {
      // A null schedule leaves the task's scheduling fields untouched.
      if (taskSchedule == null)
      {
        return;
      }
      // An unset AtStartup becomes false.
      addedTask.AtStartup = taskSchedule.AtStartup.GetValueOrDefault();
      addedTask.InitialStartTime = taskSchedule.InitialStartTime;
      addedTask.Interval = taskSchedule.Interval;
      addedTask.IntervalType = (MELRERO.Data.Protect.Policies.ScheduleIntervalType)taskSchedule.IntervalType;
      addedTask.MonthDay = taskSchedule.DayOfMonth;
      addedTask.RandomizedOffset = taskSchedule.RandomizedOffset;
      addedTask.RelativeDayAdditionalDays = taskSchedule.RelativeDayAdditionalDays;
      // RelativeDayOffset is set only when a week of month is given, converted to the database
      // index; otherwise it keeps its current value.
      if (taskSchedule.WeekOfMonth.HasValue)
      {
        addedTask.RelativeDayOffset = new short?(Models.AgentPolicy.Schedule.ConvertDayOffsetToDatabaseIndex(taskSchedule.WeekOfMonth.Value));
      }
      addedTask.StartupOffset = taskSchedule.StartupOffset;
      addedTask.TimeOfDay = taskSchedule.TimeOfDay;
      // Null DaysOfWeek stays null; otherwise the value is cast to SelectedWeekdays.
      addedTask.Weekdays = ((taskSchedule.DaysOfWeek != null) ? new SelectedWeekdays?((SelectedWeekdays)taskSchedule.DaysOfWeek.GetValueOrDefault()) : null);
    }
  }
}
