/*
 * Wraps the DevExpress TaskDialog behind MessageBox-style static calls that return a DialogResult.
 * Each public method picks a fixed button set and an icon, shows the dialog through
 * TaskDialog.ShowStandardButtons, and maps the returned ButtonId back to a DialogResult by
 * comparing it with the button it put first. Single-button OK dialogs all funnel through the two
 * private ShowOkDialog overloads, which also turn a MessageBoxIcon into a TaskDialogIcon. Most
 * public methods reject a null owner through Argument.NotNull before anything is shown. The
 * overloads of Show with an icon and ShowError with three strings do not run that check
 * themselves.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Represents a wrapper for the standard MessageBox. Should be used throughout the Advanced Automation application when asking the Admin questions, etc.
    /// </summary>
    public static class STMessageBox
    {
        #region Public Static Methods
        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult Show(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption)
        {
            // A null owner throws before any dialog appears.
            Argument.NotNull(owner, "owner");

            // No icon is shown; the result is Yes when OK is pressed and Cancel otherwise.
            return ShowOkDialog(owner, text, caption, MessageBoxIcon.None);
        }

        /// <summary>
        /// Runs no owner check of its own and discards the dialog result.
        /// </summary>
        public static void Show(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption, MessageBoxIcon icon)
        {
            ShowOkDialog(owner, text, caption, icon);
        }

        /// <summary>
        /// The caller supplies the action button, so one method serves any "do X or cancel"
        /// question.
        /// </summary>
        public static DialogResult ShowActionCancelQuestion(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption, TaskDialogButton action)
        {
            Argument.NotNull(owner, "owner");

            // The action comes first and Cancel second in the button row.
            TaskDialogButton[] taskButtons = { action, TaskDialogButtons.Cancel};

            ButtonId task = TaskDialog.ShowStandardButtons(owner, caption, text, string.Empty, taskButtons, TaskDialogIcon.Question);

            // Only the caller's own button maps to Yes; any other returned id, Cancel included,
            // maps to Cancel.
            return task != action.ButtonId ? DialogResult.Cancel : DialogResult.Yes;
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowContinueQuestion(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption)
        {
            // Passes an empty secondary text and delegates to the four-string overload.
            return ShowContinueQuestion(owner, text, caption, string.Empty);
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowContinueQuestion(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption, [Localizable(true)] string secondaryText)
        {
            // Wraps the strings in a ContinueQuestionState, with an empty fourth string and false,
            // so every overload ends in the state-based one.
            return ShowContinueQuestion(owner, new ContinueQuestionState(text, caption, secondaryText, string.Empty, false));
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowContinueQuestion(IWin32Window owner, ContinueQuestionState state)
        {
            // Overloads that delegate here are checked for a null owner at this point.
            Argument.NotNull(owner, "owner");

            TaskDialogButton continueBtn = TaskDialogButtons.Continue;

            TaskDialogButton[] taskButtons = { continueBtn, TaskDialogButtons.Cancel};

            // This ShowStandardButtons overload takes the whole state object instead of separate
            // caption and text strings.
            ButtonId task = TaskDialog.ShowStandardButtons(owner, state, taskButtons, TaskDialogIcon.Question);

            // Continue maps to Yes; anything else maps to No, not Cancel.
            return task != continueBtn.ButtonId ? DialogResult.No : DialogResult.Yes;
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowDeleteFailedWithCopyOption(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption)
        {
            Argument.NotNull(owner, "owner");

            // The method only reports the choice; it does not touch the clipboard itself.
            TaskDialogButton copyToClipboardBtn = TaskDialogButtons.CopyToClipboard;

            TaskDialogButton[] taskButtons = {copyToClipboardBtn, TaskDialogButtons.Cancel };

            ButtonId task = TaskDialog.ShowStandardButtons(owner, caption, text, string.Empty, taskButtons, TaskDialogIcon.Error);

            // CopyToClipboard maps to OK and any other button to Cancel, so callers test for OK.
            return task != copyToClipboardBtn.ButtonId ? DialogResult.Cancel : DialogResult.OK;
        }
        

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowDeleteQuestion(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption)
        {
            Argument.NotNull(owner, "owner");

            TaskDialogButton deleteBtn = TaskDialogButtons.Delete;

            TaskDialogButton[] taskButtons = { deleteBtn, TaskDialogButtons.Cancel };

            // Delete is shown with the Question icon, not the Error one.
            ButtonId task = TaskDialog.ShowStandardButtons(owner, caption, text, string.Empty, taskButtons, TaskDialogIcon.Question);

            // Delete maps to Yes; any other button maps to No.
            return task != deleteBtn.ButtonId ? DialogResult.No : DialogResult.Yes;
        }

        /// <summary>
        /// Runs no owner check of its own; text becomes the secondary message under an empty
        /// primary one.
        /// </summary>
        public static void ShowError(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption)
        {
            ShowOkDialog(owner, text, caption, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows an error message box, expandable details.
        /// </summary>
        /// <param name="owner">
        /// The owner.
        /// </param>
        /// <param name="text">
        /// The text.
        /// </param>
        /// <param name="caption">
        /// The caption.
        /// </param>
        /// <param name="content">
        /// The content.
        /// </param>
        public static void ShowError(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption, [Localizable(true)] string content)
        {
            Argument.NotNull(owner, "owner");

            // Unlike the three-string overload, content becomes the primary message and text the
            // secondary one, with caption as the title.
            ShowOkDialog(owner, caption, content, text, MessageBoxIcon.Error);
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowInformation(IWin32Window owner, [Localizable(true)] string caption, [Localizable(true)] string secondaryMessage)
        {
            Argument.NotNull(owner, "owner");

            // The four-argument ShowOkDialog takes the message before the title, so caption still
            // ends up as the title and the primary message is empty.
            return ShowOkDialog(owner, secondaryMessage, caption, MessageBoxIcon.Information);
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowInformation(IWin32Window owner, [Localizable(true)] string caption, [Localizable(true)] string primaryMessage, [Localizable(true)] string secondaryMessage)
        {
            Argument.NotNull(owner, "owner");

            // Calls the five-argument overload directly, so both messages are shown.
            return ShowOkDialog(owner, caption, primaryMessage, secondaryMessage, MessageBoxIcon.Information);
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowRetryQuestion(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption, [Localizable(true)] string content)
        {
            Argument.NotNull(owner, "owner");

            TaskDialogButton retryBtn = TaskDialogButtons.Retry;

            TaskDialogButton[] taskButtons = {retryBtn, TaskDialogButtons.Cancel};

            // Unlike most questions here, content is passed as the secondary text rather than an
            // empty string.
            ButtonId task = TaskDialog.ShowStandardButtons(owner, caption, text, content, taskButtons, TaskDialogIcon.Question);

            // Retry maps to Yes; Cancel or any other id maps to No.
            return task != retryBtn.ButtonId ? DialogResult.No : DialogResult.Yes;
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowSaveCancelQuestion(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption)
        {
            Argument.NotNull(owner, "owner");

            TaskDialogButton saveButton = TaskDialogButtons.Save;
            TaskDialogButton doNotSaveButton = TaskDialogButtons.DoNotSave;

            // The only three-button set in this class: Save, Don't Save, Cancel.
            TaskDialogButton[] taskButtons = { saveButton, doNotSaveButton, TaskDialogButtons.Cancel };

            ButtonId task = TaskDialog.ShowStandardButtons(owner, caption, text, string.Empty, taskButtons, TaskDialogIcon.Question);

            // Three-way mapping: Save gives Yes, Don't Save gives No, and anything else, such as
            // Cancel, gives Cancel.
            return task == saveButton.ButtonId ? DialogResult.Yes : task == doNotSaveButton.ButtonId ? DialogResult.No : DialogResult.Cancel;
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowSaveFailedWithOption(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption)
        {
            Argument.NotNull(owner, "owner");

            TaskDialogButton saveAsBtn = TaskDialogButtons.SaveAs;

            TaskDialogButton[] taskButtons = { saveAsBtn, TaskDialogButtons.Cancel};

            ButtonId task = TaskDialog.ShowStandardButtons(owner, caption, text, string.Empty, taskButtons, TaskDialogIcon.Error);

            // SaveAs maps to OK and any other button to Cancel.
            return task != saveAsBtn.ButtonId ? DialogResult.Cancel : DialogResult.OK;
        }


        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static DialogResult ShowSaveQuestion(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption)
        {
            Argument.NotNull(owner, "owner");

            TaskDialogButton saveButton = TaskDialogButtons.Save;
            // There is no Cancel button here, so the user must pick Save or Don't Save.
            TaskDialogButton[] taskButtons = {saveButton, TaskDialogButtons.DoNotSave};

            ButtonId task = TaskDialog.ShowStandardButtons(owner, caption, text, string.Empty, taskButtons, TaskDialogIcon.Question);

            // Save gives Yes; Don't Save or any other id gives No.
            return task != saveButton.ButtonId ? DialogResult.No : DialogResult.Yes;
        }

        /// <exception cref="ArgumentNullException"> Argument <paramref name="owner"/> is null. </exception>
        public static void ShowWarning(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption)
        {
            Argument.NotNull(owner, "owner");

            // MessageBoxIcon.Warning has the same value as Exclamation, so it becomes
            // TaskDialogIcon.Warning.
            ShowOkDialog(owner, text, caption, MessageBoxIcon.Warning);
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Maps the four MessageBox icon values onto TaskDialog icons; aliases share values, so
        /// Error and Stop hit Hand, Information hits Asterisk, and Warning hits Exclamation.
        /// </summary>
        private static TaskDialogIcon ConvertToTaskDialogIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Hand:
                    return TaskDialogIcon.Error;
                case MessageBoxIcon.Asterisk:
                    return TaskDialogIcon.Information;
                case MessageBoxIcon.Question:
                    return TaskDialogIcon.Question;
                case MessageBoxIcon.Exclamation:
                    return TaskDialogIcon.Warning;
                default:
                    // None, and any unmapped value, produces no icon.
                    return TaskDialogIcon.None;
            }
        }

        /// <summary>
        /// The parameter order here is message then title, unlike the five-argument overload; the
        /// primary message is left empty.
        /// </summary>
        private static DialogResult ShowOkDialog(IWin32Window owner, [Localizable(true)] string secondaryMessage, [Localizable(true)] string title, MessageBoxIcon icon)
        {
            return ShowOkDialog(owner, title, string.Empty, secondaryMessage, icon);
        }

        /// <summary>
        /// The shared single-button dialog behind every OK-style method in this class.
        /// </summary>
        private static DialogResult ShowOkDialog(IWin32Window owner, [Localizable(true)] string title, [Localizable(true)] string primaryMessage, [Localizable(true)] string secondaryMessage, MessageBoxIcon icon)
        {
            TaskDialogButton okBtn = TaskDialogButtons.Ok;

            TaskDialogIcon taskIcon = ConvertToTaskDialogIcon(icon);

            TaskDialogButton[] taskButtons = { okBtn };

            ButtonId task = TaskDialog.ShowStandardButtons(owner, title, primaryMessage, secondaryMessage, taskButtons, taskIcon);

            // Only the OK id gives Yes; any other returned id gives Cancel.
            return task != okBtn.ButtonId ? DialogResult.Cancel : DialogResult.Yes;
        }

        #endregion
    }
}
