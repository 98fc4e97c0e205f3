using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MELRERO.Services.Api.Protect.Models.Agent
{
    /// <summary>
    /// Represents an input used to request assignment or removal of an Agent to a policy.
    /// </summary>
    public sealed class AgentPolicyIdInput : IValidatableObject
    {
        /// <summary>
        /// The constructor applies this default, so a request that leaves out checkIn still checks
        /// the agent in.
        /// </summary>
        internal const bool CheckInDefault = true;
        private bool _checkIn;
        private Guid _policyId;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentPolicyIdInput"/> class.
        /// </summary>
        public AgentPolicyIdInput()
        {
            _checkIn = CheckInDefault;
        }

        /// <summary>
        /// Gets or sets a value indicating where to check the agent in to the server after applying the policy.  The
        /// default value is <see cref="CheckInDefault"/>.
        /// </summary>
        public bool CheckIn
        {
            get => _checkIn;
            set => _checkIn = value;
        }

        /// <summary>
        /// Gets or sets the policy ID which in addition to Aggregate and Scan policies, which are built-in policy
        /// ID that can come from: CIFoundationPolicy.API class.
        /// </summary>
        public Guid PolicyId
        {
            get => _policyId;
            set => _policyId = value;
        }

        /// <summary>
        /// Validates state of the instance.
        /// </summary>
        /// <param name="validationContext"> A <see cref="ValidationContext"/> instance that provides a context for object
        /// validation.</param>
        /// <returns> A list that could contain failed <see cref="ValidationResult"/> instances.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            ValidationResult validationResult = Validator.ValidateGuid(_policyId, nameof(PolicyId));
            if (validationResult != null)
            {
                // Returns a single-item array because PolicyId is the only rule checked.
                return new[] { validationResult };
            }

            return Array.Empty<ValidationResult>();
        }
    }
}
