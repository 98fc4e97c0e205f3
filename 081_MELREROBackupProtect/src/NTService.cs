/*
 * Runs an asynchronous operation while a Windows service is stopped, restarting the service
 * afterward only if this call stopped it. The restart is in a finally block, so it happens whether
 * the operation succeeds or throws. A failure to stop the service prevents the operation from
 * running at all.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.ServiceProcess;
using System.Threading.Tasks;
using MELRERO.Backup.Protect.Properties;
using MELRERO.Core.Win32;

namespace MELRERO.Backup.Protect
{
#pragma warning disable CS1591 // Internal class.
    internal static class NTService
    {
        internal const string STConsoleServiceName = "STConsoleSvc";
        internal const string STSchedulerServiceName = "STSchedEx";

        private static readonly TimeSpan _commandTimeout = TimeSpan.FromSeconds(30);

        internal static Task RunWithStoppedAsync(string serviceName, Func<Task> func)
        {
            // The non-generic form reuses the generic one, with a null result that is discarded.
            return RunWithStoppedAsync<object>(serviceName, async () => { await func().ConfigureAwait(false); return null; });
        }

        internal static async Task<TResult> RunWithStoppedAsync<TResult>(string serviceName, Func<Task<TResult>> func)
        {
            bool wasRunning = Stop(serviceName);
            try
            {
                return await func().ConfigureAwait(false);
            }
            finally
            {
                Start(serviceName, wasRunning);
            }
        }

        private static void Start(string serviceName, bool wasRunning)
        {
            // A service that was missing or not running before stays stopped. Start issues the
            // start command without waiting for the Running state.
            if (!wasRunning) return;

            using (var conService = new ServiceController(serviceName))
            {
                conService.Start();
            }
        }

        /// <summary>
        /// Returns true only when the service existed, was Running, and reached Stopped within 30
        /// seconds; a missing or non-running service returns false so that Start skips it.
        /// </summary>
        private static bool Stop(string serviceName)
        {
            if (!ServiceControllerExtensions.Exists(serviceName))
            {
                return false;
            }

            using (var conService = new ServiceController(serviceName))
            {
                if (conService.Status != ServiceControllerStatus.Running)
                {
                    return false;
                }

                conService.Stop();

                // This can throw an exception, but its command is supposed to be already on its way.
                // If it were not, the call hangs
                try
                {
                    conService.WaitForStatus(ServiceControllerStatus.Stopped, _commandTimeout);
                }
                catch (System.ServiceProcess.TimeoutException ex)
                {
                    // A timeout becomes an InvalidOperationException naming the service and the
                    // timeout; because this throws before the try in RunWithStoppedAsync, the
                    // operation does not run and no restart is attempted.
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.FailedToStopNTService_2, serviceName, _commandTimeout), ex);
                }

                return true;
            }
        }
    }
}
