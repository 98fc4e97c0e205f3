using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Encapsulates the configurable options for the deployment.
    /// </summary>
    public sealed class DeployGeneralOptions : IValidatableObject
    {
        private int? _hoursUntilEmailNotify; // The number of hours before the deployment is complete and an email is sent.
        private RemoteDialogConfig _remoteDialogConfig; // Optional, how to behave if a message is going to be shown to the user
        private bool _removeTempFiles; // Should the temporary files be removed after execution?
        private bool _sendTrackerMessages; // Should the tracker send sensor messages on the status of each machine?
        private bool _shutdownIis; // Should IIS be shutdown before deployment?
        private bool _shutdownSql; // Should SQL be shutdown before deployment?

        internal DeployGeneralOptions()
        {
            // A new instance sends tracker messages unless the caller turns them off; the other
            // flags start false.
            _sendTrackerMessages = true;
        }

        internal DeployGeneralOptions(MELRERO.Data.Protect.Deployments.PatchDeployTemplate template)
        {
            // The template stores the delay in minutes and this model exposes hours, so integer
            // division truncates: 150 minutes becomes 2 hours, and 59 becomes 0.
            _hoursUntilEmailNotify = template.TimeUntilEmailNotify == null ? default : (template.TimeUntilEmailNotify / 60);
            _shutdownIis = template.ShutdownIis;
            _shutdownSql = template.ShutdownSql;
            _sendTrackerMessages = template.TrackerMessages;
            _removeTempFiles = template.RemoveTempFiles;
            // The dialog config is only built when the template shows a dialog; otherwise it stays
            // null.
            if (template.ShowDialog)
            {
                _remoteDialogConfig = new RemoteDialogConfig(template.DialogTitle, template.DialogDescription);
            }
        }

        /// <summary>
        /// Gets or sets the number of hours before the deployment is complete and an email is sent.
        /// </summary>
        public int? HoursUntilEmailsSent
        {
            get => _hoursUntilEmailNotify;
            set => _hoursUntilEmailNotify = value;
        }

        /// <summary>
        /// Gets or sets the optional dialog config
        /// </summary>
        public RemoteDialogConfig RemoteDialogConfig
        {
            get => _remoteDialogConfig;
            set => _remoteDialogConfig = value;
        }

        /// <summary>
        /// Gets or sets whether the relays should delete any files/directories that they have created as part of the 
        /// deployment process.
        /// </summary>
        public bool RemoveTempFiles
        {
            get => _removeTempFiles;
            set => _removeTempFiles = value;
        }

        /// <summary>
        /// Gets or sets whether the tracker should send sensor messages on the status of each machine.
        /// </summary>
        public bool SendTrackerMessages
        {
            get => _sendTrackerMessages;
            set => _sendTrackerMessages = value;
        }

        /// <summary>
        /// Gets or sets whether IIS should be shutdown before deployment.
        /// </summary>
        public bool ShutdownIis
        {
            get => _shutdownIis;
            set => _shutdownIis = value;
        }

        /// <summary>
        /// Gets or sets whether SQL should be shutdown before deployment.
        /// </summary>
        public bool ShutdownSql
        {
            get => _shutdownSql;
            set => _shutdownSql = value;
        }

        /// <summary>
        /// Validate the attributes in the model.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The collection of <see cref="ValidationResult"/>.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Zero hours passes this check; only negative values are rejected.
            var validationResult = Validator.ValidateNonNegativeInput(_hoursUntilEmailNotify, nameof(HoursUntilEmailsSent));
            return validationResult == null ? Array.Empty<ValidationResult>() : new[] { validationResult };
        }
    }
}
