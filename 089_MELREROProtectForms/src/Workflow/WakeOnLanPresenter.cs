/*
 * Shows the run-operation dialog for a Wake-on-LAN task and acts on the schedule the user picks.
 * The choices are nothing, an immediate wake published as a machine-action message, or scheduling
 * as a console task, which brings a taskbar notification. The prompt returns true only when the
 * task was scheduled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Protect.Forms.Notifier;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Workflow
{
    internal sealed class WakeOnLanPresenter
    {
        private readonly IWin32Window _mainView;
        private readonly WakeOnLanTask _operation;

        internal WakeOnLanPresenter(IWin32Window mainView, WakeOnLanTask operation)
        {
            _mainView = mainView;
            _operation = operation;
        }

        internal async Task<bool> PromptWakeOnLanAsync(CancellationToken cancellationToken)
        {
            // The using block covers the awaited scheduling call, so the dialog is disposed only
            // after everything has finished.
            using (var runNowDialog = new RunOperation(_operation))
            {
                var dialogResult = runNowDialog.ShowModal(_mainView);

                // A null result or None means the dialog ended without a schedule.
                if (dialogResult == null || dialogResult.ScheduleType == ScheduleType.None)
                    return false;

                if (dialogResult.ScheduleType == ScheduleType.Now)
                {
                    StartWakeOnLanNow();
                    // Starting now schedules nothing, so this path returns false even though the
                    // wake was requested.
                    return false;
                }

                var isScheduled =
                    await OperationPresenter.TryScheduleConsoleTaskAsync(_operation, cancellationToken)
                        .ConfigureAwait(continueOnCapturedContext: true);

                if (isScheduled)
                {
                    var notification = new Notification(FormResources.WakeOnLanScheduled,
                        FormResources.WakeOnLanScheduledTitle, SvgImages.Calendar);
                    // If the main view is not a Form, the task is still scheduled and true is
                    // returned, but no notification appears.
                    if (_mainView is Form parentForm)
                        TaskbarNotification.ShowNotification(parentForm, notification,
                            OperationPresenter.ShowScheduledConsoleTasksManager);
                }

                return isScheduled;
            }
        }

        private void StartWakeOnLanNow()
        {
            // All target machines go out in a single message.
            StateEventAggregator.Publish(new MachineActionMessage(_operation.TargetMachines.Machines,
                MachineAction.WakeOnLanNow));
        }
    }
}
