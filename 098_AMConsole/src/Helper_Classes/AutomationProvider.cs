/*
 * Lets a control that is also a raw UI Automation provider answer one window message by handing
 * itself back through AutomationInteropProvider. It returns true only when it sets message.Result,
 * so the caller knows whether to run its default handling.
 */
using System;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace AMConsole.Helper_Classes
{
    internal static class AutomationProvider
    {
        internal static bool AutomationProviderWndProc<T>(this T control, ref Message message)
            where T : Control, IRawElementProviderSimple
        {
            // Without a window handle there is no handle to pass to ReturnRawElementProvider, so
            // the message is left for normal processing.
            if (!control.IsHandleCreated)
            {
                return false;
            }

            if (message.Msg == 61 && message.LParam == new IntPtr(-25))
            {
                message.Result = AutomationInteropProvider.ReturnRawElementProvider(
                    control.Handle, message.WParam, message.LParam, control);
                return true;
            }

            return false;
        }
    }
}
