/*
 * Holds the Safe Reboot settings a form edits, split into four option objects: force reboot,
 * reboot time, power state and user interaction. It also holds the requestor and a table of
 * per-power-state defaults. Constructors create the four objects with their own defaults, and Bind
 * then overlays values from a RebootOptionsPart. CopyTo and Equals walk the same fields group by
 * group. Subclasses such as AgentRebootOptions set UI flags after base construction and before
 * Bind, because Bind writes only the stored policy values.
 */
namespace MELRERO.Protect.Forms
{
    using System;
    using System.Collections.Generic;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Deployment.Packaging;

    /// <summary>
    /// Class holds all parameters to customize options for Safe Reboot. Provides utility
    /// methods to read the parameters from <see cref="RebootOptionsPart"/> instances.
    /// </summary>
    public class ConfigSafeRebootOptions : IEquatable<ConfigSafeRebootOptions>
    {
        /// <summary>
        /// Maps each TargetPowerState to its DefaultSafeRebootParameters. It is read only through
        /// GetDefaultsAccessor, which throws for a state with no entry.
        /// </summary>
        private readonly Dictionary<TargetPowerState, DefaultSafeRebootParameters> _defaultAccessorDictionary;
        private readonly SafeRebootRequestor _requestor;
        /// <summary>
        /// The four option objects can be replaced through the property setters. Bind writes
        /// through these fields, and CopyTo and Equals read through the properties, so a replaced
        /// object is the one they use.
        /// </summary>
        private ForceRebootOptions _forceRebootOptions;
        private InteractionOptions _interactionOptions;
        private PowerStateOptions _powerStateOptions;
        private RebootWhenOptions _rebootWhenOptions;

        /// <summary>
        /// Uses the table from CreateDefaultAccessorDictionary, which groups the seven power states
        /// into three shared parameter objects.
        /// </summary>
        public ConfigSafeRebootOptions(SafeRebootRequestor requestor)
            : this(requestor, CreateDefaultAccessorDictionary())
        {
        }

        public ConfigSafeRebootOptions(
            SafeRebootRequestor requestor,
            Dictionary<TargetPowerState, DefaultSafeRebootParameters> defaultAccessorDictionary)
        {
            // Only the table is checked for null; the requestor is an enum value.
            Argument.NotNull(defaultAccessorDictionary, nameof(defaultAccessorDictionary));
            _defaultAccessorDictionary = defaultAccessorDictionary;
            // Each option object gets its own defaults before any Bind, so fields that Bind leaves
            // alone keep these values.
            _forceRebootOptions = new ForceRebootOptions();
            _rebootWhenOptions = new RebootWhenOptions();
            _powerStateOptions = new PowerStateOptions();
            _interactionOptions = new InteractionOptions();
            _requestor = requestor;
        }

        public ConfigSafeRebootOptions(
            RebootOptionsPart part,
            SafeRebootRequestor requestor,
            Dictionary<TargetPowerState, DefaultSafeRebootParameters> defaultAccessorDictionary)
            : this(requestor, defaultAccessorDictionary)
        {
            // Bind runs after the delegated constructor, so the option objects exist before they
            // are written.
            Bind(part);
        }

        /// <summary>
        /// The setter accepts null, but Bind, CopyTo and Equals dereference every group without a
        /// check and would throw NullReferenceException on a null one.
        /// </summary>
        public ForceRebootOptions ForceRebootOptions
        {
            get => _forceRebootOptions;
            set => _forceRebootOptions = value;
        }

        public InteractionOptions InteractionOptions
        {
            get => _interactionOptions;
            set => _interactionOptions = value;
        }

        public PowerStateOptions PowerStateOptions
        {
            get => _powerStateOptions;
            set => _powerStateOptions = value;
        }

        public RebootWhenOptions RebootWhenOptions
        {
            get => _rebootWhenOptions;
            set => _rebootWhenOptions = value;
        }

        public SafeRebootRequestor Requestor => _requestor;

        /// <summary>
        /// Null on both sides counts as equal and null on one side as unequal; otherwise the value
        /// comparison in Equals decides. ReferenceEquals is used so the null test does not re-enter
        /// this operator.
        /// </summary>
        public static bool operator ==(ConfigSafeRebootOptions option1, ConfigSafeRebootOptions option2)
        {
            if (ReferenceEquals(option1, null))
            {
                return ReferenceEquals(option2, null);
            }

            // option1 is non-null here, so a null option2 reaches Equals, which returns false for
            // it.
            return option1.Equals(option2);
        }

        public static bool operator !=(ConfigSafeRebootOptions option1, ConfigSafeRebootOptions option2)
        {
            return !(option1 == option2);
        }

