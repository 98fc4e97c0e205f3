/*
 * Starts the Windows Forms protect UI. It logs the assembly's location, file version and full
 * name, and hooks logging handlers for AppDomain, unobserved-task and UI-thread exceptions. It
 * then applies the interface language, the help binding and the saved visual style before any form
 * is created. Unless IsDebugMode is set, a process whose identity is not in the built-in
 * Administrators role gets a warning dialog and exits. Only after that check are the event
 * aggregator initialized and MainForm run.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core.Diagnostics;
using MELRERO.Protect.Forms;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Backup.Protect.UI
{
    internal static class Program
    {
        #region Main
        [STAThread]
        static void Main()
        {
            var self = typeof(Program).Assembly;
            Trace.Out().Information("'{0}' is starting, version: {1}, full name: {2}.", self.Location, FileVersionInfo.GetVersionInfo(self.Location).FileVersion, self.FullName);

            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;

            // CatchException sends UI-thread exceptions to ThreadException instead of ending the
            // process; the mode has to be set before the first window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += ApplicationThreadException;

            ProtectCulture.ApplyInterfaceLanguage();
            // The lambda publishes only when a form asks for help, which happens after InitDefault
            // below.
            STForm.BindHelpPresenter(k => StateEventAggregator.Publish(new ShowHelpMessage(k)));

            STUserLookAndFeel.ApplyGraphicsSettings();
            STUserLookAndFeel.ApplyVisualStyle(ViewExtensions.SelectSavedStyle());

            if (!IsDebugMode)
            {
                // Under UAC, an administrator's non-elevated token fails this role check, so the
                // UI must be started elevated.
                using (var currentIdentity = WindowsIdentity.GetCurrent())
                {
                    var principal = new WindowsPrincipal(currentIdentity);

                    if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
                    {
                        TaskDialog.ShowStandardButtons(
                           owner: null,
                           title: PropertiesController.GetApplicationName(),
                           primaryMessage: Properties.Resources.NoAccessGranted,
                           secondaryMessage: String.Empty,
                           buttons: new[] { TaskDialogButtons.Ok },
                           icon: TaskDialogIcon.Warning);

                        // Returning here skips the aggregator initialization and the message loop,
                        // so no main form ever appears.
                        return;
                    }
                }
            }

            StateEventAggregator.InitDefault();

            Application.Run(new MainForm());
        }

        private static void ApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Logged only, with no telemetry, and the application keeps running.
            Trace.Out().Critical(e.Exception);
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Trace.Out().Critical("{0}", e.ExceptionObject);

            // ExceptionObject is typed as object, so anything that is not an Exception is logged
            // but not reported to telemetry.
            if (e.ExceptionObject is Exception exception)
                TelemetryTracker.TraceFailure(exception, nameof(CurrentDomainUnhandledException));
        }

        private static void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Trace.Out().Critical(e.Exception);
            TelemetryTracker.TraceFailure(e.Exception, nameof(TaskSchedulerUnobservedTaskException));
        }
        #endregion

        #region Properties
        /// <summary>
        /// A constant false, so the administrator check runs in every build.
        /// </summary>
        internal static bool IsDebugMode
            => false;
        #endregion
    }
}
