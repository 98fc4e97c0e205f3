/*
 * Starts the process in one of three modes after logging the assembly's location, file version and
 * full name and hooking handlers that log unhandled and unobserved task exceptions at critical
 * level. A first argument of "task" runs a single method through TaskHost and returns its exit
 * code; an interactive console runs the Host until a key is pressed; otherwise the Host is handed
 * to the service control manager.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.ServiceProcess;
using System.Threading.Tasks;

namespace MELRERO.ServiceHost {
    using Console = System.Console;

    internal static class Program {

        private static void CurrentDomainUnhandledException(Object sender, UnhandledExceptionEventArgs e) {
            // Exception objects are logged directly; any other thrown object is logged through its
            // string formatting.
            if (e.ExceptionObject is Exception ex) {
                Trace.Out().Critical(ex);
            }
            else {
                Trace.Out().Critical("{0}", e.ExceptionObject);
            }
        }

        private static Int32 Main(String[] args) {
            Assembly assembly = typeof(Program).Assembly;
            Trace.Out().Information("'{0}' is starting, version: {1}, full name: {2}.", assembly.Location, FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion, assembly.FullName);

            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;

            // The comparison is ordinal and case-sensitive, so only the exact lowercase word
            // selects task mode.
            if (args.Length != 0 && String.Equals(args[0], "task", StringComparison.Ordinal)) {
                return TaskHost.Execute(args);
            }

            // An interactive session runs the host in a console until a key is pressed; otherwise
            // it runs under the service control manager. Mono reports UserInteractive false on
            // Linux, so a console whose input is a terminal counts as interactive too.
            if (Environment.UserInteractive || !Console.IsInputRedirected) {
                using (Host host = new Host()) {
                    Console.WriteLine("Starting the service...");

                    host.StartService(args);

                    Console.WriteLine("Service started, press any key to stop.");
                    Console.ReadKey(intercept: true);

                    Console.WriteLine("Stopping the service...");

                    host.StopService();

                    Console.WriteLine("Service stopped.");
                }
            }
            else {
                // CurrentDirectory in Windows Services defaults to C:\Windows\System32
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

                // Declared outside the try so the catch can dispose a host that was created before
                // ServiceBase.Run threw, then rethrow.
                Host host = null;

                try {
                    host = new Host();
                    ServiceBase.Run(host);
                }
                catch (Exception) {
                    host?.Dispose();
                    throw;
                }
            }

            // Reached after the console session stops the host or after ServiceBase.Run returns.
            return 0;
        }

        private static void TaskSchedulerUnobservedTaskException(Object sender, UnobservedTaskExceptionEventArgs e) {
            Trace.Out().Critical(e.Exception);
        }
    }
}
