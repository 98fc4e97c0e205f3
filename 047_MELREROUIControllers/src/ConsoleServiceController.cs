using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Console.Client;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Controls the Console service.
    /// </summary>
    public static class ConsoleServiceController
    {
        /// <summary>
        /// A count of 1 lets only one restart run at a time; concurrent callers queue
        /// asynchronously.
        /// </summary>
        private static readonly SemaphoreSlim _restartServiceLimiter = new SemaphoreSlim(1, 1);

        private static bool _requiresRestart;

        /// <summary>Gets a value indicating whether service requires restart.</summary>
        public static bool RequiresRestart
        {
            get { return _requiresRestart; }
            set { _requiresRestart = value; }
        }

        /// <summary>
        /// Checks whether the Console service is current running.
        /// </summary>
        /// <returns>A value indicating whether the Console service is currently running.</returns>
        public static bool IsServiceRunning()
        {
            return ConsoleService.IsRunning();
        }

        /// <summary>
        /// Attempts to restart the Console service aysnchronously.
        /// </summary>
        /// <param name="eventAggregator">An event aggregator.</param>
        /// <param name="args">Arguments to be passed to the Console service when it restarts.</param>
        public static async Task RestartAsync(IEventAggregator eventAggregator, params string[] args)
        {
            await _restartServiceLimiter.WaitAsync().ConfigureAwait(false);

            try
            {
                // The restart call itself blocks, with up to a one-minute timeout, while holding
                // the limiter.
                DoRestart(eventAggregator, args);
            }
            finally
            {
                _restartServiceLimiter.Release();
            }
        }

        private static void DoRestart(IEventAggregator eventAggregator, params string[] args)
        {
            try
            {
                ConsoleService.Restart(TimeSpan.FromMinutes(1), args);
            }
            catch (InvalidOperationException ex)
            {
                // Only these three exception types are reported; any other propagates, and then
                // RequiresRestart stays set.
                HandleRestartFailure(ex, eventAggregator);
            }
            catch (Win32Exception ex)
            {
                HandleRestartFailure(ex, eventAggregator);
            }
            catch (TimeoutException ex)
            {
                HandleRestartFailure(ex, eventAggregator);
            }
            
            // Cleared even after a handled failure, so a failed restart is not requested again
            // automatically.
            RequiresRestart = false;
        }

        private static void HandleRestartFailure(Exception ex, IEventAggregator eventAggregator)
        {
            Trace.Out().Error(ex);

            // A null aggregator is allowed here; the failure is then only traced.
            if (eventAggregator != null)
            {
                eventAggregator.Publish(new ErrorMessage(Properties.Resources.FailedToRestartService));
            }
        }
    }
}
