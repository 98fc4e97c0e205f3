/*
 * Entry point of the host process. It expects exactly one argument, the instance id as a GUID, and
 * returns 1 otherwise. It installs process-wide failure handlers, opens a named shutdown event
 * tied to that id, and runs EngineHost.RunAsync until the host loop ends. Setting that event from
 * any process, or pressing a key in interactive mode, cancels the shared token source and stops
 * the loop. Such a stop, and any non-critical failure wrapped in AggregateException, still returns
 * 0.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Telemetry.Protect;

namespace MELRERO.EngineHost
{
    using Console = System.Console;

    internal sealed class Program
    {
        /// <summary>
        /// A single source shared by the shutdown-event callback, the console key wait and the host
        /// loop.
        /// </summary>
        private static readonly CancellationTokenSource _cts = new CancellationTokenSource();

        private static string CreateShutdownEventName(Guid instanceId)
        {
            return string.Format(CultureInfo.InvariantCulture, "MELRERO.EngineHost_Shutdown_{0}", instanceId);
        }

        private static async Task<int> Main(string[] args)
        {
            Assembly assembly = typeof(Program).Assembly;
            Trace.Out().Information("'{0}' is starting, version: {1}, full name: {2}.",
                assembly.Location, FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion, assembly.FullName);

            // For example, passing no arguments or two arguments exits with code 1 before any
            // handler or event is set up.
            if (args.Length != 1)
            {
                Trace.Out().Error("Expecting one command line argument, '{0}' was passed in. Exiting.", args.Length);
                return 1;
            }

            Guid instanceId;
            if (!Guid.TryParse(args[0], out instanceId))
            {
                Trace.Out().Error("Invalid instance id '{0}'. Exiting.", args[0]);
                return 1;
            }

            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;
            ProtectCulture.ApplyInterfaceLanguage();

            var statusReporter = new CommandStatusReporter(Environment.UserInteractive);

            try
            {
                // Named with the same instance id as the host endpoint, so any process that knows
                // the id can open this event and set it to request shutdown.
                using (var shutdown = new EventWaitHandle(false, EventResetMode.ManualReset, CreateShutdownEventName(instanceId), out bool isNew))
                {
                    Trace.Out().Information("Shutdown event created, new: {0}.", isNew);

                    // Never times out and fires at most once, because the last argument is true.
                    // The callback only cancels the token.
                    RegisteredWaitHandle registration = ThreadPool.RegisterWaitForSingleObject(shutdown, OnShutdown, null, Timeout.Infinite, true);
                    try
                    {
                        Task runningTask = EngineHost.RunAsync(instanceId, _cts.Token, statusReporter);

                        // Provide Ctrl-C support for manual testing.
                        if (Environment.UserInteractive)
                        {
                            Console.WriteLine("Engine Host Runtime started.");
                            // ReadKey blocks, so it runs on a pool thread.
                            Task userWait = Task.Run(() => WaitForCancellation());

                            // Returns after a key press or when the host stops by itself. The host
                            // task is still awaited below, so its failures surface either way.
                            await Task.WhenAny(userWait, runningTask).ConfigureAwait(continueOnCapturedContext: false);

                            Console.WriteLine("Engine Host Runtime stopping.");
                        }

                        await runningTask.ConfigureAwait(continueOnCapturedContext: false);
                    }
                    finally
                    {
                        // Keeps OnShutdown from firing after the event handle is disposed.
                        registration.Unregister(waitObject: null);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Ignore...
            }
            catch (AggregateException outer)
            {
                // Only the first inner exception is inspected. A critical one escapes Main.
                if (outer.InnerException.IsCritical())
                    throw;

                Trace.Out().Error(outer.InnerException);
            }

            Trace.Out().Information("Engine Host Runtime stopped.");
            return 0;
        }

        private static void OnShutdown(object state, bool timedOut)
        {
            Trace.Out().Information("Shutdown requested...");

            if (Environment.UserInteractive)
                Console.WriteLine("Shutdown requested...");

            // Runs on a thread-pool thread. Cancelling here reaches the host loop and, through the
            // linked sources, every running command.
            _cts.Cancel();
        }

        private static void WaitForCancellation()
        {
            Console.WriteLine("Press any key to stop.");
            Console.ReadKey(intercept: true);

            _cts.Cancel();

            Console.WriteLine("Canceling any active operations...");
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var unhandledException = e.ExceptionObject as Exception;
            if (unhandledException != null)
            {
                Trace.Out().Critical(unhandledException);
                TelemetryTracker.TraceFailure(unhandledException, "CurrentDomainUnhandledException");
            }
            else
            {
                Trace.Out().Critical("{0}", e.ExceptionObject);
            }
        }

        private static void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Trace.Out().Critical(e.Exception);
            TelemetryTracker.TraceFailure(e.Exception, "TaskSchedulerUnobservedTaskException");
        }

        /// <summary>
        /// Formats a report of state Started and id X as "Started command: X". It always writes to
        /// the trace, and to the console as well when the process is interactive.
        /// </summary>
        private sealed class CommandStatusReporter : IProgress<CommandMessage>
        {
            private readonly bool _isUserInteractive;

            internal CommandStatusReporter(bool isUserInteractive)
            {
                _isUserInteractive = isUserInteractive;
            }

            public void Report(CommandMessage value)
            {
                Argument.NotNull(value, "value");

                string message = string.Format(CultureInfo.InvariantCulture, "{0} command: {1}", value.State, value.CommandId);
                Trace.Out().Verbose(message);

                if (_isUserInteractive)
                {
                    Console.WriteLine(message);
                }
            }
        }
    }
}
