/*
 * Entry point of the task host. It logs the start, hooks handlers for unhandled and unobserved
 * task exceptions, applies the interface language, parses the arguments, configures the proxy and
 * then runs the parsed commands, blocking until they finish. The exit code reports the outcome: 0
 * for success, 1 when no arguments are given, 2 for argument errors and 3 for any exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core.Cli;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Messaging;
using MELRERO.Licensing.Protect;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers;
using TraceInfo = MELRERO.Core.Diagnostics.TraceInfo;

namespace MELRERO.TaskHost
{
    internal sealed class Program
    {
        internal static void PrintAbout() =>
            MessageBox.Show(Properties.Resources.About, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        /// <summary>
        /// Deployment help is appended only when the user may deploy. Asset and power help are
        /// always appended after the common text.
        /// </summary>
        internal static void PrintHelp()
        {
            var builder = new StringBuilder(Properties.Resources.HelpCommon);
            if (ClientPermissions.CanDeploy)
            {
                builder.AppendLine(Properties.Resources.HelpDeployment);
            }
            builder.AppendLine(Properties.Resources.HelpAsset);
            builder.AppendLine(Properties.Resources.HelpPower);
            MessageBox.Show(builder.ToString(), Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Only objects of type Exception are logged and sent to telemetry; any other thrown object
        /// is ignored.
        /// </summary>
        private static void CurrentDomainUnhandledException(
            object sender,
            UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception ex)
            {
                Trace.Out().Critical(ex);

                TelemetryTracker.TraceFailure(ex, nameof(CurrentDomainUnhandledException));
            }
        }

        /// <summary>
        /// Windows Forms message boxes need a single-threaded apartment on the main thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Assembly assembly = typeof(Program).Assembly;
            Trace.Out().Information(
                $"'{assembly.Location}' is starting, version: {FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion}, full name: {assembly.FullName}.");

            // Both handlers are hooked before argument parsing, so failures during the rest of
            // startup reach the log and telemetry.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;

            ProtectCulture.ApplyInterfaceLanguage();

            try
            {
                Trace.Out().Information("Starting...");
                if (args.Length == 0)
                {
                    // Help is shown only when a user session can display it. In a non-interactive
                    // run the missing arguments are only logged.
                    if (Environment.UserInteractive)
                    {
                        // These settings must be applied before the first window is created, which
                        // here is the help message box.
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);

                        PrintHelp();
                    }

                    Trace.Out().Error("No codes passed in.");
                    return 1;
                }

                // A single argument starting with '@' names a file whose text is split into
                // arguments, e.g. "@C:\t.txt" reads C:\t.txt. An empty first argument would throw
                // here and be logged, returning 3.
                string[] commandLine = args.Length == 1 && args[0][0] == '@'
                    ? CommandLine.ToArgs(File.ReadAllText(args[0].Substring(1)))
                    : args;

                var parser = new ScheduledConsoleTaskCommandLineParser();
                var argParser = new ArgumentParser(parser.GetArgumentDefinitions(), commandLine);

                // Argument errors return 2 before proxy setup or any command runs.
                if (argParser.ArgumentErrorsFound)
                {
                    Trace.Out().Error($"Invalid command line argument(s): {argParser.ArgumentMessages}");

                    return 2;
                }

                // The proxy is configured before commands run, so the downloads done by scans
                // start after setup has completed.
                using (Task configureTask = ProxyConfiguration.SafeConfigureAsync(CancellationToken.None))
                {
                    configureTask.Wait();
                }

                Trace.Out().Information("Starting processing commands...");
                // Wait blocks until every command has run. A failure surfaces as an
                // AggregateException, which the catch below turns into exit code 3.
                using (Task processTask = ConsoleTask.ProcessCommandsAsync(parser.BuildTaskState(), CancellationToken.None))
                {
                    processTask.Wait();
                }
            }
            catch (Exception ex)
            {
                // Exit code 3 means the run failed, from reading the argument file onwards.
                Trace.Out().Error(ex);
                return 3;
            }
            finally
            {
                Trace.Out().Information("Closing...");
            }

            return 0;
        }

        /// <summary>
        /// e.Exception is an AggregateException holding the task's faults. It is logged as critical
        /// and sent to telemetry.
        /// </summary>
        private static void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Trace.Out().Critical(e.Exception);

            TelemetryTracker.TraceFailure(e.Exception, nameof(TaskSchedulerUnobservedTaskException));
        }
    }
}
