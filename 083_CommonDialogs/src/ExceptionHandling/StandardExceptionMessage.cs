/*
 * Implements IExceptionMessage with a plain XtraMessageBox and no extra detail panel.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;



namespace CommonDialogs.ExceptionHandling
{
    public class StandardExceptionMessage : IExceptionMessage
    {
        public void DisplayException(IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon, Exception exception)
        {
            // Only the body, caption, buttons and icon are shown; the exception argument is not
            // displayed.
            XtraMessageBox.Show(owner, messageBody, messageCaption, buttons, icon);
        }

        public void DisplayHtmlMessage(IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon, string exception)
        {
            // The exception string itself is shown as the message text, and messageBody is not
            // used.
            XtraMessageBox.Show(owner, exception, messageCaption, buttons, icon);
        }
    }
}
