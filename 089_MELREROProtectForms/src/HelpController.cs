/*
 * Forwards a help topic id to the shared help presenter.
 */
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal static class HelpController
    {
        internal static void ShowHelp(int helpId)
        {
            HelpProviderPresenter.ShowHelp(helpId);
        }
    }
}
