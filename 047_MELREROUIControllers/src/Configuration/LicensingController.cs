using System.Diagnostics;

namespace MELRERO.UI.Controllers.Configuration
{
    public static class LicensingController
    {
        /// <summary>
        /// Startup is allowed whenever the product is not in the unregistered state.
        /// </summary>
        public static bool LicenseValidForStartup { get { return !MELRERO.Licensing.Protect.Licensing.IsUnregistered; } }
        static bool ShowActivationOnStartup { get { return !LicenseValidForStartup; } }

        public static int RunActivation()
        {
            // Executing the Activation udpate is done in a separate process because the control is a ModernControl 
            // that wasn't getting correct look and feel if it was being shown in the same process as the MainForm.
            var activationInfo = new ProcessStartInfo("ST.Activation.exe")
            {
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Normal
            };

            int exitCode;
            // Process.Start can return null, so a missing process is read as exit code 0.
            using (var newProcess = Process.Start(activationInfo))
            {
                newProcess?.WaitForExit();
                exitCode = newProcess?.ExitCode ?? 0;
            }

            // Only a successful exit reloads license state, so a cancelled or failed activation
            // leaves cached state as it was.
            if (exitCode == 0)
            {
                MELRERO.Licensing.Protect.Licensing.Refresh();
            }

            return exitCode;
        }

        public static bool ShowInitialLicensePromptIfRequired()
        {
            // True only when activation was needed and finished with exit code 0; short-circuiting
            // skips launching when the license is already valid.
            return ShowActivationOnStartup && RunActivation() == 0;
        }
    }
}
