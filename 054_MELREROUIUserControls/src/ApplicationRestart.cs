using System.Runtime.InteropServices;

namespace MELRERO.UI.UserControls
{
    public static class ApplicationRestart
    {
        /// <summary>
        /// Registers the application identifier to be restarted in the case that the application crashes or restart is initiated.
        /// </summary>
        public static void Register() {
            // A null command line means the restarted process gets no arguments; a non-zero
            // HRESULT is only logged, never thrown, so startup continues.
            int returnValue = NativeMethods.RegisterApplicationRestart(null, RestartRestrictions.None);
            if (returnValue != 0) {
                Trace.Out().Warning("Application restart registration failed: {0}", returnValue);
            }
        }
    }
}
