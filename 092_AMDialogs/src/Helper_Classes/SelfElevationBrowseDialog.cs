/*
 * Checks the files chosen in an OpenFileDialog when its CancelEventArgs event is raised. Each
 * chosen path goes to the supplied validation routine; the first one reported as
 * NotSupportedSelfElevationFile sets Cancel, and a message box shows the matching error text. A
 * sender of any other type leaves e untouched.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AM.Language;
using DevExpress.XtraEditors;

namespace AM.Dialogs.Helper_Classes
{
    public static class SelfElevationBrowseDialog
    {
        public static void ValidateOnOk(object sender, CancelEventArgs e, SelfElevationValidationHandler selfElevationValidationRoutine, SupportedSelfElevationItemCollection supportedSelfElevationItems)
        {
            // The arguments are checked before the sender's type, so a null argument throws even
            // when the sender is not an OpenFileDialog.
            if (supportedSelfElevationItems == null) throw new ArgumentNullException(nameof(supportedSelfElevationItems));
            if (selfElevationValidationRoutine == null) throw new ArgumentNullException(nameof(selfElevationValidationRoutine));
            if (e == null) throw new ArgumentNullException(nameof(e));

            if (sender is OpenFileDialog dialog)
            {
                foreach (string commandLine in dialog.FileNames)
                {
                    // Only NotSupportedSelfElevationFile cancels; any other result lets the dialog
                    // proceed. The loop stops at the first failure.
                    if (selfElevationValidationRoutine(commandLine, supportedSelfElevationItems) == StringValidationError.NotSupportedSelfElevationFile)
                    {
                        e.Cancel = true;
                        break;
                    }
                }
                
                // This tests e.Cancel itself, so a Cancel already true before the call also shows
                // the message.
                if (e.Cancel)
                {
                    string notSupportedText = StringValidationErrorText.GetError(StringValidationError.NotSupportedSelfElevationFile);
                    string caption = Phrase.APItemErrorCaption;
                    XtraMessageBox.Show(notSupportedText, caption, MessageBoxButtons.OK);
                }
            }
        }
    }
}