        /// <summary>
        /// Copies the stored policy values from part into the existing option objects. Show flags,
        /// Text strings, PowerStateText and the requestor are never written here, so values a
        /// subclass set beforehand survive.
        /// </summary>
        public void Bind(RebootOptionsPart part)
        {
            Argument.NotNull(part, nameof(part));

            _forceRebootOptions.RebootAction = part.RebootAction;
            _rebootWhenOptions.ScheduleType = part.ScheduleType;
            // Nullable part values overwrite only when present. When one is absent the current
            // value stays, such as the RebootWhenTime of one day after construction.
            if (part.ScheduledDateTime.HasValue)
            {
                _rebootWhenOptions.RebootWhenTime = part.ScheduledDateTime.Value;
            }

            _powerStateOptions.TargetPowerState = part.TargetPowerState;
            if (part.Timeout.HasValue)
            {
                // The cast truncates: a timeout of 90 minutes 30 seconds has TotalMinutes 90.5 and
                // is stored as 90.
                _interactionOptions.AfterMaximumMinutes = (int)part.Timeout.Value.TotalMinutes;
            }

            // Non-nullable values are always copied, replacing the constructor defaults.
            _interactionOptions.AllowCancelReboot = part.IsCancelRebootAllowed;
            _interactionOptions.AllowCancelTimeout = part.IsCancelTimeoutAllowed;
            _interactionOptions.AllowExtension = part.IsExtendAllowed;
            if (part.InitialCountdown.HasValue)
            {
                _interactionOptions.CountdownTimerStartMinutes = (int)part.InitialCountdown.Value.TotalMinutes;
            }

            // Assigned even when null, unlike the nullable values above, so a part without an
            // increment clears the default of 1.
            _interactionOptions.ExtensionIncrementMinutes = part.ExtendIncrementMinutes;
            _interactionOptions.InteractionType = part.InteractionType;
            if (part.InteractiveCutoff.HasValue)
            {
                _interactionOptions.InteractionTime = part.InteractiveCutoff.Value;
            }

            _interactionOptions.ShutdownDialogDisplaySeconds = part.ShutdownDialogSeconds;
        }

        /// <summary>
        /// Copies every field that Equals compares into the target's existing option objects rather
        /// than replacing them. The target keeps its own Requestor, defaults table and
        /// PowerStateText. Afterwards target.Equals(this) holds unless either side's groups change.
        /// </summary>
        public void CopyTo(ConfigSafeRebootOptions safeRebootOptions)
        {
            Argument.NotNull(safeRebootOptions, nameof(safeRebootOptions));

            var destinationForceReboot = safeRebootOptions.ForceRebootOptions;
            var sourceForceReboot = ForceRebootOptions;
            destinationForceReboot.ShowNever = sourceForceReboot.ShowNever;
            destinationForceReboot.ShowWhenRequired = sourceForceReboot.ShowWhenRequired;
            destinationForceReboot.ShowAlways = sourceForceReboot.ShowAlways;
            destinationForceReboot.TextNever = sourceForceReboot.TextNever;
            destinationForceReboot.TextWhenRequired = sourceForceReboot.TextWhenRequired;
            destinationForceReboot.TextAlways = sourceForceReboot.TextAlways;
            destinationForceReboot.RebootAction = sourceForceReboot.RebootAction;

            var destinationReboot = safeRebootOptions.RebootWhenOptions;
            var sourceReboot = RebootWhenOptions;
            destinationReboot.ShowRebootWhen = sourceReboot.ShowRebootWhen;
            destinationReboot.TextImmediately = sourceReboot.TextImmediately;
            destinationReboot.RebootWhenTime = sourceReboot.RebootWhenTime;
            destinationReboot.ScheduleType = sourceReboot.ScheduleType;

            var destinationPowerState = safeRebootOptions.PowerStateOptions;
            var sourcePowerState = PowerStateOptions;
            destinationPowerState.ShowTargetPowerStateOptions = sourcePowerState.ShowTargetPowerStateOptions;
            destinationPowerState.TargetPowerState = sourcePowerState.TargetPowerState;

            var destinationInteraction = safeRebootOptions.InteractionOptions;
            var sourceInteraction = InteractionOptions;
            destinationInteraction.InteractionType = sourceInteraction.InteractionType;
            destinationInteraction.InteractionTime = sourceInteraction.InteractionTime;
            destinationInteraction.CountdownTimerStartMinutes = sourceInteraction.CountdownTimerStartMinutes;
            destinationInteraction.AllowExtension = sourceInteraction.AllowExtension;
            destinationInteraction.ExtensionIncrementMinutes = sourceInteraction.ExtensionIncrementMinutes;
            destinationInteraction.AllowCancelTimeout = sourceInteraction.AllowCancelTimeout;
            destinationInteraction.AllowCancelReboot = sourceInteraction.AllowCancelReboot;
            destinationInteraction.ShutdownDialogDisplaySeconds = sourceInteraction.ShutdownDialogDisplaySeconds;
            destinationInteraction.AfterMaximumMinutes = sourceInteraction.AfterMaximumMinutes;
        }

