/*
 * Schedules a patch scan that can also carry deployment settings. When settings exist with
 * AutoDeploy on, the command also names a deployment template and Base64-serialized stage and
 * execution schedules. Otherwise it holds only the template id, targets and name. Returned errors
 * are traced and published, and the result is true only when there are none.
 * CopySchedulingProperties adds the deployment settings when the source is also a PatchScan.
 */
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Favorites;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling;

public class PatchScan : AgentlessOperation
{
    private DeploymentSettings _deploymentSetting;

    public PatchScan(TargetMachines targetMachines, string userDefinedScanName) :
        base(targetMachines, userDefinedScanName)
    {
        AllowMachineChanges = true;
    }

    internal PatchScan(FavoriteDetails favorite) : base(favorite)
    {
    }

    public DeploymentSettings DeploymentSetting { get => _deploymentSetting; set => _deploymentSetting = value; }

    /// <summary>
    /// Null settings mean a plain scan with no deployment part.
    /// </summary>
    private bool SupportsDeployment => _deploymentSetting != null;

    /// <summary>
    /// True only for an immediate schedule that has deployment settings with AutoDeploy turned
    /// on.
    /// </summary>
    public bool ShouldAutoDeployNow()
    {
        return SupportsDeployment && _deploymentSetting.AutoDeploy && ScheduleType == ScheduleType.Immediately;
    }

    public override int InitialTemplateId => Operation?.Id ?? Favorite?.TemplateId ?? -1;

    public override void CopySchedulingProperties(AgentlessOperation sourceOperation)
    {
        base.CopySchedulingProperties(sourceOperation);

        // A source of another type leaves the current deployment settings as they are rather than
        // clearing them.
        if (sourceOperation is PatchScan patchScan)
        {
            DeploymentSetting = patchScan.DeploymentSetting;
        }
    }

    public override async Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator,
        CancellationToken cancellationToken)
    {
        ScheduleConsole.Operation = ScheduledOperationDto.Scan;
        ScheduleConsole.EntityId = Command.PatchScan.ToString();

        ScheduleConsoleTask scheduleConsoleTask = new(true);

        DeploymentSettings deploymentSettings = _deploymentSetting;
        // Only the presence of settings and AutoDeploy are checked here, not ScheduleType, so a
        // recurring schedule with AutoDeploy also carries the deployment switches. This overload
        // rejects a deployment template id that fails Argument.Positive and null schedule
        // specifications.
        if (SupportsDeployment && deploymentSettings.AutoDeploy)
        {
            scheduleConsoleTask.CreatePatchScanCommand(
                TargetMachines,
                Operation.Id,
                Name,
                deploymentSettings.DeploymentTemplateId,
                deploymentSettings.StageSpecification.ToStageScheduleSpecificationDto(),
                deploymentSettings.ExecutionSpecification.ToExecutionScheduleSpecificationDto());
        }
        else
        {
            // This is the short form, with no deployment switches.
            scheduleConsoleTask.CreatePatchScanCommand(TargetMachines, Operation.Id, Name);
        }

        UpdateResultItem[] updateResultItems = await scheduleConsoleTask.ScheduleConsoleJobAsync(
                ScheduleConsole.ScheduledTaskDto,
                eventAggregator,
                cancellationToken)
            .ConfigureAwait(false);
        foreach (UpdateResultItem updateResultItem in updateResultItems)
        {
            Trace.Error(updateResultItem.Error);
            eventAggregator?.Publish(new ErrorMessage(updateResultItem.Error));
        }

        return updateResultItems.Length == 0;
    }
}
