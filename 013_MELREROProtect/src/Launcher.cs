/*
 * Starts the console application. Main registers process-wide exception handlers and applies the
 * requested interface language. It stops early without administrator rights, or when the role and
 * licence combination is not allowed. The rest of startup runs inside a per-user global mutex, so
 * a second launch activates the existing window instead. Inside the mutex, ExecuteMain sets up
 * UI-thread exception handling and startup profiling, and ExecuteSplashAndMain shows a splash on
 * its own STA thread, waits for console state checks and then runs the main form. The exception
 * handlers share RecoverableExceptionChecker to decide between warning the user and shutting down.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashForm;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Configuration;
using MELRERO.Core.Diagnostics;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms;
using MELRERO.Protect.Forms.Main;
using MELRERO.Protect.Properties;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect
{
    internal static class Launcher
    {
        internal static Boolean IsDebugMode
        {
            // Returns a constant false, so the debug-only branches are skipped and the
            // administrator check in Main runs.
            get { return false; }
        }

        #region Event Handlers

        /// <summary>
        /// Handles UI-thread exceptions routed here by CatchException mode. With a user message,
        /// the error is logged and shown, and an unrecoverable one is then recorded in telemetry
        /// before the application exits. Without a user message, an unrecoverable exception is
        /// recorded and rethrown through TerminateFromThreadException, while a recoverable one is
        /// ignored.
        /// </summary>
        private static void ApplicationThreadException(Object sender, ThreadExceptionEventArgs e)
        {
            CheckedExceptionResult result = RecoverableExceptionChecker.Check(e.Exception);

            if (result.HasUserMessage)
            {
                Trace.Out().Error(e.Exception);

                // Empty when recoverable, so the dialog shows no must-close line.
                String shutdownMessage = result.Recoverable ? String.Empty : String.Format(CultureInfo.CurrentCulture, Resources.XMustClose,
                    PropertiesController.GetApplicationName());
                TaskDialog.ShowStandardButtons(null, PropertiesController.GetApplicationName(), result.UserViewableErrorMessage, shutdownMessage,
                    TaskDialogButtons.Ok, TaskDialogIcon.Warning);

                if (!result.Recoverable)
                {
                    TelemetryTracker.TraceFailure(e.Exception);

                    Application.Exit();
                    return;
                }
            }

            // Only reached without a user message, since the branch above returns for
            // unrecoverable exceptions that had one.
            if (!result.Recoverable)
            {
                TelemetryTracker.TraceFailure(e.Exception);

                if (IsDebugMode && !QAOverride.FindCrashUIOnUnhandledException())
                {
                    if (result.HasUserMessage)
                    {
                        return;
                    }

                    Trace.Out().Error(e.Exception);
                    TaskDialog.ShowStandardButtons(null, PropertiesController.GetApplicationName(), e.Exception.Message, e.Exception.ToString(),
                        TaskDialogButtons.Ok, TaskDialogIcon.Warning);
                }
                else
                {
                    TerminateFromThreadException(e.Exception);
                }
            }
        }

        /// <summary>
        /// Last-chance handler for any thread. ExceptionObject may not be an Exception, in which
        /// case null goes to the trace and the checker. An unrecoverable result records telemetry
        /// and shows the generic shutdown dialog, but this handler does not exit the process
        /// itself.
        /// </summary>
        private static void CurrentDomainUnhandledException(Object sender, UnhandledExceptionEventArgs e)
        {
            Exception exception = e.ExceptionObject as Exception;

            Trace.Out().Critical(exception);

            CheckedExceptionResult result = RecoverableExceptionChecker.Check(exception);

            if (result.HasUserMessage)
            {
                TaskDialog.ShowStandardButtons(null, PropertiesController.GetApplicationName(), result.UserViewableErrorMessage, String.Empty,
                    TaskDialogButtons.Ok, TaskDialogIcon.Warning);
            }

            if (!result.Recoverable)
            {
                TelemetryTracker.TraceFailure(exception);

                ShowShutdownMessage();
            }
        }

        /// <summary>
        /// Runs action only if this process can take the named mutex immediately; otherwise it
        /// brings the other instance forward and returns without running it.
        /// </summary>
        private static void ExecuteInMutex(Action action, String mutexName)
        {
            using (Mutex mutex = new Mutex(false, mutexName))
            {
                try
                {
                    // A zero timeout makes this a non-blocking attempt: false means another holder
                    // owns the mutex right now.
                    if (!mutex.WaitOne(TimeSpan.Zero))
                    {
                        ShowOtherProcessWindow();
                        return;
                    }
                }
                catch (AbandonedMutexException)
                {
                    // The abandoned mutex is still acquired by this wait, so startup continues and
                    // the finally below releases it.
                    Trace.Out().Warning("The global application mutex was abandoned by the last instance.");
                }

                try
                {
                    action();
                }
                finally
                {
                    // Released on the thread that acquired it, even when action throws.
                    mutex.ReleaseMutex();
                }
            }
        }

        private static void ExecuteMain()
        {
            // Must run before any window is created; it routes UI-thread exceptions to
            // ApplicationThreadException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += ApplicationThreadException;

            OperationMetric startupTrace = TraceStartingConsole();

            STUserLookAndFeel.ApplyGraphicsSettings();

            // Profiling initializes component resoures on separate threads before the forms need them
            ProfileOptimization.SetProfileRoot(Path.GetDirectoryName(STConfigurationManager.GetFilePath(ConfigurationUserLevel.PerUserRoamingAndLocal)));

            // Multicore JIT profile, stored beside the per-user configuration file; SetProfileRoot
            // has to come first.
            ProfileOptimization.StartProfile("Startup.Profile");

            // Set up before the splash, because the help presenter bound below publishes through
            // it.
            StateEventAggregator.InitDefault();

            ExecuteSplashAndMain(startupTrace);
        }

        private static void ExecuteSplashAndMain(OperationMetric startupTrace)
        {
            // Do the minimum amount of work necessary to show the console splash screen before
            // waiting for anything else
            Splash splash;

            // The event makes this thread wait until the splash thread has applied its graphics
            // settings and style, but not until the dialog closes, since ShowDialog blocks the
            // splash thread.
            using (ManualResetEventSlim splashBeforeLoad = new ManualResetEventSlim())
            {
                splash = new Splash();

                Thread splashThread = new Thread(() =>
                {
                    if (IsDebugMode)
                    {
                        Thread.CurrentThread.Name = "Splash";
                    }

                    STUserLookAndFeel.ApplyGraphicsSettings();
                    STUserLookAndFeel.ApplyVisualStyle(ViewExtensions.SelectSavedStyle());

                    splashBeforeLoad.Set();
                    splash.ShowDialog();
                });

                // Set before Start, because WinForms dialogs need a single-threaded apartment.
                splashThread.SetApartmentState(ApartmentState.STA);

                splashThread.Start();

                splashBeforeLoad.Wait();

                STForm.BindHelpPresenter(helpIndex => StateEventAggregator.Publish(new ShowHelpMessage(helpIndex)));

                STUserLookAndFeel.ApplyVisualStyle(ViewExtensions.SelectSavedStyle());
            }

            // The checks report through the splash, and Result blocks this thread until they
            // finish.
            using (Task<Boolean> examine = ConsoleStateExaminer.StartSplashChecksAsync(splash, splash))
            {
                if (!examine.Result)
                {
                    Trace.Out().Warning("Invalid console state; exiting");

                    examine.Dispose();

                    startupTrace?.Dispose();

                    // The splash was created for its own thread, so its disposal is marshalled
                    // there with Invoke.
                    splash.Invoke(new Action(splash.Dispose));
                    return;
                }

                examine.Dispose();
            }

            Trace.Out().Verbose("Running...");
            // MainForm takes over the splash and the startup operation, which is null when
            // telemetry is off; Run blocks until the form closes.
            Application.Run(new MainForm(splash, startupTrace));
        }

        [STAThread]
        private static void Main(String[] args)
        {
            if (IsDebugMode)
            {
                Thread.CurrentThread.Name = "UI";
            }

            // Attached first, so failures in the language and licence checks below are still
            // traced.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;

            SetCurrentLanguage(args);

            ProtectCulture.ApplyInterfaceLanguage();

            if (!IsDebugMode)
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    // Without the Administrators role, the user is told and Main returns before
                    // taking the mutex.
                    Boolean isElevated = new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);

                    if (!isElevated)
                    {
                        TaskDialog.ShowStandardButtons(null, PropertiesController.GetApplicationName(), Resources.NoAccessGranted,
                            String.Empty, TaskDialogButtons.Ok, TaskDialogIcon.Warning);
                        return;
                    }
                }
            }

            // A report-only application-control role cannot run when the licence lacks application
            // control.
            if (!MELRERO.Licensing.Protect.Licensing.ApplicationControlEnabled && SecurityRoles.IsACReportOnly)
            {
                TaskDialog.ShowStandardButtons(null, PropertiesController.GetApplicationName(), Resources.ACRoleNoACLicense,
                    String.Empty, TaskDialogButtons.Ok, TaskDialogIcon.Warning);

                return;
            }

            // The Global prefix plus the user's SID allows one instance per user across all
            // sessions, while other users can run their own.
            ExecuteInMutex(ExecuteMain, @"Global\MELRERO.Protect.exe-" + EnvironmentExtensions.GetUserSid().Value);

            Trace.Out().Information("Exiting...");
        }

        /// <summary>
        /// Expects arguments like "/language fr-FR". args[0] must be nine characters whose last
        /// eight are "language", and its first character is not checked. Any other input leaves the
        /// stored culture unchanged.
        /// </summary>
        private static void SetCurrentLanguage(IReadOnlyList<String> args)
        {
            if (args.Count < 2 || args[0].Length != 9 || String.CompareOrdinal(args[0], 1, "language", 0, 8) != 0)
            {
                return;
            }

            try
            {
                Int32 cultureId;
                // Numeric text, parsed with invariant rules, is used as a culture ID; any other
                // text is taken as a name, so "fr-FR" gives new CultureInfo("fr-FR").
                UserRegistryConfigurationSettings.CurrentCulture = Int32.TryParse(args[1], NumberStyles.Integer, NumberFormatInfo.InvariantInfo,
                    out cultureId)
                    ? new CultureInfo(cultureId)
                    : new CultureInfo(args[1]);
            }
            catch (CultureNotFoundException exception)
            {
                // CultureNotFoundException derives from ArgumentException, so it is caught first;
                // both catches only log and keep the previous culture.
                Trace.Out().Warning("Failed to set current culture to '{0}': {1}", args[1], exception);
            }
            catch (ArgumentException exception)
            {
                Trace.Out().Warning("Failed to set current culture to '{0}': {1}", args[1], exception);
            }
        }

        /// <summary>
        /// <para>
        /// Displays and activates another console instance's window if found; any minimized windows
        /// are restored. If there is no other console instance, the normal second instance message 
        /// is shown.
        /// </para>
        /// </summary>
        private static void ShowOtherProcessWindow()
        {
            Process duplicate = ControlExtensions.FindDuplicateProcess();

            if (duplicate == null)
            {
                TaskDialog.ShowStandardButtons(null, PropertiesController.GetApplicationName(),
                    String.Format(CultureInfo.CurrentCulture, Resources.UserSecondConsoleError, PropertiesController.GetApplicationName()),
                    String.Empty, TaskDialogButtons.Ok, TaskDialogIcon.Information);

                return;
            }

            try
            {
                // An IOException here is swallowed so the existing window is still brought
                // forward.
                Trace.Out().Verbose("Found running instance, process id: {0}.", duplicate.Id);
            }
            catch (IOException)
            {
            }

            ControlExtensions.ShowProcessWindow(duplicate.MainWindowHandle);
        }

        private static void ShowShutdownMessage()
        {
            String applicationName = PropertiesController.GetApplicationName();

            // GeneralError_1 receives the application name and a newline for its layout.
            TaskDialog.ShowStandardButtons(null, String.Format(CultureInfo.CurrentCulture, Resources.GeneralErrorTitle_1, applicationName),
                String.Format(CultureInfo.CurrentCulture, Resources.GeneralError_1, applicationName, Environment.NewLine), String.Empty,
                TaskDialogButtons.Ok, TaskDialogIcon.Warning);
        }

        private static void TaskSchedulerUnobservedTaskException(Object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Only logs and records telemetry; the exception is not marked observed here.
            Trace.Out().Critical(e.Exception);
            TelemetryTracker.TraceFailure(e.Exception);
        }

        private static void TerminateFromThreadException(Exception exception)
        {
            // Throws out of the ThreadException handler, with the original exception as inner, so
            // the unrecoverable error is not swallowed by CatchException mode.
            throw new InvalidOperationException(Resources.CrashFromUIThread, exception);
        }

        /// <summary>
        /// Logs the executable path and version, the machine names, the OS, the time zone and
        /// database details, then starts the operation timed until the main form is shown.
        /// </summary>
        private static OperationMetric TraceStartingConsole()
        {
            Assembly executingAssembly = typeof(Launcher).Assembly;

            Trace.Out().Information("'{0}' is starting, version: {1}, full name: {2}.",
                executingAssembly.Location,
                FileVersionInfo.GetVersionInfo(executingAssembly.Location).FileVersion,
                executingAssembly.FullName);

            TimeZone timeZone = TimeZone.CurrentTimeZone;
            DateTime now = DateTime.Now;

            Trace.Out().Information("Starting console '{0} / {1}' on {2} (time zone: {3}, UTC offset: {4})...",
                EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBios), EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsFullyQualified), Environment.OSVersion,
                timeZone.IsDaylightSavingTime(now) ? timeZone.DaylightName : timeZone.StandardName,
                timeZone.GetUtcOffset(now));

            // Result blocks startup until the database description is built.
            Trace.Out().Information("Database info:{0}{1}", Environment.NewLine, ConsoleController.BuildDatabaseTraceAsync(false).Result);

            // No operation is started when telemetry is off or the licence has no identifier, and
            // callers handle the null.
            if (!STEnvironment.TelemetryEnabled || MELRERO.Licensing.Protect.Licensing.Identifier == null)
            {
                return null;
            }

            return TelemetryTracker.StartOperation(@"action.ConsoleStartToMainShown");
        }

        #endregion
    }
}
