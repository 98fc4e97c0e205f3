/*
 * Supplies the predefined task-dialog buttons. Each pairs a ButtonId with localized text from
 * Properties.Resources or Hotkeys, and a few add a second text. Every property builds a new
 * TaskDialogButton on each read. TaskDialog compares the buttons it receives against these
 * properties with Contains and Remove, so matching depends on TaskDialogButton equality rather
 * than on identity. Some properties share a ButtonId, and the id returned from a dialog does not
 * say which of them was clicked.
 */
using MELRERO.Core;
using MELRERO.UI.UserControls.MS.Dialogs.TaskDialogs;

namespace MELRERO.UI.UserControls;

/// <summary>
/// Provides the predefined buttons used in task dialogs.
/// </summary>
public static class TaskDialogButtons
{
    /// <summary>
    /// A new instance on every read, so changing a returned button does not affect later reads.
    /// </summary>
    public static TaskDialogButton Activate => new TaskDialogButton(ButtonId.Activate, Properties.Resources.Activate);

    public static TaskDialogButton AssignCredential => new TaskDialogButton(ButtonId.Assign, Hotkeys.AssignCredential);

    /// <summary>
    /// TaskDialog uses a fresh Cancel both to detect and to remove Cancel. Its ButtonId is also the
    /// fallback result when the dialog closes without a click.
    /// </summary>
    public static TaskDialogButton Cancel => new TaskDialogButton(ButtonId.Cancel, Hotkeys.Cancel);

    public static TaskDialogButton Clear => new TaskDialogButton(ButtonId.Clear, Hotkeys.Clear);

    public static TaskDialogButton Close => new TaskDialogButton(ButtonId.Close, Properties.Resources.Close);

    public static TaskDialogButton Continue => new TaskDialogButton(ButtonId.Continue, Properties.Resources.Continue);

    public static TaskDialogButton ContinueAndDoNotAskAgain => new TaskDialogButton(ButtonId.ContinueAndDoNotAskAgain, Properties.Resources.ContinueAndDoNotAskAgain);

    public static TaskDialogButton ContinueWithoutService => new TaskDialogButton(ButtonId.ContinueWithoutService, Properties.Resources.LeaveItStopped);

    public static TaskDialogButton ContinueWorking => new TaskDialogButton(ButtonId.ContinueWorking, Properties.Resources.ContinueWorking);

    public static TaskDialogButton CopyToClipboard => new TaskDialogButton(ButtonId.CopyToClipboard, Properties.Resources.CopyToClipboard);

    public static TaskDialogButton Delete => new TaskDialogButton(ButtonId.Delete, Hotkeys.Delete);

    public static TaskDialogButton DeleteMachines => new TaskDialogButton(ButtonId.DeleteMachines, Properties.Resources.DeleteMachines);

    /// <summary>
    /// Uses the same first text as DeleteMachines but a different ButtonId. The second text appears
    /// as the command link's secondary line.
    /// </summary>
    public static TaskDialogButton DeleteMachinesAndUninstallAgents => new TaskDialogButton(ButtonId.DeleteAndUninstall, Properties.Resources.DeleteMachines, Properties.Resources.UninstallAgents);

    /// <summary>
    /// Its second text appears as the command link's secondary line.
    /// </summary>
    public static TaskDialogButton DeleteNoUndo => new TaskDialogButton(ButtonId.DeleteNoUndo, Properties.Resources.Delete, Properties.Resources.DeletePermanent);

    /// <summary>
    /// Returns ButtonId.Delete, the same id as Delete, so the two cannot be told apart by the
    /// result.
    /// </summary>
    public static TaskDialogButton DeleteScheduledDeployment => new TaskDialogButton(ButtonId.Delete, Properties.Resources.DeleteScheduledDeployment);

    public static TaskDialogButton DoNotSave => new TaskDialogButton(ButtonId.DoNotSave, Hotkeys.DoNotSave);

    public static TaskDialogButton Download => new TaskDialogButton(ButtonId.Download, Hotkeys.Download);

    public static TaskDialogButton Duplicate => new TaskDialogButton(ButtonId.Duplicate, Hotkeys.Duplicate);

    public static TaskDialogButton EnterLicenseKey => new TaskDialogButton(ButtonId.Enter, Hotkeys.EnterLicenseKey);

    public static TaskDialogButton Exit => new TaskDialogButton(ButtonId.Exit, Hotkeys.Exit);

    public static TaskDialogButton ImportNow => new TaskDialogButton(ButtonId.ImportNow, Hotkeys.ImportNow);

    public static TaskDialogButton No => new TaskDialogButton(ButtonId.No, Properties.Resources.No);

    /// <summary>
    /// Passed exactly alongside Cancel to ShowCommandButtons, it becomes a plain default OK push
    /// button instead of a command link.
    /// </summary>
    public static TaskDialogButton Ok => new TaskDialogButton(ButtonId.Ok, Hotkeys.OK);

    public static TaskDialogButton Overwrite => new TaskDialogButton(ButtonId.Overwrite, Hotkeys.Overwrite);

    public static TaskDialogButton Remove => new TaskDialogButton(ButtonId.Remove, Hotkeys.Remove);

    public static TaskDialogButton Reschedule => new TaskDialogButton(ButtonId.Reschedule, Hotkeys.Reschedule);

    public static TaskDialogButton RestartTheService => new TaskDialogButton(ButtonId.RestartTheService, Properties.Resources.RestartService);

    public static TaskDialogButton Retry => new TaskDialogButton(ButtonId.Retry, Hotkeys.Retry);

    public static TaskDialogButton RevertChanges => new TaskDialogButton(ButtonId.Revert, Hotkeys.RevertChanges);

    public static TaskDialogButton Run => new TaskDialogButton(ButtonId.Run, Hotkeys.Run);

    public static TaskDialogButton Save => new TaskDialogButton(ButtonId.Save, Hotkeys.Save);

    public static TaskDialogButton SaveAs => new TaskDialogButton(ButtonId.SaveAs, Hotkeys.SaveAs);

    public static TaskDialogButton UnregisterAndDelete => new TaskDialogButton(ButtonId.Unregister, Hotkeys.UnregisterAndDeleteData);

    public static TaskDialogButton UseThemAnyway => new TaskDialogButton(ButtonId.Use, Hotkeys.UseThemAnyway);

    public static TaskDialogButton ViewBackgroundTasks => new TaskDialogButton(ButtonId.View, Hotkeys.ViewTasks);

    /// <summary>
    /// Uses the same first text as ViewBackgroundTasks but the ViewTasks id, with ContinueWorking
    /// as its second text.
    /// </summary>
    public static TaskDialogButton ViewBackgroundTasksContinueWorking => new TaskDialogButton(ButtonId.ViewTasks, Hotkeys.ViewTasks, Properties.Resources.ContinueWorking);
}
