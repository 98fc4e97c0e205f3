/*
 * Tells IPlugInAction.FormClosing why a dialog is closing; None is zero.
 */
namespace PlugInActions.Controllers
{
    public enum CloseReason
    {
        None = 0,
        UserCancel = 1,
        UserOK = 2
    }
}
