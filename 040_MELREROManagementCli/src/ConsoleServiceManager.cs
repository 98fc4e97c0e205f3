using System;
using MELRERO.Console.Client;
using MELRERO.Management.Cli.Properties;

namespace MELRERO.Management.Cli
{
    using Console = System.Console;

	/// <summary>
	/// Encapsulates the behavior and data associated with managing the
	/// console service.
	/// </summary>
	internal sealed class ConsoleServiceManager
	{
        #region Fields

        /// <summary>
	    /// Flag indicating successful termination of the console service.
	    /// </summary>
	    private bool _wasRunning;

	    // 30 seconds is the default.
	    private readonly TimeSpan _timeout = TimeSpan.FromSeconds(30.0);
        #endregion
        #region Methods

        /// <summary>
		/// Restarts the console service if it was shut down by this
		/// class.
		/// </summary>
		internal void RestartIfNecessary()
		{
			// Restarts only when Stop saw the service running, so a service that was already
			// stopped stays stopped.
			if (!_wasRunning) return;
			System.Console.WriteLine(Resources.AttemptingServiceRestart_1, ConsoleService.Name);
			Trace.Out().Information("Restarting '{0}'.", ConsoleService.Name);
		    // Uses the same 30-second timeout as Stop.
		    ConsoleService.Start(_timeout);
		}
		
		/// <summary>
		/// Stops the console service if it is running.
		/// </summary>
		/// <param name="continueOnFailure">Should this method return
		/// on failure (true), or throw an exception (false)?</param>
		internal void Stop(bool continueOnFailure)
		{
		    // Reports to the trace and to the user before the attempt, so a timeout still leaves a
		    // record of what was tried.
		    Trace.Out().Information("Stopping '{0}'.", ConsoleService.Name);
		    System.Console.WriteLine(Resources.ShuttingDownService_1, ConsoleService.Name);
			try
			{
                // _wasRunning is set only when Stop returns. After a timeout it keeps its previous
                // value, so RestartIfNecessary may then do nothing.
                _wasRunning = ConsoleService.Stop(_timeout);
                System.Console.WriteLine(Resources.ServiceStopped_1, ConsoleService.Name);
                Trace.Out().Information("'{0}' successfully stopped", ConsoleService.Name);
            }
			catch (TimeoutException e)
			{
				Trace.Out().Information("Failed to stop '{0}': {1}",
					ConsoleService.Name, e.Message);
				System.Console.Error.WriteLine(Resources.FaildToStopService_2,
					ConsoleService.Name, e.Message);
				// With continueOnFailure false, the TimeoutException goes back to the caller with
				// its stack trace kept. With true, the user is told that the shutdown error was
				// bypassed.
				if (continueOnFailure == false) throw;
				System.Console.WriteLine(Resources.ForceByPassConsoleShutdownError);
			}
		}
		#endregion
        #region Constructor
        public ConsoleServiceManager()
        {
        }
        #endregion
    }
}
