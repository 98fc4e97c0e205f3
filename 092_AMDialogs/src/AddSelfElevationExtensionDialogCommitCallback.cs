/*
 * Declares a callback that receives an AddSelfElevationExtensionDialog and returns a bool.
 */
using System.Windows.Forms;
using AM.ObjectModel;

namespace AM.Dialogs
{
    public delegate bool AddSelfElevationExtensionDialogCommitCallback(AddSelfElevationExtensionDialog theDialog);
}
