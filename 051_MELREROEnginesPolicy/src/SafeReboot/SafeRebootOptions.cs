using System;
using System.Globalization;
using System.Text;

namespace MELRERO.Engines.Policy.SafeReboot {
    /// <summary>
    /// Provides options for safe reboots, safe shut downs, and safe restart-then-shutdowns.  Not all target power
    /// states support all interaction types; for a list of supported interaction types for a target power state, see the
    /// <see cref="InteractionType" /> and <see cref="TargetPowerState" /> enumerations.
    /// </summary>
    public sealed class SafeRebootOptions {
        private int _extendIncrementMinutes;
        private TimeSpan _initialCountdown;
        private InteractionType _interactionType;
        private DateTime? _interactiveCutoff;
        private bool _isCancelRebootAllowed;
        private bool _isCancelTimeoutAllowed;
        private bool _isExtendAllowed;
        private bool _preReboot;
        private RebootAction _rebootAction;
        private int _shutdownDialogSeconds;
        private TargetPowerState _targetPowerState;
        private TimeSpan _timeout;

        /// <summary>
        /// Gets and sets the value of _extendIncrementMinutes.
        /// </summary>
        public int ExtendIncrementMinutes {
            get { return this._extendIncrementMinutes; }
            set { this._extendIncrementMinutes = value; }
        }

        /// <summary>
        /// Gets and sets the value of _initialCountdown.
        /// </summary>
        public TimeSpan InitialCountdown {
            get { return this._initialCountdown; }
            set { this._initialCountdown = value; }
        }

        /// <summary>
        /// Gets and sets the value of _interactionType.
        /// </summary>
        public InteractionType InteractionType {
            get { return this._interactionType; }
            set { this._interactionType = value; }
        }

        /// <summary>
        /// Gets and sets the value of _interactiveCutoff.
        /// </summary>
        public DateTime? InteractiveCutoff {
            get { return this._interactiveCutoff; }
            set { this._interactiveCutoff = value; }
        }

        /// <summary>
        /// Gets and sets the value of _isCancelRebootAllowed.
        /// </summary>
        public bool IsCancelRebootAllowed {
            get { return this._isCancelRebootAllowed; }
            set { this._isCancelRebootAllowed = value; }
        }

        /// <summary>
        /// Gets and sets the value of _isCancelTimeoutAllowed.
        /// </summary>
        public bool IsCancelTimeoutAllowed {
            get { return this._isCancelTimeoutAllowed; }
            set { this._isCancelTimeoutAllowed = value; }
        }

        /// <summary>
        /// Gets and sets the value of _isExtendAllowed.
        /// </summary>
        public bool IsExtendAllowed {
            get { return this._isExtendAllowed; }
            set { this._isExtendAllowed = value; }
        }

        /// <summary>
        /// Gets whether the target power state is <see cref="TargetPowerState.RestartThenShutdown" /> or <see cref="TargetPowerState.Shutdown" />.
        /// </summary>
        public bool IsShutdown {
            get { return (this._targetPowerState == TargetPowerState.Shutdown) || (this._targetPowerState == TargetPowerState.RestartThenShutdown); }
        }

        /// <summary>
        /// Gets and sets the value of _preReboot.
        /// </summary>
        public bool PreReboot {
            get { return this._preReboot; }
            set { this._preReboot = value; }
        }

        /// <summary>
        /// Gets and sets the value of _rebootAction.
        /// </summary>
        /// <value>
        /// The <see cref="RebootAction" /> to perform if the system is already in the pending restart state when it
        /// evaluates the the safe reboot.  If the system is already in the pending restart state when it is rebootsed,
        /// the agent evaluates this setting to determine whether to throw a WaitOrCancel dialog, force the reboot, or
        /// do nothing.
        /// </value>
        public RebootAction RebootAction {
            get { return this._rebootAction; }
            set { this._rebootAction = value; }
        }

        /// <summary>
        /// Gets and sets the value of _shutdownDialogSeconds.
        /// </summary>
        public int ShutdownDialogSeconds {
            get { return this._shutdownDialogSeconds; }
            set { this._shutdownDialogSeconds = value; }
        }

        /// <summary>
        /// Gets and sets the value of _targetPowerState.
        /// </summary>
        public TargetPowerState TargetPowerState {
            get { return this._targetPowerState; }
            set { this._targetPowerState = value; }
        }

