using System;

namespace AM.Utilities
{
    /// <summary>
    /// Routes help requests from the application-control views to the host. The host binds its
    /// own help display once (the panel's BindHelp); until then requests are dropped.
    /// </summary>
    public static class HelpController
    {
        /// <summary>
        /// The id passed for "show the default help", when a view has no topic of its own.
        /// </summary>
        public const int DefaultHelpId = 0;

        private static Action<int> s_showHelp;

        /// <summary>
        /// Shared by every panel: the last handler bound is the one used.
        /// </summary>
        public static void SetHelpHandler(Action<int> showHelp)
        {
            s_showHelp = showHelp;
        }

        public static void ShowHelp(int helpId)
        {
            s_showHelp?.Invoke(helpId);
        }

        public static void ShowDefaultHelp()
        {
            ShowHelp(DefaultHelpId);
        }
    }
}
