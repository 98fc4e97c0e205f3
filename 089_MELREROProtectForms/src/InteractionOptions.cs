/*
 * Holds the user-interaction settings for a Safe Reboot: interaction type and cutoff time,
 * countdown start, extension and cancel permissions, shutdown dialog display time and a maximum
 * delay in minutes. The constructor sets UI defaults, and ConfigSafeRebootOptions.Bind overwrites
 * them from a policy part. Where a nullable part value is absent, Bind keeps the default.
 */
namespace MELRERO.Protect.Forms
{
    using System;
    using MELRERO.Data.Protect.Policies;

    /// <summary>
    /// The options controlling just the interaction options UI.
    /// </summary>
    public sealed class InteractionOptions
    {
        /// <summary>
        /// Not set by the constructor, so it stays 0 until Bind copies a timeout.
        /// </summary>
        private int _afterMaximumMinutes;
        private bool _allowCancelReboot;
        private bool _allowCancelTimeout;
        private bool _allowExtension;
        private int _countdownTimerStartMinutes;
        /// <summary>
        /// Nullable, unlike the other minute values; Bind assigns it even when the part's value is
        /// null.
        /// </summary>
        private int? _extensionIncrementMinutes;
        private InteractionType _interactionType;
        private DateTime _interactionTime;
        private int _shutdownDialogDisplaySeconds;

        public InteractionOptions()
        {
            _interactionType = InteractionType.Interactive;
            // Local time one day after construction, fixed at that moment; Equals compares it to
            // the tick.
            _interactionTime = DateTime.Now.AddDays(1);
            _countdownTimerStartMinutes = 5;
            _allowExtension = true;
            _extensionIncrementMinutes = 1;
            _allowCancelTimeout = true;
            _allowCancelReboot = true;
            // Measured in seconds, unlike the minute-based fields above.
            _shutdownDialogDisplaySeconds = 60;
        }

        public int AfterMaximumMinutes
        {
            get => _afterMaximumMinutes;
            set => _afterMaximumMinutes = value;
        }

        public bool AllowCancelReboot
        {
            get => _allowCancelReboot;
            set => _allowCancelReboot = value;
        }

        public bool AllowCancelTimeout
        {
            get => _allowCancelTimeout;
            set => _allowCancelTimeout = value;
        }

        public bool AllowExtension
        {
            get => _allowExtension;
            set => _allowExtension = value;
        }

        public int CountdownTimerStartMinutes
        {
            get => _countdownTimerStartMinutes;
            set => _countdownTimerStartMinutes = value;
        }

        public int? ExtensionIncrementMinutes
        {
            get => _extensionIncrementMinutes;
            set => _extensionIncrementMinutes = value;
        }

        public InteractionType InteractionType
        {
            get => _interactionType;
            set => _interactionType = value;
        }

        public DateTime InteractionTime
        {
            get => _interactionTime;
            set => _interactionTime = value;
        }

        public int ShutdownDialogDisplaySeconds
        {
            get => _shutdownDialogDisplaySeconds;
            set => _shutdownDialogDisplaySeconds = value;
        }
    }
}
