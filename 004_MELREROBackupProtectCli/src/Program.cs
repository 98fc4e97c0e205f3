/*
 * Console entry point that traces startup, hooks process-wide exception handlers, parses arguments
 * and checks for administrator rights. It then runs either the backup or the restore workflow on a
 * BackupPackage. Progress flows from the workflow as OperationStepState values into
 * ConsoleOperationProgress, which formats them and passes strings to ConsoleProgress for printing.
 * The exit code gives the outcome: -1 for bad arguments, -2 without administrator rights, -3 for a
 * failed operation and 0 for success. Critical exceptions are rethrown instead and reach the
 * unhandled-exception handler.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Telemetry.Protect;

namespace MELRERO.Backup.Protect.Cli
{
    using Console = System.Console;

    internal static class Program
    {
        private static async Task<int> Main(string[] args)
        {
            Trace.Out().Information("'{0}' is starting, version: {1}, full name: {2}.", Assembly.GetExecutingAssembly().Location, FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion, Assembly.GetExecutingAssembly().FullName);
            // The handlers are registered before parsing or any workflow runs, so unhandled
            // failures after this point are traced, printed and sent to telemetry.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;
            // This runs before parsing, so whatever culture it sets is already in place when Parse
            // and later steps format resource strings.
            ProtectCulture.ApplyInterfaceLanguage();
            string argumentMessages;
            CommandLine commandLine = CommandLine.Parse(args, out argumentMessages);

            if (commandLine == null)
            {
                Trace.Out().Error("Failed to parse command line: {0}", argumentMessages);
                Console.WriteLine(Properties.Resources.ErrorHeader);
                Console.WriteLine(argumentMessages);
                return -1;
            }

            // The rights check comes after parsing, so usage errors are still reported to
            // non-administrators. The identity is disposed as soon as the check is done.
            using (WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent())
            {
                if (!new WindowsPrincipal(windowsIdentity).IsInRole(WindowsBuiltInRole.Administrator))
                {
                    Console.WriteLine(Properties.Resources.NoAdminRights);
                    return -2;
                }
            }
            // CommandLine.BackupEntities already has the exclusions removed.
            var backupSettings = new BackupSettings(commandLine.BackupEntities, commandLine.FileName, commandLine.Password);
            try
            {
                // No cancellation source is wired up, so a started operation runs until it
                // completes or fails.
                switch (commandLine.Mode)
                {
                    case Mode.Backup:
                        await BackupAsync(backupSettings, CancellationToken.None, new ConsoleProgress()).ConfigureAwait(false);
                        break;
                    // Restore shares its branch with default, so any Mode value other than Backup
                    // runs a restore.
                    case Mode.Restore:
                    default:
                        await RestoreAsync(backupSettings, CancellationToken.None, new ConsoleProgress()).ConfigureAwait(false);
                        break;
                }
            }
            catch (Exception exception)
            {
                Trace.Out().Error(exception);
                // Critical exceptions propagate out of Main instead of becoming exit code -3.
                if (exception.IsCritical())
                {
                    throw;
                }
                Console.WriteLine(Properties.Resources.ErrorHeader);
                Console.WriteLine(Properties.Resources.OperationFailed_2, exception, Environment.NewLine);
                return -3;
            }
            return 0;
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Trace.Out().Critical("{0}", e.ExceptionObject);
            // ExceptionObject need not be an Exception; any other object is only traced.
            if (e.ExceptionObject is Exception ex)
            {
                Console.WriteLine(Properties.Resources.ErrorHeader);
                Console.WriteLine(ex.Message);
                TelemetryTracker.TraceFailure(ex, "CurrentDomainUnhandledException");
            }
        }

        private static void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Unlike the domain handler, this one always has an Exception, so every report reaches
            // the console and telemetry.
            Trace.Out().Critical(e.Exception);
            Console.WriteLine(Properties.Resources.ErrorHeader);
            Console.WriteLine(e.Exception.Message);
            TelemetryTracker.TraceFailure(e.Exception, "TaskSchedulerUnobservedTaskException");
        }

        private static async Task BackupAsync(BackupSettings backupSettings, CancellationToken cancellationToken, IProgress<string> progress)
        {
            var operationProgress = new ConsoleOperationProgress(progress);
            // The package is disposed after the workflow ends, whether the workflow succeeds or
            // throws.
            using (BackupPackage package = BackupPackage.CreateForBackup(backupSettings))
            {
                try
                {
                    await BackupWorkflow.RunAsync(package, cancellationToken, operationProgress).ConfigureAwait(false);
                }
                catch (Exception exception)
                {
                    // The exception is traced here while the package is still open, then rethrown
                    // so that Main chooses the exit code.
                    Trace.Out().Error(exception);
                    throw;
                }
            }
        }

        private static async Task RestoreAsync(BackupSettings backupSettings, CancellationToken cancellationToken, IProgress<string> progress)
        {
            var operationProgress = new ConsoleOperationProgress(progress);
            using (BackupPackage package = BackupPackage.CreateForRestore(backupSettings))
            {
                await RestoreWorkflow.RunAsync(package, cancellationToken, operationProgress).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Adapts workflow step states into text lines for the string progress sink.
        /// </summary>
        private sealed class ConsoleOperationProgress : IProgress<OperationStepState>
        {
            private readonly IProgress<string> _messageProgress;
            internal ConsoleOperationProgress(IProgress<string> messageProgress)
            {
                _messageProgress = messageProgress;
            }

            public void Report(OperationStepState value)
            {
                Argument.NotNull(value, nameof(value));
                // Simple steps show the step with a completed or in-progress label; other steps
                // show the step with its percentage.
                string message = value.IsSimple
                    ? string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Properties.Resources.OperationStepStateFormat_2,
                        value.Step,
                        value.IsComplete ? Properties.Resources.Completed : Properties.Resources.InProgress
                    )
                    : string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Properties.Resources.OperationStepStatePercentFormat_2,
                        value.Step,
                        value.Percentage
                    );
                // A non-empty step message is appended by wrapping the formatted line in a second
                // format string.
                if (!string.IsNullOrEmpty(value.Message))
                {
                    message = string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Properties.Resources.OperationStepStateMessageFormat_2,
                        message,
                        value.Message
                    );
                }
                _messageProgress.Report(message);
            }
        }

        private sealed class ConsoleProgress : IProgress<string>
        {
            /// <summary>
            /// Each report becomes its own console line.
            /// </summary>
            public void Report(string value)
            {
                Console.WriteLine(value);
            }
        }
    }
}
