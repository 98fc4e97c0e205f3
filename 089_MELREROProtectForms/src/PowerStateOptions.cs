/*
 * Holds the target power state and whether its choice is shown. A new instance shows the choice,
 * leaves PowerStateText null and the state at its enum default.
 */
namespace MELRERO.Protect.Forms
{
    using MELRERO.Data.Protect.Policies;

    /// <summary>
    /// The options controlling just the reboot power state options UI.
    /// </summary>
    public sealed class PowerStateOptions
    {
        /// <summary>
        /// Not read by Bind, CopyTo or Equals on ConfigSafeRebootOptions.
        /// </summary>
        private string _powerStateText;
        private bool _showTargetPowerStateOptions;
        private TargetPowerState _targetPowerState;

        public PowerStateOptions()
        {
            _showTargetPowerStateOptions = true;
        }

        public string PowerStateText
        {
            get => _powerStateText;
            set => _powerStateText = value;
        }

        public bool ShowTargetPowerStateOptions
        {
            get => _showTargetPowerStateOptions;
            set => _showTargetPowerStateOptions = value;
        }

        public TargetPowerState TargetPowerState
        {
            get => _targetPowerState;
            set => _targetPowerState = value;
        }
    }
}