        public DefaultSafeRebootParameters GetDefaultsAccessor(TargetPowerState state)
        {
            // This is a Dictionary indexer, so a state with no entry throws KeyNotFoundException.
            // The returned object is shared by every state in the same group.
            return _defaultAccessorDictionary[state];
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a ConfigSafeRebootOptions, including null, becomes null through
            // the as cast and so compares false.
            return Equals(obj as ConfigSafeRebootOptions);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Compares field by field, in the same order CopyTo copies, and returns false at the first
        /// difference. Requestor, the defaults table and PowerStateText are not compared. The
        /// DateTime fields are compared to the tick, so times taken from DateTime.Now at different
        /// moments differ.
        /// </summary>
        public bool Equals(ConfigSafeRebootOptions other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var otherForceReboot = other.ForceRebootOptions;
            var forceReboot = ForceRebootOptions;
            if (forceReboot.ShowNever != otherForceReboot.ShowNever)
            {
                return false;
            }

            if (forceReboot.ShowWhenRequired != otherForceReboot.ShowWhenRequired)
            {
                return false;
            }

            if (forceReboot.ShowAlways != otherForceReboot.ShowAlways)
            {
                return false;
            }

            if (forceReboot.TextNever != otherForceReboot.TextNever)
            {
                return false;
            }

            if (forceReboot.TextWhenRequired != otherForceReboot.TextWhenRequired)
            {
                return false;
            }

            if (forceReboot.TextAlways != otherForceReboot.TextAlways)
            {
                return false;
            }

            if (forceReboot.RebootAction != otherForceReboot.RebootAction)
            {
                return false;
            }

            var otherReboot = other.RebootWhenOptions;
            var reboot = RebootWhenOptions;
            if (reboot.ShowRebootWhen != otherReboot.ShowRebootWhen)
            {
                return false;
            }

            if (reboot.TextImmediately != otherReboot.TextImmediately)
            {
                return false;
            }

            if (reboot.RebootWhenTime != otherReboot.RebootWhenTime)
            {
                return false;
            }

            if (reboot.ScheduleType != otherReboot.ScheduleType)
            {
                return false;
            }

            var otherPowerState = other.PowerStateOptions;
            var powerState = PowerStateOptions;
            if (powerState.ShowTargetPowerStateOptions != otherPowerState.ShowTargetPowerStateOptions)
            {
                return false;
            }

            if (powerState.TargetPowerState != otherPowerState.TargetPowerState)
            {
                return false;
            }

            var otherInteraction = other.InteractionOptions;
            var interaction = InteractionOptions;
            if (interaction.InteractionType != otherInteraction.InteractionType)
            {
                return false;
            }

            if (interaction.InteractionTime != otherInteraction.InteractionTime)
            {
                return false;
            }

            if (interaction.CountdownTimerStartMinutes != otherInteraction.CountdownTimerStartMinutes)
            {
                return false;
            }

            if (interaction.AllowExtension != otherInteraction.AllowExtension)
            {
                return false;
            }

            if (interaction.ExtensionIncrementMinutes != otherInteraction.ExtensionIncrementMinutes)
            {
                return false;
            }

            if (interaction.AllowCancelTimeout != otherInteraction.AllowCancelTimeout)
            {
                return false;
            }

            if (interaction.AllowCancelReboot != otherInteraction.AllowCancelReboot)
            {
                return false;
            }

            if (interaction.ShutdownDialogDisplaySeconds != otherInteraction.ShutdownDialogDisplaySeconds)
            {
                return false;
            }

            if (interaction.AfterMaximumMinutes != otherInteraction.AfterMaximumMinutes)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds three groups: Shutdown and PoweredOff share one instance, ShutdownAndPowerDown
        /// and Restart a second, and Halt, PowerOffNow and RebootNow a third. Dictionary.Add throws
        /// on a repeated key, so each state may appear only once.
        /// </summary>
        private static Dictionary<TargetPowerState, DefaultSafeRebootParameters> CreateDefaultAccessorDictionary()
        {
            var dictionary = new Dictionary<TargetPowerState, DefaultSafeRebootParameters>();

            var windowsDefaults = new DefaultSafeRebootParameters(
                true,
                TimeSpan.FromMinutes(10),
                TimeSpan.FromMinutes(5),
                TimeSpan.FromMinutes(60),
                true,
                TimeSpan.FromMinutes(1),
                false,
                false);
            dictionary.Add(TargetPowerState.Shutdown, windowsDefaults);
            dictionary.Add(TargetPowerState.PoweredOff, windowsDefaults);

            var macOsDefaults = new DefaultSafeRebootParameters(
                true,
                TimeSpan.FromMinutes(120),
                TimeSpan.FromMinutes(15),
                TimeSpan.FromMinutes(60),
                true,
                TimeSpan.FromMinutes(15),
                true,
                true);
            dictionary.Add(TargetPowerState.ShutdownAndPowerDown, macOsDefaults);
            dictionary.Add(TargetPowerState.Restart, macOsDefaults);

            var linuxDefaults = new DefaultSafeRebootParameters(
                true,
                TimeSpan.FromMinutes(120),
                TimeSpan.FromMinutes(30),
                TimeSpan.FromMinutes(60),
                true,
                TimeSpan.FromMinutes(15),
                true,
                false);
            dictionary.Add(TargetPowerState.Halt, linuxDefaults);
            dictionary.Add(TargetPowerState.PowerOffNow, linuxDefaults);
            dictionary.Add(TargetPowerState.RebootNow, linuxDefaults);

            return dictionary;
        }
    }
}
