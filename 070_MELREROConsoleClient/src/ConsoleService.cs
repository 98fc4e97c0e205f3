using System;
using System.ServiceProcess;


namespace MELRERO.Console.Client
{
    /// <summary>
    ///     Provides control over the services behavior.
    /// </summary>
    public static class ConsoleService
    {
        /// <summary>
        ///     The name of the service.
        /// </summary>
        public const string Name = "STConsoleSvc";

        /// <summary>
        ///     Returns a value indicating if the service is running. 
        /// </summary>
        /// <returns>True if the service is running, False otherwise.</returns>
        public static bool IsRunning()
        {
            // The controller is disposed on return, so each call reads a fresh status rather than
            // a cached one.
            using (var computer = new ServiceController(Name))
            {
                return computer.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        ///     Restarts the service.
        /// </summary>
        /// <param name="timeout">The amount of waiting time until an System.ServiceProcess.ServiceController.Restart() completes.</param>
        /// <param name="args">The arguments passed to the operating system upon start.</param>
        public static void Restart(TimeSpan timeout, params string[] args)
        {
            using (var service = new ServiceController(Name))
            {
                // Stop returns false when already stopped, which is ignored here, so Restart also
                // starts a service that was not running.
                Stop(service, timeout);
                // The same controller is reused, and after the stop wait its cached status reads
                // Stopped, so Start issues a real start.
                Start(service, timeout, args);
            }
        }

        /// <summary>
        ///     Starts the service.
        /// </summary>
        /// <param name="timeout">The amount of waiting time until an System.ServiceProcess.ServiceController.Start() completes.</param>
        public static void Start(TimeSpan timeout)
        {
            using (var service = new ServiceController(Name))
            {
                Start(service, timeout);
            }
        }

        /// <summary>
        ///     Stops the service.
        /// </summary>
        /// <param name="timeout">The amount of waiting time until an System.ServiceProcess.ServiceController.Stop() completes.</param>
        /// <returns>True if the service was stopped, False if it was already in the process of being stopped.</returns>
        public static bool Stop(TimeSpan timeout)
        {
            using (var service = new ServiceController(Name))
            {
                return Stop(service, timeout);
            }
        }

        /// <summary>
        ///     Starts the service.
        /// </summary>
        /// <param name="service">The <see cref="System.ServiceProcess.ServiceController"/> instance.</param>
        /// <param name="timeout">The amount of waiting time until an System.ServiceProcess.ServiceController.Start() completes.</param>
        /// <param name="args">The arguments passed to the operating system upon start.</param>
        private static void Start(ServiceController service, TimeSpan timeout, params string[] args)
        {
            // An already running service is left alone and the arguments are not applied.
            if (service.Status == ServiceControllerStatus.Running)
            {
                return;
            }

            // A start already pending is only waited on, because calling Start again would throw.
            if (service.Status != ServiceControllerStatus.StartPending)
            {
                service.Start(args);
            }
            try
            {
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (System.ServiceProcess.TimeoutException ex)
            {
                throw new System.TimeoutException(ex.Message, ex);
            }
        }

        /// <summary>
        ///     Stops the service.
        /// </summary>
        /// <param name="service">The <see cref="System.ServiceProcess.ServiceController"/> instance.</param>
        /// <param name="timeout">The amount of waiting time until an System.ServiceProcess.ServiceController.Stop() completes.</param>
        /// <returns>True if the service was stopped, False if it was already in the process of being stopped.</returns>
        private static bool Stop(ServiceController service, TimeSpan timeout)
        {
            if (service.Status == ServiceControllerStatus.Stopped)
            {
                return false;
            }

            // True only when this call issued the stop. A stop already pending is just awaited,
            // and the result is false.
            bool stopping = service.Status != ServiceControllerStatus.StopPending;
            if (stopping)
            {
                service.Stop();
            }
            try
            {
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch (System.ServiceProcess.TimeoutException ex)
            {
                throw new System.TimeoutException(ex.Message, ex);
            }

            // A stop that this call issued returns true, even though both paths wait for Stopped.
            return stopping;
        }
    }
}
