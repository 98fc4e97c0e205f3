using System.ComponentModel;
using System.Windows.Forms;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Shows the errors of an operation or an item to the user.
    /// </summary>
    public static class Errors
    {
        public static void Display(IWin32Window owner, [Localizable(true)] string text, [Localizable(true)] string title)
        {
            STMessageBox.ShowError(owner, text, title);
        }
    }
}
