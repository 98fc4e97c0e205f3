/*
 * Carries a patch deployment template's snapshot options between the API and PatchDeployTemplate.
 * The internal constructor copies the four values out of a stored template. The public constructor
 * and the setters let a request body fill them instead. Validate then reports each snapshot number
 * that falls outside a byte's range, naming the property and the value given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// The snapshot options of a patch deployment template for virtual machines and templates.
    /// </summary>
    public sealed class VirtualMachineAndTemplateOptions : IValidatableObject
    {
        private int? _maxSnapshotCount;
        private int? _oldestSnapshotInDays;
        private bool _takePostDeploymentSnapshots;
        private bool _takePreDeploymentSnapshots;

        public VirtualMachineAndTemplateOptions()
        {
        }

        /// <summary>
        /// The template is dereferenced without a null check, so a null template throws
        /// NullReferenceException.
        /// </summary>
        internal VirtualMachineAndTemplateOptions( MELRERO.Data.Protect.Deployments.PatchDeployTemplate template )
        {
            this._maxSnapshotCount = template.MaxSnapshotCount;
            this._oldestSnapshotInDays = template.OldestSnapshotInDays;
            this._takePostDeploymentSnapshots = template.TakePostDeploymentSnapshot;
            this._takePreDeploymentSnapshots = template.TakePreDeploymentSnapshot;
        }

        public int? MaxSnapshotCount
        {
            get { return this._maxSnapshotCount; }
            set { this._maxSnapshotCount = value; }
        }

        public int? OldestSnapshotInDays
        {
            get { return this._oldestSnapshotInDays; }
            set { this._oldestSnapshotInDays = value; }
        }

        public bool TakePostDeploymentSnapshots
        {
            get { return this._takePostDeploymentSnapshots; }
            set { this._takePostDeploymentSnapshots = value; }
        }

        public bool TakePreDeploymentSnapshots
        {
            get { return this._takePreDeploymentSnapshots; }
            set { this._takePreDeploymentSnapshots = value; }
        }

        /// <summary>
        /// The template stores both values as a byte, so each must lie between 0 and 255.
        /// </summary>
        public IEnumerable<ValidationResult> Validate( ValidationContext validationContext )
        {
            var errors = new List<ValidationResult>();
            // A null value makes both comparisons false, so an unset count passes. For example,
            // 300 fails because it exceeds 255, and -1 fails the lower bound.
            if( this._maxSnapshotCount < 0 || this._maxSnapshotCount > byte.MaxValue )
            {
                errors.Add( new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, nameof( this.MaxSnapshotCount ), this._maxSnapshotCount ), new[] { nameof( this.MaxSnapshotCount ) } ) );
            }

            // The same rule applies here: 0 and 255 pass, and null is allowed.
            if( this._oldestSnapshotInDays < 0 || this._oldestSnapshotInDays > byte.MaxValue )
            {
                errors.Add( new ValidationResult( string.Format( System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, nameof( this.OldestSnapshotInDays ), this._oldestSnapshotInDays ), new[] { nameof( this.OldestSnapshotInDays ) } ) );
            }

            // An empty list means both values are acceptable.
            return errors;
        }
    }
}
