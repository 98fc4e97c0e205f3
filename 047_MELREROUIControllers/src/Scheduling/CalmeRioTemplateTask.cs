/*
 * Schedules a CalmeRio run driven by a template ID. The console schedule is marked as a CalmeRio
 * run first. A run command is then built from the target machines, the operation's ID and the task
 * name, and the job is submitted; any errors returned are traced and published.
 */
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Machines;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling;

public sealed class CalmeRioTemplateTask : AgentlessOperation
{
    readonly int _templateId;

    public CalmeRioTemplateTask(TargetMachines targetMachines, string userDefinedScanName, int templateId) : base(targetMachines, userDefinedScanName)
    {
        AllowMachineChanges = true;
        _templateId = templateId;
    }

    /// <summary>
    /// This is the template ID given at construction, independent of Operation.
    /// </summary>
    public override int InitialTemplateId => _templateId;

    public override async Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
    {
        ScheduleConsole.Operation = ScheduledOperationDto.CalmeRioRun;
        ScheduleConsole.EntityId = Command.RunPowerShellScript.ToString();

        var sct = new ScheduleConsoleTask(true);
        // Operation must be set before scheduling, because its Id goes into the command.
        await sct.CreateCalmeRioRunCommandAsync(TargetMachines, Operation.Id, Name, eventAggregator, cancellationToken).ConfigureAwait(false);

        var updateResult = await sct.ScheduleConsoleJobAsync(ScheduleConsole.ScheduledTaskDto, eventAggregator, cancellationToken).ConfigureAwait(false);

        foreach(var item in updateResult)
        {
            Trace.Out().Error(item.Error);
            eventAggregator?.Publish(new ErrorMessage(item.Error));
        }

        // Success means that the scheduler returned no errors.
        return updateResult.Length == 0;
    }
}
