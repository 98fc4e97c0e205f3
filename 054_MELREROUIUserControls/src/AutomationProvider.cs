using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace MELRERO.UI.UserControls
{
    internal static class AutomationProvider
    {
        /// <summary>
        /// Control extension for checking and providing automation provider. This is a custom provider and should not be confused with the GUI automation library provider. This code is copied from Microsoft with trivial modifications.
        /// </summary>
        /// <typeparam name="T">The <see cref="System.Windows.Forms.Control"/> type.</typeparam>
        /// <param name="control">The <see cref="System.Windows.Forms.Control"/>.</param>
        /// <param name="message">The <see cref="System.Windows.Forms.Message"/>.</param>
        /// <returns><c>true</c> if control is providing automation.</returns>
        internal static bool AutomationProviderWndProc<T>(this T control, ref Message message) where T : Control, IRawElementProviderSimple {
            // Without a window handle there is nothing to hand to UI Automation, so the message is
            // left to the default handling.
            if (!control.IsHandleCreated) {
                return false;
            }

            // Only the UIA root object request is answered here; other WM_GETOBJECT requests, such
            // as MSAA ones, fall through to the control's normal handling.
            if (message.Msg == (int)NativeMethods.WindowMessages.WM_GETOBJECT && message.LParam == (nint)NativeMethods.UiaRootObjectId) {
                message.Result = AutomationInteropProvider.ReturnRawElementProvider(control.Handle, message.WParam, message.LParam, control);
                return true;
            }

            return false;
        }
    }
}
