using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MELRERO.Services.Api.Protect.Models.Agent
{
    /// <summary>
    /// Represents an input used to query which <see cref="ST.Agent.Client.AgentInformation"/> instances.
    /// </summary>
    public sealed class AgentQueryInput : IValidatableObject
    {
        internal const int DefaultCount = 100;
        /// <summary>
        /// The Count setter clamps to this limit, so a request for 2000 is stored as 1000.
        /// </summary>
        internal const int MaxCount = 1000;
        private int _count;
        private bool? _listening;
        private string _name;
        private int? _start;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentQueryInput"/> class.
        /// </summary>
        public AgentQueryInput()
        {
            //
            // Define the default(s).
            //
            _count = DefaultCount;
        }

        /// <summary>
        /// Gets or sets a count that represents how many  agent names to return in the query. The default is <see
        /// cref="DefaultCount"/>.
        /// </summary>
        public int Count
        {
            get => _count;
            // Only the upper end is clamped here; zero or negative values are caught by
            // ValidatePositiveInput.
            set => _count = Math.Min(value, MaxCount);
        }

        /// <summary>
        /// Gets or sets a value indicating whether only listening agents are queried.
        /// </summary>
        public bool? Listening
        {
            get => _listening;
            set => _listening = value;
        }

        /// <summary>
        /// For a query with a starting start value, returns all agent names that start with the input you specify.
        /// Specify a name in the query string for all agents that begin with the input characters
        /// </summary>
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// Gets or sets optional start value, e.g. start=5, where return data starts with the fifth result.
        /// </summary>
        public int? Start
        {
            get => _start;
            set => _start = value;
        }

        /// <summary>
        /// Validates state of the instance.
        /// </summary>
        /// <param name="validationContext"> A <see cref="ValidationContext"/> instance that provides a context for object
        /// validation.</param>
        /// <returns> A list that could contain failed <see cref="ValidationResult"/> instances.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();
            ValidationResult validationResult;
            // Start is optional; when given, zero is allowed but negative values are rejected.
            if (_start.HasValue)
            {
                validationResult = Validator.ValidateNonNegativeInput(_start.Value, nameof(Start));

                if (validationResult != null)
                {
                    results.Add(validationResult);
                }
            }

            validationResult = Validator.ValidatePositiveInput(_count, nameof(Count));
            if (validationResult != null)
            {
                results.Add(validationResult);
            }

            return results;
        }
    }
}
