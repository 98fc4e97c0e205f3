using System;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy {
    /// <summary>
    /// Describes what StealthPATCH and StealthAUDIT should do when the agent is upgraded to a new platform.
    /// </summary>
    public sealed class PlatformUpgradeBehavior {
        private readonly bool _leaveServiceEngineOperations;
        private readonly TimeSpan _operationCancellationTimeout;
        private readonly bool _terminateCommandLineOperations;
        private readonly bool _removeOnPlatformUpgrade;

        /// <summary>
        /// Initializes an instance of <see cref="PlatformUpgradeBehavior"/> with the following values:
        /// <list type="bullet">
        ///   <item><description>RemoveOnPlatformUpgrade = false</description></item>
        ///   <item><description>LeaveServiceEngineOperations = false</description></item>
        ///   <item><description>TerminateCommandLineOperations = false</description></item>
        ///   <item><description>OperationCancellationTimeout = 30 seconds</description></item>
        /// </list>
        /// </summary>
        public PlatformUpgradeBehavior() : this(
            removeOnPlatformUpgrade: false, leaveServiceEngineOperations: false,
            terminateCommandLineOperations: false, operationCancellationTimeout: TimeSpan.FromSeconds(30)) { }

        /// <summary>
        /// Initializes an instance of <see cref="PlatformUpgradeBehavior"/> with the specified values.
        /// </summary>
        /// <param name="removeOnPlatformUpgrade">Value for <see cref="RemoveOnPlatformUpgrade"/>.</param>
        /// <param name="leaveServiceEngineOperations">Value for <see cref="LeaveServiceEngineOperations"/>.</param>
        /// <param name="terminateCommandLineOperations">Value for <see cref="TerminateCommandLineOperations"/>.</param>
        /// <param name="operationCancellationTimeout">Value for <see cref="OperationCancellationTimeout"/>.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="operationCancellationTimeout"/> is either a negative time interval, is <see cref="TimeSpan.Zero"/>,
        /// or is 18 hours or more.
        /// </exception>
        /// <remarks>
        /// Setting <paramref name="removeOnPlatformUpgrade"/> to <see langword="true"/> will cause the agent
        /// to uninstall all of its operations on platform upgrades and will not reinstall itself on the new platform
        /// (e.g. it will be as if the agent was uninstalled). Setting this value to <see langword="false"/> will cause
        /// the <paramref name="leaveServiceEngineOperations"/>, <paramref name="terminateCommandLineOperations"/>,
        /// and <paramref name="operationCancellationTimeout"/> values to be functional.
        ///
        /// Setting <paramref name="leaveServiceEngineOperations"/> to <see langword="false"/> will cause the agent
        /// to cancel its currently running operation (if any) on a platform upgrade and to also cancel any operations
        /// that are queued or in the process of being serviced by its service engine (in other words, it will cancel
        /// everything that is currently running or that has been issued for the agent).
        ///
        /// Setting <paramref name="terminateCommandLineOperations"/> to <see langword="true"/> will cause the agent's
        /// service engine to use the Process.Kill() (and not Process.CloseMainWindow())
        /// method to terminate any currently running command-line operations.  Terminating command-line operations
        /// this way ensures that they will not restart in the immediate future, thus delaying the platform upgrade;
        /// however, it could also cause the command-line engine to get into some inconsistent state.
        ///
        /// The <paramref name="operationCancellationTimeout"/> causes the agent service engine to wait (up to the
        /// specified interval) for its currently running operation to shutdown before reporting the platform upgrade is complete.
        /// </remarks>
        public PlatformUpgradeBehavior(bool removeOnPlatformUpgrade, bool leaveServiceEngineOperations, bool terminateCommandLineOperations, TimeSpan operationCancellationTimeout) {
            // The valid range is open at both ends: greater than zero and less than 18 hours. Zero
            // throws, and so do exactly 18 hours and anything longer; 30 seconds, the default, is
            // accepted.
            if (TimeSpan.FromSeconds(0) >= operationCancellationTimeout || TimeSpan.FromHours(18) <= operationCancellationTimeout) {
                throw new ArgumentOutOfRangeException(nameof(operationCancellationTimeout), operationCancellationTimeout,
                    Resources.ErrorCancellationTimeoutOutOfRange);
            }

            // All fields are set only after validation, so an instance never holds an out-of-range
            // timeout. The other three values are accepted in any combination.
            this._removeOnPlatformUpgrade = removeOnPlatformUpgrade;
            this._leaveServiceEngineOperations = leaveServiceEngineOperations;
            this._terminateCommandLineOperations = terminateCommandLineOperations;
            this._operationCancellationTimeout = operationCancellationTimeout;
        }

        /// <summary>
        /// Gets a value that indicates whether to allow the currently running engine operation and its subsequent
        /// operation chain to complete, to continue servicing the input queue, and thus to "leave the agent engines"
        /// going in their current state.
        /// </summary>
        public bool LeaveServiceEngineOperations {
            get { return this._leaveServiceEngineOperations; }
        }

        /// <summary>
        /// Gets an interval for which the agent engine is to idle before shutting down operations upon a platform upgrade.
        /// </summary>
        /// <value>
        /// When the agent engine is waiting for a platform upgrade to complete, it will idle for at most this interval.
        /// If the interval ends before all operations have completed, the service engine is killed.
        /// </value>
        public TimeSpan OperationCancellationTimeout {
            get { return this._operationCancellationTimeout; }
        }

        /// <summary>
        /// Gets a value that indicates whether to use the Process.Kill() method to stop command-line operations.
        /// </summary>
        /// <value>
        /// A value that indicates whether to use the Process.Kill() (and not Process.CloseMainWindow())
        /// method to terminate any currently running command-line operations.
        /// </value>
        public bool TerminateCommandLineOperations {
            get { return this._terminateCommandLineOperations; }
        }

        /// <summary>
        /// Gets a value that indicates whether to uninstall the agent on platform upgrades and to not re-install it.
        /// </summary>
        /// <value>
        /// A value that indicates whether to uninstall the agent on platform upgrades and to not re-install it.
        /// </value>
        public bool RemoveOnPlatformUpgrade {
            get { return this._removeOnPlatformUpgrade; }
        }
    }
}
