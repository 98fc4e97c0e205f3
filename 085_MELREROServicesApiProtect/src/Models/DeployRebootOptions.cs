/*
 * Holds the settings for a reboot while a user is logged on, either as defaults or built from the
 * reboot-before fields of the data-layer patch deploy template, and validates them.
 * CreatePreDeployRebootOptions picks one of three modes from the template: alert only, force at a
 * latest time, or force after a number of minutes. SetProperties then copies the template values
 * in. Validate returns no errors in AlertUser mode. In every other mode it runs
 * ValidateIfUserIsLoggedOnOptions and then ValidateRebootShowAndUserMayOptions, and both add to
 * one shared error list. Both helpers are internal and take the countdown cap as input, so a
 * derived class can reuse them with a different cap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// The public properties only pass values through to the private fields. The two enum
    /// properties are serialized as their names rather than as numbers.
    /// </summary>
    public class DeployRebootOptions : IValidatableObject
    {
        /// <summary>
        /// Largest countdown in minutes, 10080 being 7 × 24 × 60. It is passed in as the cap by
        /// PostDeployRebootOptions.
        /// </summary>
        internal const Int32 CountdownTimeoutMinutesMax = 10080;
        /// <summary>
        /// Smallest allowed countdown. It is also the floor for the computed cap in
        /// ValidateRebootShowAndUserMayOptions.
        /// </summary>
        internal const Int32 CountdownTimoutMinutesMin = 2;
        /// <summary>
        /// Force-after value set by the parameterless constructor. It is also inherited by
        /// PostDeployRebootOptions, whose constructors run this one first.
        /// </summary>
        internal const Int32 DefaultForceActionAfterMaxMinutes = 10;
        private const Int32 DefaultDialogSeconds = 60;
        private const Int32 DefaultInitialCountdownMinutes = 10;
        /// <summary>
        /// Extend range is 1 to 1440 minutes, 1440 being 24 × 60.
        /// </summary>
        internal const Int32 ExtendTimeoutMinutesMax = 1440;
        internal const Int32 ExtendTimeoutMinutesMin = 1;
        /// <summary>
        /// Force-after range, checked in every mode, not only in ForceActionAfterMinutes.
        /// </summary>
        internal const Int32 ForceActionAfterMinutesMax = 10080;
        internal const Int32 ForceActionAfterMinutesMin = 1;
        /// <summary>
        /// Dialog seconds range, inclusive of zero.
        /// </summary>
        internal const Int32 SystemDialogSecondsMax = 999;
        internal const Int32 SystemDialogSecondsMin = 0;

        /// <summary>
        /// Every setting is nullable, and null means the value is not set.
        /// </summary>
        private Int16? _dialogSeconds;
        private Int16? _extendMinutes;
        private DateTime? _forceActionOnLatestTime;
        private Int16? _forceActionsAfterMinutes;
        private Int16? _initialCountdownMinutes;
        /// <summary>
        /// Flags value. Validation tests single bits of it, so a combined value is caught if it
        /// holds a rejected flag.
        /// </summary>
        private RebootInteractionOptions? _interactionOptions;
        private LoggedOnUserAction _loggedOnUserAction;

        /// <summary>
        /// Defaults are force after 10 minutes, a 10 minute countdown and a 60 second dialog.
        /// Extend minutes, latest time and interaction options stay null.
        /// </summary>
        internal DeployRebootOptions()
        {
            this._loggedOnUserAction = LoggedOnUserAction.ForceActionAfterMinutes;
            this._forceActionsAfterMinutes = DefaultForceActionAfterMaxMinutes;
            this._initialCountdownMinutes = DefaultInitialCountdownMinutes;
            this._dialogSeconds = DefaultDialogSeconds;
        }

        /// <summary>
        /// Sets only the mode and leaves every nullable setting null. CreatePreDeployRebootOptions
        /// uses it for AlertUser, where Validate checks nothing.
        /// </summary>
        internal DeployRebootOptions( LoggedOnUserAction action )
        {
            this._loggedOnUserAction = action;
        }

        /// <summary>
        /// Delegates to SetProperties, so the zero-to-null rule for max minutes applies here as
        /// well.
        /// </summary>
        internal DeployRebootOptions( LoggedOnUserAction action,
                                      Int16? maxMinutes,
                                      Int16? dialogSeconds,
                                      Int16? extendMinutes,
                                      Int16? initialCountdownMinutes,
                                      RebootInteractionOptions safeRebootOptions,
                                      DateTime? latestTime )
        {
            this.SetProperties( action,
                                maxMinutes,
                                dialogSeconds,
                                extendMinutes,
                                initialCountdownMinutes,
                                safeRebootOptions,
                                latestTime );
        }

        public Int16? CountdownMinutes
        {
            get { return this._initialCountdownMinutes; }
            set { this._initialCountdownMinutes = value; }
        }

        public Int16? ExtendMinutes
        {
            get { return this._extendMinutes; }
            set { this._extendMinutes = value; }
        }

        public Int16? ForceActionAfterMinutes
        {
            get { return this._forceActionsAfterMinutes; }
            set { this._forceActionsAfterMinutes = value; }
        }

        public DateTime? ForceActionOnLatestTime
        {
            get { return this._forceActionOnLatestTime; }
            set { this._forceActionOnLatestTime = value; }
        }

        [JsonConverter( typeof(StringEnumConverter) )]
        public LoggedOnUserAction LoggedOnUserAction
        {
            get { return this._loggedOnUserAction; }
            set { this._loggedOnUserAction = value; }
        }

        public Int16? SystemDialogSeconds
        {
            get { return this._dialogSeconds; }
            set { this._dialogSeconds = value; }
        }

        [JsonConverter( typeof(StringEnumConverter) )]
        public RebootInteractionOptions? UserOptions
        {
            get { return this._interactionOptions; }
            set { this._interactionOptions = value; }
        }

        /// <summary>
        /// Virtual so that PostDeployRebootOptions can replace it with a version that has no
        /// AlertUser shortcut.
        /// </summary>
        public virtual IEnumerable<ValidationResult> Validate( ValidationContext validationContext )
        {
            var errors = new List<ValidationResult>();

            if( this._loggedOnUserAction == LoggedOnUserAction.AlertUser )
            {
                return errors;
            }
            this.ValidateIfUserIsLoggedOnOptions( errors );
            // Countdown cap of 10 minutes for these options. In ForceActionAfterMinutes mode the
            // cap only applies when force-after minutes is null.
            this.ValidateRebootShowAndUserMayOptions( errors, 10 );
            return errors;
        }

        /// <summary>
        /// Returns null when the template says NoReboot, so PreDeployReboot.Options is then null.
        /// </summary>
        internal static DeployRebootOptions CreatePreDeployRebootOptions( MELRERO.Data.Protect.Deployments.PatchDeployTemplate template )
        {
            if( template.RebootBeforeWhen != RebootWhenOption.NoReboot )
            {
                // Alert-only needs three things: no latest time, max minutes null or zero, and
                // safe options None or RebootDoneWithNoDialog. With any other safe option the code
                // falls through to ForceActionAfterMinutes with max minutes zero. SetProperties
                // stores that as null, and validation then reports ForceActionAfterMinutes.
                if( template.DeployRebootBeforeLatestTime == null
                    && template.RebootBeforeMaxMinutes.GetValueOrDefault() == 0 )
                {
                    if( template.RebootBeforeSafeOptions == RebootInteractionOptions.None
                        || template.RebootBeforeSafeOptions == RebootInteractionOptions.RebootDoneWithNoDialog )
                    {
                        return new DeployRebootOptions( LoggedOnUserAction.AlertUser );
                    }
                }

                // A latest time wins over max minutes. Both values are still copied.
                if( template.DeployRebootBeforeLatestTime != null )
                {
                    return new DeployRebootOptions( LoggedOnUserAction.ForceActionOn,
                                                    template.RebootBeforeMaxMinutes,
                                                    template.RebootBeforeDialogSeconds,
                                                    template.RebootBeforeExtendMinutes,
                                                    template.RebootBeforeInitialMinutes,
                                                    template.RebootBeforeSafeOptions,
                                                    template.DeployRebootBeforeLatestTime );
                }

                // Here the latest time is always null, since the branch above handles the non-null
                // case.
                return new DeployRebootOptions( LoggedOnUserAction.ForceActionAfterMinutes,
                                                template.RebootBeforeMaxMinutes,
                                                template.RebootBeforeDialogSeconds,
                                                template.RebootBeforeExtendMinutes,
                                                template.RebootBeforeInitialMinutes,
                                                template.RebootBeforeSafeOptions,
                                                template.DeployRebootBeforeLatestTime );
            }
            return null;
        }

        internal void SetProperties( LoggedOnUserAction action,
                                     Int16? maxMinutes,
                                     Int16? dialogSeconds,
                                     Int16? extendMinutes,
                                     Int16? initialCountdownMinutes,
                                     RebootInteractionOptions safeRebootOptions,
                                     DateTime? latestTime )
        {
            this._loggedOnUserAction = action;
            // A zero from the template becomes null, so it counts as not set rather than as "force
            // immediately".
            this._forceActionsAfterMinutes = maxMinutes == 0 ? null : maxMinutes;
            this._dialogSeconds = dialogSeconds;
            this._extendMinutes = extendMinutes;
            this._initialCountdownMinutes = initialCountdownMinutes;
            this._interactionOptions = safeRebootOptions;
            this._forceActionOnLatestTime = latestTime;
        }

        internal void ValidateIfUserIsLoggedOnOptions( ICollection<ValidationResult> errors )
        {
            // The result of the shared range check (1 to 10080) is added only when it is not null.
            var validationResult = Validator.ValidateInput( this._forceActionsAfterMinutes, nameof( this.ForceActionAfterMinutes ), ForceActionAfterMinutesMin, ForceActionAfterMinutesMax );
            if( validationResult != null )
            {
                errors.Add( validationResult );
            }

            // Compared with DateTime.UtcNow, so any moment already past is rejected. The message
            // shows the value in round-trip ("o") form.
            if( this._forceActionOnLatestTime != null
                && this._forceActionOnLatestTime < DateTime.UtcNow )
            {
                errors.Add( new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture,
                                                                  Resources.InvalidInput_2,
                                                                  nameof( this.ForceActionOnLatestTime ),
                                                                  this._forceActionOnLatestTime.Value.ToString( "o", System.Globalization.CultureInfo.InvariantCulture ) ) ) );
            }

            // Each flag is tested on its own with a bitwise AND. When _interactionOptions is null,
            // the lifted AND gives null, which never equals a flag, so no error is added.
            if( ( this._interactionOptions & RebootInteractionOptions.RebootHiddenWithoutUserSetting ) == RebootInteractionOptions.RebootHiddenWithoutUserSetting
                || ( this._interactionOptions & RebootInteractionOptions.RebootVisibleWithoutUserSetting ) == RebootInteractionOptions.RebootVisibleWithoutUserSetting )
            {
                errors.Add( new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture,
                                                                  Resources.InvalidInput_2,
                                                                  nameof( this.UserOptions ),
                                                                  this._interactionOptions ) ) );
            }

            // Mode-specific required field. AlertUser and any other mode fall through with nothing
            // added, which matters because PostDeployRebootOptions calls this in every mode.
            switch( this._loggedOnUserAction )
            {
                case LoggedOnUserAction.ForceActionAfterMinutes:
                    if( this._forceActionsAfterMinutes == null )
                    {
                        errors.Add( new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture,
                                                                          Resources.InvalidInput_2,
                                                                          nameof( this.ForceActionAfterMinutes ),
                                                                          this._forceActionsAfterMinutes ) ) );
                    }
                    break;
                case LoggedOnUserAction.ForceActionOn:
                    if( this._forceActionOnLatestTime == null )
                    {
                        errors.Add( new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture,
                                                                          Resources.InvalidInput_2,
                                                                          nameof( this.ForceActionOnLatestTime ),
                                                                          this._forceActionOnLatestTime ) ) );
                    }
                    break;
            }
        }

        /// <summary>
        /// countDownMaxMinutes is the upper countdown bound for ForceActionOn. For
        /// ForceActionAfterMinutes it is only the fallback when force-after minutes is null.
        /// </summary>
        internal void ValidateRebootShowAndUserMayOptions( ICollection<ValidationResult> errors, Int32 countDownMaxMinutes )
        {
            switch( this._loggedOnUserAction )
            {
                case LoggedOnUserAction.ForceActionAfterMinutes:
                    // The countdown may not exceed the force-after time, and the cap never drops
                    // below 2. With force-after 30 the range is 2–30. With force-after 1 the cap
                    // is Max(1, 2) = 2, giving 2–2. With null force-after and cap 10 the range is
                    // 2–10.
                    var countdownMax = Math.Max( this._forceActionsAfterMinutes ?? countDownMaxMinutes, CountdownTimoutMinutesMin );
                    var countdownMessage = Validator.ValidateInput( this._initialCountdownMinutes, nameof( this.CountdownMinutes ), CountdownTimoutMinutesMin, countdownMax );
                    if( countdownMessage != null )
                    {
                        errors.Add( countdownMessage );
                    }
                    break;
                case LoggedOnUserAction.ForceActionOn:
                    // There is no force-after minutes to bound the countdown here, so the caller's
                    // cap is used directly.
                    var validationResult = Validator.ValidateInput( this._initialCountdownMinutes, nameof( this.CountdownMinutes ), CountdownTimoutMinutesMin, countDownMaxMinutes );
                    if( validationResult != null )
                    {
                        errors.Add( validationResult );
                    }
                    break;
            }

            // Checked in every mode, including AlertUser when reached from the derived class.
            var systemResult = Validator.ValidateInput( this._dialogSeconds, nameof( this.SystemDialogSeconds ), SystemDialogSecondsMin, SystemDialogSecondsMax );
            if( systemResult != null )
            {
                errors.Add( systemResult );
            }

            // Extend minutes must be within 1 to 1440.
            var extendResult = Validator.ValidateInput( this._extendMinutes, nameof( this.ExtendMinutes ), ExtendTimeoutMinutesMin, ExtendTimeoutMinutesMax );
            if( extendResult != null )
            {
                errors.Add( extendResult );
            }
        }
    }
}
