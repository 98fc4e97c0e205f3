using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Net;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Represents common input fields used by query action parameter classes that have methods supporting long running, asynchronous work.
    /// This class cannot be inherited.
    /// </summary>
    public sealed class QueryInputIPNameDomain : IValidatableObject
    {
        private string _address;
        private int _count;
        private string _domain;
        private IPAddress _ipAddress;
        private string _name;
        private int? _start;

        internal const int DefaultCount = 100;
        internal const int DefaultStart = 1;
        internal const int MaxCount = 1000;

        /// <summary>
        /// Initializes a new <see cref="QueryInputIPNameDomain"/> instance.
        /// </summary>
        public QueryInputIPNameDomain()
        {
            // The constructor sets 10, not DefaultCount, so the documented default stays 10.
            Count = 10;
            Start = DefaultStart;
        }

        /// <summary>
        /// Gets or sets the maximum number of results.  Default = 10.
        /// </summary>
        public int Count
        {
            get { return _count; }
            // Values above MaxCount are clamped to 1000 rather than rejected; values of zero or
            // below are left for Validate to reject.
            set { _count = Math.Min(value, MaxCount); } // max count = 1000
        }

        /// <summary>
        /// Gets or sets the domain of the client .
        /// </summary>
        [StringLength(255)]
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        /// <summary>
        /// Gets or sets the IP Address of the client computer in text format, e.g. "203.0.113.5".
        /// </summary>
        public string IPAddress
        {
            get { return _address; }
            set { _address = value; }
        }

        internal IPAddress IPAddressInternal { get { return _ipAddress; } }

        /// <summary>
        /// Gets or sets the name of the client  specified as 'machine name' or IP address.
        /// </summary>
        [StringLength(255)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the zero based index of input to start the process.  This is similar to a Result Input start with the distinction that
        /// the start must be >= 0 as opposed to a Result Input which requires start >= 1.
        /// </summary>
        public int? Start
        {
            get { return _start; }
            set { _start = value; }
        }

        /// <summary>
        /// MELRERO.Validation.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var errors = new List<ValidationResult>();
            // Start may be 0 because it is a zero based index; Count must be at least 1.
            var assignment = Validator.ValidateNonNegativeInput(_start, nameof(Start));
            if (assignment is not null)
            {
                errors.Add(assignment);
            }

            assignment = Validator.ValidatePositiveInput(_count, nameof(Count));
            if (assignment != null)
            {
                errors.Add(assignment);
            }

            assignment = ValidateIPAddress();
            if (assignment is not null)
            {
                errors.Add(assignment);
            }

            return errors;
        }

        private ValidationResult ValidateIPAddress()
        {
            // An absent address is allowed and not validated.
            if (string.IsNullOrEmpty(_address))
            {
                return null;
            }

            // Surrounding whitespace is ignored when parsing, and the parsed value is kept for
            // IPAddressInternal; it stays null when the text is empty or fails to parse.
            if (!System.Net.IPAddress.TryParse(_address.Trim(), out _ipAddress))
            {
                // The error message shows the text as supplied, before trimming.
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.InvalidIPAddress_1, _address), new string[] { nameof(IPAddress) });
            }

            return null;
        }
    }
}
