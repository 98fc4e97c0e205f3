/*
 * Implements IExceptionMessage by sending messages to ExtendedMessageBoxController.Show. Plain
 * exceptions are passed through unchanged. HTML text is first cut down to its html block.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using AM.Utilities;



namespace CommonDialogs.ExceptionHandling
{
    public class ExtendedExceptionMessage : IExceptionMessage
    {
        #region IExceptionMessage Members
        public void DisplayException (IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon, Exception exception)
        {
            ExtendedMessageBoxController.Show (owner, messageBody, messageCaption, buttons, icon, exception);
        }

        public void DisplayHtmlMessage(IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon, string exception)
        {
            // extract the HTML block
            var rx = Regex.Match (exception, @"<html(.*)</html>", RegexOptions.Singleline);
            // When nothing matches, Value is an empty string, and that empty string is what gets
            // shown.
            var link = rx.Value;

            ExtendedMessageBoxController.Show(owner, messageBody, messageCaption, buttons, icon, link);
        }
        #endregion
    }
}
