/*
 * Extension methods that let any IWin32Window, usually a form, open the STMessageBox prompts with
 * itself as the owner. Each method forwards its arguments unchanged and returns whatever
 * STMessageBox returns.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// The STMessageBox questions and notices called on the owning window, so a form can write
    /// this.ShowError(text, Text).
    /// </summary>
    public static class MessageBoxExtensions
    {
        /// <summary>
        /// The Localizable attributes mark these strings as translatable for designer and
        /// localization tools. They do not change run-time behaviour.
        /// </summary>
        public static DialogResult ShowActionCancelQuestion(this IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption, TaskDialogButton action) =>
            STMessageBox.ShowActionCancelQuestion(owner, text, caption, action);

        public static DialogResult ShowDeleteQuestion(this IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption) =>
            STMessageBox.ShowDeleteQuestion(owner, text, caption);

        public static void ShowError(this IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption) =>
            STMessageBox.ShowError(owner, text, caption);

        /// <summary>
        /// Unlike the other methods, the first string here is the caption and the second is the
        /// secondary message, so the arguments must not be passed in text, caption order.
        /// </summary>
        public static DialogResult ShowInformation(this IWin32Window owner, [Localizable(true)] string caption, [Localizable(true)] string secondaryMessage) =>
            STMessageBox.ShowInformation(owner, caption, secondaryMessage);

        public static DialogResult ShowSaveQuestion(this IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string caption) =>
            STMessageBox.ShowSaveQuestion(owner, text, caption);
    }
}