        /// <summary>
        /// Gets and sets the value of _timeout.
        /// </summary>
        public TimeSpan Timeout {
            get { return this._timeout; }
            set { this._timeout = value; }
        }

        /// <summary>
        /// Creates a <see cref="string" /> of parameters for this <see cref="SafeRebootOptions" />.
        /// </summary>
        /// <param name="requestor">The system component requesting the reboot.</param>
        /// <returns>
        /// A <see cref="string" /> of safereboot.exe parameters.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// <see cref="InteractionType" /> is set to <see cref="SafeReboot.InteractionType.RebootAtSpecifiedDateAndTime" />
        /// and no interactive cutoff has been specified.
        /// </exception>
        public string BuildSafeRebootParameterString(SafeRebootRequestor requestor) {
            // RebootOnLogOff means no dialog is shown. It overrides every button flag below and
            // suppresses every interactive argument.
            bool noUserInteraction = (this._interactionType == InteractionType.RebootOnLogOff);
            int  options           = 0;
            if (this._isExtendAllowed) {
                options |= (int)SafeRebootScreenOptions.ExtendButtonEnabled;
            }

            if (this._isCancelTimeoutAllowed) {
                options |= (int)SafeRebootScreenOptions.CancelTimeoutButtonEnabled;
            }

            if (this._isCancelRebootAllowed) {
                options |= (int)SafeRebootScreenOptions.CancelRebootButtonEnabled;
            }

            if (noUserInteraction) {
                // This assignment replaces the flags rather than combining with them, so the
                // enabled buttons are discarded.
                options = (int)SafeRebootScreenOptions.NoDialog;
            }

            var arguments = new StringBuilder(64);

            if (this._preReboot) {
                arguments.Append(" -rb");
            }

            // The -o and -requestor arguments are always written; every argument starts with a
            // leading space.
            arguments.AppendFormat(CultureInfo.InvariantCulture, " -o {0}",         options);
            arguments.AppendFormat(CultureInfo.InvariantCulture, " -requestor {0}", (int)requestor);
            if (!noUserInteraction) {
                if (this._initialCountdown != TimeSpan.Zero) {
                    // Whole minutes, truncated: a countdown of 90 seconds gives " -s 1", and
                    // anything under a minute gives " -s 0".
                    arguments.AppendFormat(CultureInfo.InvariantCulture, " -s {0}", (int)this._initialCountdown.TotalMinutes);
                }

                if (this._isExtendAllowed) {
                    // The -i argument is written only when extending is allowed and the increment
                    // is positive.
                    if (this._extendIncrementMinutes > 0) {           // else use the default time limit for the dialog selection (chosen per OS)
                        arguments.AppendFormat(CultureInfo.InvariantCulture, " -i {0}", this._extendIncrementMinutes);
                    }
                }

                bool isDateTimeCutoff = (this._interactionType == InteractionType.RebootAtSpecifiedDateAndTime);

                // The timeout is written as minutes only when there is no date cutoff; a date
                // cutoff replaces it.
                if (!isDateTimeCutoff && this._timeout != TimeSpan.Zero) {
                    arguments.AppendFormat(CultureInfo.InvariantCulture, " -m {0}", (int)this._timeout.TotalMinutes);
                }

                if (isDateTimeCutoff) {
                    if (!this.InteractiveCutoff.HasValue) {
                        // A date-and-time cutoff requires InteractiveCutoff to be set. Without it,
                        // nothing is returned and this throws.
                        throw new InvalidOperationException();
                    }

                    // The same value fills both placeholders. Example: 2:30:00 PM on March 5 gives
                    // " -d 03-05-YYYY -t 14:30:00".
                    arguments.AppendFormat(CultureInfo.InvariantCulture, " -d {0:MM-dd-yyyy} -t {0:HH:mm:ss}", this.InteractiveCutoff);
                }

                // The -w argument is written for every interactive case, even when it is 0.
                arguments.AppendFormat(CultureInfo.InvariantCulture, " -w {0}", this._shutdownDialogSeconds);
            }

            arguments.AppendFormat(CultureInfo.InvariantCulture, " -power {0}", (int)this._targetPowerState);
            // Matches IsShutdown; both shutdown states also add -nr.
            if ((this._targetPowerState == TargetPowerState.Shutdown) || (this._targetPowerState == TargetPowerState.RestartThenShutdown)) {
                arguments.Append(" -nr");
            }

            return arguments.ToString();
        }
    }
}
