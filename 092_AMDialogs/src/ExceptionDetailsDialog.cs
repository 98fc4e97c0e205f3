using System;
using System.Windows.Forms;

using AM.Language;

namespace AM.Dialogs
{
    /// <summary>
    /// Displays the <see cref="ExceptionDetailsDialog"/> form and provides information about the exception.
    /// </summary>
    public partial class ExceptionDetailsDialog : DevExpress.XtraEditors.XtraForm
    {
        private readonly LanguageSupport language = new LanguageSupport();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDetailsDialog"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="details">The details.</param>
        public ExceptionDetailsDialog(string title, string message, string details)
        {
            InitializeComponent();

            this.Text = title;
            this.labelMessage.Text = message;
            this.memoDetails.Text = details;

            // Sized after the text is set, so the first height matches the memo's visibility from
            // the designer.
            RefreshLayout();
        }

        /// <summary>
        /// Shows exception details in a dialog box.
        /// </summary>
        /// <param name="title">The dialog box title.</param>
        /// <param name="message">The dialog box message.</param>
        /// <param name="ex">The exception to report.</param>
        public static void Show(IWin32Window owner, string title, string message, Exception ex)
        {
            var details = ExceptionToString(ex);
            Show(owner, title, message, details);
        }

        /// <summary>
        /// Shows exception details in a dialog box.
        /// </summary>
        /// <param name="title">The dialog box title.</param>
        /// <param name="message">The dialog box message.</param>
        /// <param name="details">The details about the exception.</param>
        public static void Show(IWin32Window owner, string title, string message, string details)
        {
            // ShowDialog does not dispose the form when it closes, so the using block does.
            using (var form = new ExceptionDetailsDialog(title, message, details))
            {
                form.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Exceptions to string.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns></returns>
        private static string ExceptionToString(Exception ex)
        {
            // A null Source or StackTrace joins in as empty text.
            var text = ex.Message + Environment.NewLine + ex.Source + Environment.NewLine + ex.StackTrace;

            // Inner exceptions are appended recursively, each under its own header, innermost
            // last.
            if (ex.InnerException != null)
            {
                text += Environment.NewLine + Environment.NewLine + "Inner Exception: " + Environment.NewLine;
                text += ExceptionToString(ex.InnerException);
            }

            return text;
        }

        /// <summary>
        /// Handles the Click event of the buttonDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="event: EventArgs" />.</param>
        private void buttonDetails_Click(object sender, EventArgs e)
        {
            memoDetails.Visible = !memoDetails.Visible;
            RefreshLayout();
        }

        /// <summary>
        /// Handles the Click event of the buttonOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="event: EventArgs" />.</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refreshes the layout of the window.
        /// </summary>
        private void RefreshLayout()
        {
            // Height includes the title bar and frame, so this difference is added back to set the
            // client height.
            var borderHeight = this.Height - this.ClientSize.Height;

            if (memoDetails.Visible)
            {
                // The expanded height is three times the collapsed one; with a 39 border and OK
                // bottom at 90 that is 139 collapsed and 417 expanded.
                this.Height = (borderHeight + buttonOK.Bottom + 10) * 3;
                // The size grip shows only while details are open.
                this.SizeGripStyle = SizeGripStyle.Show;
                buttonDetails.Text = language.GetString("ButtonExceptionDetailsHide");
            }
            else
            {
                this.Height = borderHeight + buttonOK.Bottom + 10;
                this.SizeGripStyle = SizeGripStyle.Hide;
                buttonDetails.Text = language.GetString("ButtonExceptionDetailsShow");
            }
        }
    }
}
