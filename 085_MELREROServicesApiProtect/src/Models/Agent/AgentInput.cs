using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models.Agent
{
    /// <summary>
    /// Describes the input options for finding a <see cref="ManagedMachine"/> using the agent.
    /// </summary>
    public sealed class AgentInput : ResolverInput
    {
        private string _assignedGroup;
        private System.Guid _policyId;

        /// <summary>
        /// Gets or sets the group to assign the resolved <see cref="ManagedMachine"/>. It is assigned to that group only if the
        /// managed machine is not currently assigned to a group.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string AssignedGroup
        {
            get => _assignedGroup;
            set => _assignedGroup = value;
        }

        /// <summary>
        /// Gets or sets a policy ID for an policy that represents a discovery task.
        /// </summary>
        public System.Guid PolicyId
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
        public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // The cast assumes the base Validate returns a List; any other collection type would
            // throw InvalidCastException here.
            var failedValidations = (List<ValidationResult>)base.Validate(validationContext);
            // An empty GUID means PolicyId was left out, so it counts as not specified.
            if (_policyId == System.Guid.Empty)
            {
                failedValidations.Add(
                    new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, nameof(PolicyId)),
                        new[] { nameof(PolicyId) }));
            }

            // Null is allowed because the group is optional, but an empty string is rejected;
            // StringLength separately caps the length at 255.
            if (_assignedGroup?.Length == 0)
            {
                failedValidations.Add(
                    new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, nameof(AssignedGroup)),
                        new[] { nameof(AssignedGroup) }));
            }

            return failedValidations;
        }
    }
}
