/*
 * Models the reboot after deployment. PostDeployReboot pairs the timing choice with its options,
 * and PostDeployRebootOptions extends DeployRebootOptions with an earliest reboot time and a
 * target power state. Both can be created with defaults or from the reboot-after fields of the
 * data-layer template. PostDeployReboot.Validate requires a future earliest time for the four
 * specified- and confirm-time choices. The options' own Validate reuses the base helpers with the
 * 10080-minute countdown cap and rejects three power states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models
{
    public sealed class PostDeployReboot : IValidatableObject
    {
        private PostDeployRebootOptions _options;
        private RebootWhenOption _when;

        /// <summary>
        /// Defaults to rebooting after the minimum time with default options.
        /// </summary>
        public PostDeployReboot()
        {
            this._when = RebootWhenOption.UseMinimumTime;
            this._options = new PostDeployRebootOptions();
        }

        internal PostDeployReboot( MELRERO.Data.Protect.Deployments.PatchDeployTemplate template )
        {
            this._when = template.RebootAfterWhen;
            // The factory returns null for NoReboot, so Options can be null here.
            this._options = PostDeployRebootOptions.CreatePostDeployRebootOptions( template );
        }

        public PostDeployRebootOptions Options
        {
            get { return this._options; }
            set { this._options = value; }
        }

        [JsonConverter( typeof(StringEnumConverter) )]
        public RebootWhenOption When
        {
            get { return this._when; }
            set { this._when = value; }
        }

        public IEnumerable<ValidationResult> Validate( ValidationContext validationContext )
        {
            var errors = new List<ValidationResult>();

            // Only these four timing choices need EarliestTime, and any other choice ignores it.
            if(
                this.When == RebootWhenOption.SpecifiedTime
                || this.When == RebootWhenOption.SpecifiedTimeRemindUser
                || this.When == RebootWhenOption.ConfirmTime
                || this.When == RebootWhenOption.ConfirmTimeRemindUser )
            {
                // A missing Options is reported the same way as a missing earliest time.
                if( this._options == null || this._options.EarliestTime == null )
                {
                    errors.Add( new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture,
                                                                      Resources.MustBeSpecified_1,
                                                                      nameof( this.Options.EarliestTime ) ) ) );
                }
                else if( this._options.EarliestTime < DateTime.UtcNow )
                {
                    // The time is compared with DateTime.UtcNow and shown in round-trip ("o")
                    // form. nameof on the nested member yields just "EarliestTime".
                    errors.Add( new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture,
                                                                     Resources.InvalidInput_2,
                                                                     nameof( this.Options.EarliestTime ),
                                                                     this._options.EarliestTime.Value.ToString( "o", System.Globalization.CultureInfo.InvariantCulture ) ) ) );
                }
            }

            return errors;
        }
    }

    public sealed class PostDeployRebootOptions : DeployRebootOptions
    {
        private const Int32 DefaultInitialCountdownMinutes = 5;
        private const Int32 DefaultInitialExtendMinutes = 1;

        private DateTime? _afterEarliestTime;
        private TargetPowerState? _targetPowerState;

        /// <summary>
        /// The base parameterless constructor runs first and sets force-after 10, countdown 10 and
        /// dialog 60. This then changes countdown to 5 and extend to 1, leaves dialog at 60, and
        /// adds safety dialogs and DoNotAddToIt.
        /// </summary>
        internal PostDeployRebootOptions()
        {
            this.LoggedOnUserAction = LoggedOnUserAction.ForceActionAfterMinutes;
            this._targetPowerState = TargetPowerState.DoNotAddToIt;
            this.UserOptions = RebootInteractionOptions.UseSafetyDialogs;
            this.ExtendMinutes = DefaultInitialExtendMinutes;
            this.CountdownMinutes = DefaultInitialCountdownMinutes;
        }

        /// <summary>
        /// The base parameterless constructor also runs before this one, so every early return
        /// keeps the base defaults. The NoReboot return is only reached by direct calls, because
        /// CreatePostDeployRebootOptions returns null first.
        /// </summary>
        internal PostDeployRebootOptions( MELRERO.Data.Protect.Deployments.PatchDeployTemplate template )
        {
            if( template.RebootAfterWhen == RebootWhenOption.NoReboot )
            {
                return;
            }

            this._afterEarliestTime = template.DeployRebootAfterEarliestTime;
            this._targetPowerState = template.TargetPowerState;

            // Unlike the pre-deploy mapping, safe options are not consulted. No latest time and
            // zero or null max minutes always gives AlertUser, keeping the base defaults in the
            // other fields.
            if( template.DeployRebootAfterLatestTime == null
                && template.RebootAfterMaxMinutes.GetValueOrDefault() == 0 )
            {
                this.LoggedOnUserAction = LoggedOnUserAction.AlertUser;
                return;
            }

            // A latest time selects ForceActionOn, even when max minutes is also set.
            if( template.DeployRebootAfterLatestTime != null )
            {
                SetProperties( LoggedOnUserAction.ForceActionOn,
                               template.RebootAfterMaxMinutes,
                               template.RebootAfterDialogSeconds,
                               template.RebootAfterExtendMinutes,
                               template.RebootAfterInitialMinutes,
                               template.RebootAfterSafeOptions,
                               template.DeployRebootAfterLatestTime );
            }
            else
            {
                // SetProperties replaces every base default, including nulls from the template,
                // and turns a max of zero into null.
                SetProperties( LoggedOnUserAction.ForceActionAfterMinutes,
                               template.RebootAfterMaxMinutes,
                               template.RebootAfterDialogSeconds,
                               template.RebootAfterExtendMinutes,
                               template.RebootAfterInitialMinutes,
                               template.RebootAfterSafeOptions,
                               template.DeployRebootAfterLatestTime );
            }
        }

        public DateTime? EarliestTime
        {
            get { return this._afterEarliestTime; }
            set { this._afterEarliestTime = value; }
        }

        [JsonConverter( typeof(StringEnumConverter) )]
        public TargetPowerState? PowerState
        {
            get { return this._targetPowerState; }
            set { this._targetPowerState = value; }
        }

        /// <summary>
        /// No AlertUser shortcut: the logged-on, range and power-state checks run in every mode.
        /// </summary>
        public override IEnumerable<ValidationResult> Validate( ValidationContext validationContext )
        {
            var errors = new List<ValidationResult>();

            this.ValidateIfUserIsLoggedOnOptions( errors );
            // The 10080 cap lets ForceActionOn countdowns run from 2 to 10080 minutes. In
            // ForceActionAfterMinutes mode the force-after value still bounds the countdown.
            this.ValidateRebootShowAndUserMayOptions( errors, CountdownTimeoutMinutesMax );

            var invalidPowerOption = this.ValidateTargetPowerStateOptions();
            if( invalidPowerOption != null )
            {
                errors.Add( invalidPowerOption );
            }

            return errors;
        }

        internal static PostDeployRebootOptions CreatePostDeployRebootOptions( MELRERO.Data.Protect.Deployments.PatchDeployTemplate template )
        {
            if( template.RebootAfterWhen == RebootWhenOption.NoReboot )
            {
                return null;
            }
            return new PostDeployRebootOptions( template );
        }

        /// <summary>
        /// A null power state is not checked. ShutDown, SuspendToRam and SuspendToDisk are
        /// rejected, and every other value passes.
        /// </summary>
        internal ValidationResult ValidateTargetPowerStateOptions()
        {
            if( this._targetPowerState == null )
            {
                return null;
            }

            if( this._targetPowerState == TargetPowerState.ShutDown
                || this._targetPowerState == TargetPowerState.SuspendToRam
                || this._targetPowerState == TargetPowerState.SuspendToDisk )
            {
                return new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture,
                                                            Resources.InvalidInput_2,
                                                            nameof( this.PowerState ),
                                                            this._targetPowerState ) );
            }
            return null;
        }
    }
}
