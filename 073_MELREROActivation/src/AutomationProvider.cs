/*
 * Lets a WinForms control that is its own UI Automation provider answer matching window messages
 * with itself, through its handle.
 */
namespace MELRERO.Activation
{
	using System;
	using System.Windows.Automation.Provider;
	using System.Windows.Forms;

	internal static class AutomationProvider
	{
		internal static bool AutomationProviderWndProc<T>(this T control, ref Message message)
			where T : Control, IRawElementProviderSimple
		{
			// Without a window handle there is nothing to report, so the message is left
			// untouched.
			if (!control.IsHandleCreated)
			{
				return false;
			}

			if (message.Msg == 61 && message.LParam == new IntPtr(-25))
			{
				message.Result = AutomationInteropProvider.ReturnRawElementProvider(
					control.Handle,
					message.WParam,
					message.LParam,
					control);
				return true;
			}

			return false;
		}
	}
}
