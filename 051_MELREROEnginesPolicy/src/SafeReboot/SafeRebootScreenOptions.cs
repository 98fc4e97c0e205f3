using System;

namespace MELRERO.Engines.Policy.SafeReboot
{
    /// <summary>
    /// What the safe reboot screen lets the user do, combined into the options number passed on
    /// its command line. NoDialog stands alone: no screen is shown at all.
    /// </summary>
    [Flags]
    public enum SafeRebootScreenOptions
    {
        None = 0,
        ExtendButtonEnabled = 1,
        CancelTimeoutButtonEnabled = 2,
        CancelRebootButtonEnabled = 4,
        NoDialog = 8,
    }
}
