/*
 * Models the reboot before deployment as a timing choice plus DeployRebootOptions. The options
 * come from the template's reboot-before fields, or from defaults (NoReboot with default options)
 * when the model is created empty. Validate accepts only NoReboot or UseMinimumTime as the timing
 * choice and does not look at Options.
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
    public sealed class PreDeployReboot : IValidatableObject
    {
        private DeployRebootOptions _options;
        private RebootWhenOption _when;

        public PreDeployReboot()
        {
            this._when = RebootWhenOption.NoReboot;
            this._options = new DeployRebootOptions();
        }

        internal PreDeployReboot( MELRERO.Data.Protect.Deployments.PatchDeployTemplate template )
        {
            this._when = template.RebootBeforeWhen;
            // Options is null when the template's reboot-before choice is NoReboot.
            this._options = DeployRebootOptions.CreatePreDeployRebootOptions( template );
        }

        public DeployRebootOptions Options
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

        /// <summary>
        /// Returns at most one result, the timing-choice error, or an empty array.
        /// </summary>
        public IEnumerable<ValidationResult> Validate( ValidationContext validationContext )
        {
            var whenValidation = this.ValidateWhen();

            if( whenValidation != null )
            {
                return new[] { whenValidation };
            }

            return Array.Empty<ValidationResult>();
        }

        /// <summary>
        /// Any value other than the two accepted ones yields an InvalidInput error naming When and
        /// the value.
        /// </summary>
        private ValidationResult ValidateWhen()
        {
            if( this._when == RebootWhenOption.NoReboot
                || this._when == RebootWhenOption.UseMinimumTime )
            {
                return null;
            }

            return new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture,
                                                        Resources.InvalidInput_2,
                                                        nameof( this.When ),
                                                        this._when ) );
        }
    }
}
