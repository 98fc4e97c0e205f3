/*
 * Lets a WinForms control that also implements IRawElementProviderSimple answer UI Automation's
 * request for its root provider from inside the control's window procedure, returning true only
 * when it answered.
 */
namespace MELRERO.Protect.Forms
{
    using System.Windows.Forms;

    internal static class AutomationProvider
    {
        internal static bool AutomationProviderWndProc<T>(this T control, ref Message message) where T : Control, System.Windows.Automation.Provider.IRawElementProviderSimple
        {
            // With no window handle there is nothing to give UI Automation, so the message is
            // reported as not handled.
            if (!control.IsHandleCreated)
            {
                return false;
            }

            const int WmGetObject = 0x003D;
            const int UiaRootObjectId = -25;
            // Only WM_GETOBJECT carrying the UI Automation root object id is answered; any other
            // message or object id is left to the caller.
            if ((message.Msg == WmGetObject) && (message.LParam == (System.IntPtr)UiaRootObjectId))
            {
                message.Result = System.Windows.Automation.Provider.AutomationInteropProvider.ReturnRawElementProvider(control.Handle, message.WParam, message.LParam, control);
                return true;
            }

            return false;
        }
    }
}
