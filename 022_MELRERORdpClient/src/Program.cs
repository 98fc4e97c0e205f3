/*
 * Sets up logging, crash handling, look-and-feel and interface language, then hands the
 * command-line arguments to RdpAdapter.ProcessCommands. Handlers for AppDomain, TaskScheduler and
 * UI-thread exceptions are registered before any command runs, so failures during an RDP session
 * reach telemetry. The process exits with 1 only when no arguments are given. Otherwise it exits
 * with 0, including when processing throws, because Main catches and logs the exception.
 */
namespace MELRERO.RdpClient {
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.FileDownload;
    using MELRERO.Core.Diagnostics;
    using MELRERO.Protect.Forms;
    using MELRERO.Telemetry.Protect;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.UserControls;

    internal sealed class Program {
        /// <summary>
        /// UI-thread exceptions are classified by RecoverableExceptionChecker. A recoverable one
        /// without a user message is absorbed with no logging. A non-recoverable one with a message
        /// shows the dialog, then exits the application. One without a message is rethrown through
        /// TerminateFromThreadException.
        /// </summary>
        private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e) {
            var result = RecoverableExceptionChecker.Check(e.Exception);
            if (result.HasUserMessage) {
                Trace.Out().Error(e.Exception);
                // Recoverable errors get no extra instructions; fatal ones add the "must close"
                // text naming the application.
                var additionalInstructions = result.Recoverable ? string.Empty : string.Format(CultureInfo.CurrentCulture, Properties.Resources.MustClose_1, PropertiesController.GetApplicationName());
                TaskDialog.ShowStandardButtons(null, PropertiesController.GetApplicationName(), result.UserViewableErrorMessage, additionalInstructions, new[] { TaskDialogButtons.Ok }, TaskDialogIcon.Error);
                if (!result.Recoverable) {
                    TelemetryTracker.TraceFailure(e.Exception, "ApplicationThreadException");
                    Application.Exit();
                    return;
                }
            }
            if (!result.Recoverable) {
                TelemetryTracker.TraceFailure(e.Exception, "ApplicationThreadException");
                TerminateFromThreadException(e.Exception);
            }
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e) {
            // ExceptionObject can be a non-Exception object, which is ignored here.
            if (e.ExceptionObject is Exception exception) {
                Trace.Out().Critical(exception);
                TelemetryTracker.TraceFailure(exception, "CurrentDomainUnhandledException");
            }
        }

        [STAThread]
        private static int Main(string[] args) {
            var currentAssembly = typeof(Program).Assembly;
            Trace.Out().Information("'{0}' is starting, version: {1}, full name: {2}.", currentAssembly.Location, FileVersionInfo.GetVersionInfo(currentAssembly.Location).FileVersion, currentAssembly.FullName);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;
            STUserLookAndFeel.ApplyGraphicsSettings();
            var visualStyle = ViewExtensions.SelectSavedStyle();
            STUserLookAndFeel.ApplyVisualStyle(visualStyle);
            ProtectCulture.ApplyInterfaceLanguage();
            // Must run before any form is created; CatchException routes UI-thread exceptions to
            // ApplicationThreadException instead of the default dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += ApplicationThreadException;
            StateEventAggregator.InitDefault();
            // Help requests from any STForm become ShowHelpMessage events, so the aggregator must
            // be initialized first.
            STForm.BindHelpPresenter(helpIndex => StateEventAggregator.Publish(new ShowHelpMessage(helpIndex)));
            try {
                Trace.Out().Information("Starting...");
                // ProcessCommands reads commandLine[0], so an empty array is rejected here; the
                // finally block still logs closing.
                if (args.Length == 0) {
                    Trace.Out().Error("No codes passed in.");
                    return 1;
                }

                // Blocks until proxy setup completes; a failure surfaces as an AggregateException
                // caught below.
                using (var task = ProxyConfiguration.SafeConfigureAsync(CancellationToken.None)) {
                    task.Wait();
                }

                Trace.Out().Information("Starting processing commands...");
                RdpAdapter.ProcessCommands(args);
            } catch (Exception ex) {
                Trace.Out().Error(ex);
            } finally {
                Trace.Out().Information("Closing...");
            }

            return 0;
        }

        private static void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e) {
            Trace.Out().Critical(e.Exception);
            TelemetryTracker.TraceFailure(e.Exception, "TaskSchedulerUnobservedTaskException");
        }

        /// <summary>
        /// Wraps the exception with the crash message and throws it out of the ThreadException
        /// handler, so it is not absorbed like recoverable ones.
        /// </summary>
        private static void TerminateFromThreadException(Exception exception) => throw new InvalidOperationException(Properties.Resources.CrashFromUIThread, exception);
    }
}
