/*
 * Schedules a CalmeRio script run described by a CalmeRioRunState rather than by a template ID.
 * The state decides both the reported template ID and the command sent to the scheduler, and it
 * can be replaced through State before scheduling. Errors returned by the scheduler are traced and
 * published. The task counts as scheduled only when no errors come back.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Machines;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling;

public sealed class ITAdHocScriptTask : AgentlessOperation
{
    readonly bool _isConsoleOnlyScript;

    /// <summary>
    /// Replaceable after construction; InitialTemplateId and ScheduleConsoleTaskAsync read the
    /// current value each time they run.
    /// </summary>
    CalmeRioRunState _state;

    public ITAdHocScriptTask(TargetMachines targetMachines, string userDefinedScanName, CalmeRioRunState state, bool isConsoleOnlyScript) : base(targetMachines, userDefinedScanName)
    {
        Argument.NotNull(state, nameof(state));
        _state = state;
        _isConsoleOnlyScript = isConsoleOnlyScript;
        AllowMachineChanges = true;
    }

    public bool IsConsoleOnlyScript => _isConsoleOnlyScript;

    public CalmeRioRunState State
    {
        get => _state;
        set => _state = value;
    }

    /// <summary>
    /// For a state built with the script Uid constructor this is 0, because that constructor never
    /// sets the template ID.
    /// </summary>
    public override int InitialTemplateId => _state.TemplateId;

    public override async Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
    {
        ScheduleConsole.Operation = ScheduledOperationDto.CalmeRioRun;
        ScheduleConsole.EntityId = Command.RunPowerShellScript.ToString();

        var command = new ScheduleConsoleTask(true);
        // Unlike CalmeRioTemplateTask, the command is built synchronously from the whole run state
        // instead of from an operation ID.
        command.CreateCalmeRioRunCommand(TargetMachines, State, Name);

        var updateResult = await command.ScheduleConsoleJobAsync(ScheduleConsole.ScheduledTaskDto, eventAggregator, cancellationToken).ConfigureAwait(false);

        foreach(var item in updateResult)
        {
            Trace.Out().Error(item.Error);
            eventAggregator?.Publish(new ErrorMessage(item.Error));
        }

        return updateResult.Length == 0;
    }
}
