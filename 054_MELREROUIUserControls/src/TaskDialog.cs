/*
 * Builds a Windows task dialog from predefined TaskDialogButton descriptions and returns the
 * ButtonId of the button the user picked. The public overloads lead into two paths: standard push
 * buttons, handled by the ShowStandardButtons overload that takes an array and an icon, and
 * command links, handled by the two ShowCommandLinkCore methods. Each path creates a dialog, sets
 * its owner, texts and icon, and adds buttons whose Click handler stores the id in a captured
 * local and closes the dialog. The local is then read after Show returns. A Cancel button makes
 * the dialog cancelable, and in the command-link paths it is usually turned into the dialog's
 * standard Cancel button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MELRERO.Core;
using MELRERO.UI.UserControls.MS.Dialogs.TaskDialogs;

namespace MELRERO.UI.UserControls;

/// <summary>
/// Shows Windows task dialogs with standard buttons or command links.
/// </summary>
public static class TaskDialog
{
    /// <summary>
    /// Shows a task dialog whose buttons are displayed as command links.
    /// </summary>
    public static ButtonId ShowCommandButtons(IWin32Window? owner, [Localizable(true)] string title, [Localizable(true)] string mainInstruction, [Localizable(true)] string? noteContent, params TaskDialogButton[] buttons) =>
        ShowCommandLinkCore(owner, title, mainInstruction, noteContent, buttons, TaskDialogIcon.None);

    /// <summary>
    /// Shows a task dialog with an icon whose buttons are displayed as command links.
    /// </summary>
    public static ButtonId ShowCommandButtons(IWin32Window? owner, [Localizable(true)] string title, [Localizable(true)] string mainInstruction, [Localizable(true)] string? noteContent, TaskDialogButton[] buttons, TaskDialogIcon icon) =>
        ShowCommandLinkCore(owner, title, mainInstruction, noteContent, buttons, icon);

    /// <summary>
    /// Shows a task dialog with command links and a footer checkbox taken from <paramref name="state"/>.
    /// </summary>
    public static ButtonId ShowCommandButtons(IWin32Window? owner, ContinueQuestionState state, TaskDialogButton[] buttons, TaskDialogIcon icon)
    {
        // Both arguments are checked here because the state-based core reads state's fields and
        // calls Contains on buttons without checking them itself.
        Argument.NotNull(state, nameof(state));
        Argument.NotNull(buttons, nameof(buttons));

        return ShowCommandLinkCore(owner, state, buttons, icon);
    }

    /// <summary>
    /// Shows a task dialog with standard push buttons.
    /// </summary>
    public static ButtonId ShowStandardButtons(IWin32Window? owner, [Localizable(true)] string title, [Localizable(true)] string mainInstruction, [Localizable(true)] string? noteContent, params TaskDialogButton[] buttons) =>
        ShowStandardButtons(owner, title, mainInstruction, noteContent, buttons, TaskDialogIcon.None);

    /// <summary>
    /// Shows a task dialog with an icon and a single standard push button.
    /// </summary>
    public static ButtonId ShowStandardButtons(IWin32Window? owner, [Localizable(true)] string title, [Localizable(true)] string primaryMessage, [Localizable(true)] string? secondaryMessage, TaskDialogButton button, TaskDialogIcon icon) =>
        ShowStandardButtons(owner, title, primaryMessage, secondaryMessage, new[] { button }, icon);

    /// <summary>
    /// Shows a task dialog with an icon and two standard push buttons, in the order given.
    /// </summary>
    public static ButtonId ShowStandardButtons(IWin32Window? owner, [Localizable(true)] string title, [Localizable(true)] string primaryMessage, [Localizable(true)] string? secondaryMessage, TaskDialogButton firstButton, TaskDialogButton secondButton, TaskDialogIcon icon) =>
        ShowStandardButtons(owner, title, primaryMessage, secondaryMessage, new[] { firstButton, secondButton }, icon);

    /// <summary>
    /// Shows a task dialog with standard push buttons and texts taken from <paramref name="state"/>.
    /// </summary>
    public static ButtonId ShowStandardButtons(IWin32Window? owner, ContinueQuestionState state, TaskDialogButton[] buttons, TaskDialogIcon icon)
    {
        // Only state is checked here, because the overload it calls checks buttons. OptionText and
        // OptionValue are not used on this push-button path.
        Argument.NotNull(state, nameof(state));

        return ShowStandardButtons(owner, state.Caption, state.Text, state.SecondaryText, buttons, icon);
    }

    /// <summary>
    /// Shows a task dialog with an icon and standard push buttons.
    /// </summary>
    public static ButtonId ShowStandardButtons(IWin32Window? owner, [Localizable(true)] string title, [Localizable(true)] string primaryMessage, [Localizable(true)] string? secondaryMessage, TaskDialogButton[] buttons, TaskDialogIcon icon)
    {
        Argument.NotNull(buttons, nameof(buttons));

        ButtonId taskDialogResult;

        using (var dialog = new WindowsTaskDialog())
        {
            // True when the caller passed Cancel. It becomes Cancelable, so without Cancel the
            // dialog can only be left through a button.
            var c = buttons.Contains(TaskDialogButtons.Cancel);

            SetDefaults(owner, title, primaryMessage, secondaryMessage, icon, dialog, c);

            // Pre-set to Cancel, so closing the dialog without clicking a button returns Cancel.
            taskDialogResult = TaskDialogButtons.Cancel.ButtonId;

            foreach (var newButton in buttons.Select(tdb => new MS.Dialogs.TaskDialogs.TaskDialogButton(tdb)))
            {
                // Cancel becomes the default button when it is present; every other button is
                // explicitly not the default.
                newButton.Default = newButton.Id == (int)TaskDialogButtons.Cancel.ButtonId;
                // The handler writes to the captured local and closes the dialog, so the value
                // read after Show is the id of the button clicked.
                newButton.Click += (sender, args) =>
                {
                    taskDialogResult = (ButtonId)newButton.Id;
                    dialog.Close();
                };
                dialog.Controls.Add(newButton);
            }

            dialog.Show();

            // A recorded id whose numeric value is 0 is reported as Cancel, so callers never see a
            // zero id.
            return (int)taskDialogResult is 0 ? TaskDialogButtons.Cancel.ButtonId : taskDialogResult;
        }
    }

    /// <summary>
    /// Question has no icon of its own and shares the Information icon; None and any unlisted value
    /// show no icon.
    /// </summary>
    private static TaskDialogStandardIcon Map(TaskDialogIcon icon) =>
        icon switch
        {
            TaskDialogIcon.Error => TaskDialogStandardIcon.Error,
            TaskDialogIcon.Warning => TaskDialogStandardIcon.Warning,
            TaskDialogIcon.Information or TaskDialogIcon.Question => TaskDialogStandardIcon.Information,
            _ => TaskDialogStandardIcon.None,
        };

    /// <summary>
    /// Shared by the push-button path and the state-based command-link path. The title-based
    /// command-link path sets the same properties inline but skips the text rules below.
    /// </summary>
    private static void SetDefaults(IWin32Window? owner, string title, string instructionText, string? text, TaskDialogIcon icon, WindowsTaskDialog dialog, bool cancelable)
    {
        // A null owner gives IntPtr.Zero, meaning the dialog has no owner window.
        dialog.OwnerWindowHandle = owner?.Handle ?? IntPtr.Zero;
        dialog.DetailsExpanded = false;
        dialog.Cancelable = cancelable;
        dialog.Icon = Map(icon);

        dialog.Caption = title;

        // When only one message is non-blank, it goes into the body Text: ("", "Saved") and
        // ("Saved", null) both give Text "Saved" and no instruction. When both are filled, or both
        // are blank, each goes where it was passed.
        if (string.IsNullOrWhiteSpace(instructionText) && !string.IsNullOrWhiteSpace(text))
        {
            dialog.Text = text;
        }
        else if (string.IsNullOrWhiteSpace(text) && !string.IsNullOrWhiteSpace(instructionText))
        {
            dialog.Text = instructionText;
        }
        else
        {
            dialog.Text = text;
            dialog.InstructionText = instructionText;
        }

        dialog.ExpansionMode = TaskDialogExpandedDetailsLocation.Hide;
    }

    private static ButtonId ShowCommandLinkCore(IWin32Window? owner, ContinueQuestionState state, TaskDialogButton[] buttons, TaskDialogIcon icon)
    {
        using var dialog = new WindowsTaskDialog();

        var c = buttons.Contains(TaskDialogButtons.Cancel);

        SetDefaults(owner, state.Caption, state.Text, state.SecondaryText, icon, dialog, c);

        // The footer checkbox starts from the state's option. Its final value is written back to
        // state after the dialog closes.
        dialog.FooterCheckBoxText = state.OptionText;
        dialog.FooterCheckBoxChecked = state.OptionValue;

        // Cancel is taken out of the command links and shown as the dialog's standard Cancel
        // button. Only the first matching entry is removed.
        if (c)
        {
            var filteredButtons = buttons.ToList();
            filteredButtons.Remove(TaskDialogButtons.Cancel);
            buttons = filteredButtons.ToArray();

            dialog.StandardButtons = TaskDialogStandardButtons.Cancel;
        }

        // Starts at None. The standard Cancel button has no handler here, so pressing it or
        // closing the dialog leaves this value unchanged.
        var taskDialogResult = ButtonId.None;

        foreach (var button in buttons)
        {
            // The link's name holds the ButtonId as an invariant decimal string, and the click
            // handler parses it back. For example, an id of 5 becomes "5" and is read back as 5.
            // The culture is the same on both sides, so the text always converts back to the same
            // number.
            var newButton = new TaskDialogCommandLink(((int)button.ButtonId).ToString(System.Globalization.NumberFormatInfo.InvariantInfo), button.PrimaryText, button.SecondaryText);
            newButton.Click += (sender, args) =>
            {
                taskDialogResult = (ButtonId)Convert.ToInt32(newButton.Name, System.Globalization.NumberFormatInfo.InvariantInfo);
                dialog.Close();
            };
            dialog.Controls.Add(newButton);
        }

        dialog.Show();

        // A checkbox state of null counts as unchecked.
        state.OptionValue = dialog.FooterCheckBoxChecked ?? false;

        // A result of 0 is reported as Cancel, the same rule as on the push-button path.
        return (int)taskDialogResult is 0
            ? TaskDialogButtons.Cancel.ButtonId
            : taskDialogResult;
    }

    /// <summary>
    /// Unlike SetDefaults, this path places primaryMessage and secondaryMessage as given, even when
    /// one of them is blank.
    /// </summary>
    private static ButtonId ShowCommandLinkCore(IWin32Window? owner, [Localizable(true)] string title, [Localizable(true)] string primaryMessage, [Localizable(true)] string? secondaryMessage, TaskDialogButton[] buttons, TaskDialogIcon icon)
    {
        Argument.NotNull(buttons, nameof(buttons));

        using var dialog = new WindowsTaskDialog();

        var c = buttons.Contains(TaskDialogButtons.Cancel);
        // Used only to detect the exact OK plus Cancel pair handled below.
        var o = buttons.Contains(TaskDialogButtons.Ok);

        dialog.OwnerWindowHandle = owner?.Handle ?? IntPtr.Zero;
        dialog.DetailsExpanded = false;
        dialog.Cancelable = c;
        dialog.Icon = Map(icon);

        dialog.Caption = title;
        dialog.InstructionText = primaryMessage;
        dialog.Text = secondaryMessage;

        dialog.ExpansionMode = TaskDialogExpandedDetailsLocation.Hide;

        var taskDialogResult = ButtonId.None;

        // Exactly OK plus Cancel collapses to a plain OK push button with no command links; its
        // click is recorded like a link's. Cancel then comes only from closing the dialog, which
        // Cancelable allows.
        if (o && c && buttons.Length == 2)
        {
            // Clearing the array makes the command-link loop below add nothing.
            buttons = Array.Empty<TaskDialogButton>();

            var okButton = new MS.Dialogs.TaskDialogs.TaskDialogButton(TaskDialogButtons.Ok) { Default = true };
            okButton.Click += (sender, args) =>
            {
                taskDialogResult = (ButtonId)okButton.Id;
                dialog.Close();
            };
            dialog.Controls.Add(okButton);
        }
        else if (c && buttons.Length > 1)
        {
            // Cancel is moved to the standard button only when there are other buttons. A lone
            // Cancel stays a command link, so the dialog still has something to click.
            var filteredButtons = buttons.ToList();
            filteredButtons.Remove(TaskDialogButtons.Cancel);
            buttons = filteredButtons.ToArray();

            dialog.StandardButtons = TaskDialogStandardButtons.Cancel;
        }

        foreach (var button in buttons)
        {
            var newButton = new TaskDialogCommandLink(((int)button.ButtonId).ToString(System.Globalization.NumberFormatInfo.InvariantInfo), button.PrimaryText, button.SecondaryText);
            newButton.Click += (sender, args) =>
            {
                taskDialogResult = (ButtonId)Convert.ToInt32(newButton.Name, System.Globalization.NumberFormatInfo.InvariantInfo);
                dialog.Close();
            };
            dialog.Controls.Add(newButton);
        }

        dialog.Show();

        // A result of 0 is reported as Cancel, as on the other paths.
        return (int)taskDialogResult is 0
                   ? TaskDialogButtons.Cancel.ButtonId
                   : taskDialogResult;
    }
}
