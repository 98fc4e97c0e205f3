using System;
using System.Windows.Forms;

namespace CommonDialogs.ExceptionHandling
{
    /// <summary>
    /// How the dialogs report an exception to the user; CommonDialogsExceptionHandler.Handler holds
    /// the one in use.
    /// </summary>
    public interface IExceptionMessage
    {
        void DisplayException(IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon, Exception exception);

        void DisplayHtmlMessage(IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon, string exception);
    }
}
