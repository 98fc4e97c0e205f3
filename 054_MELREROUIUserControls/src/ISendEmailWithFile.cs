using System.Windows.Forms;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// The interface which will open up the dialog to send an email with an attachment.
    /// </summary>
    public interface ISendEmailWithFile
    {
        /// <summary>
        /// Shows the SendEmailDialog with an optional attachment and the appropriate email subject.
        /// </summary>
        void ShowSendEmailDialog(IWin32Window owner, string filePath, string subject);
    }
}
