using MELRERO.Services.Api.Protect.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Affords input that permits the purposeful instigation of a patch compliance scan.
    /// </summary>
    public sealed class ScanInput : ResolverInput
    {
        #region Fields

        bool _diagnosticTraceEnabled;
        string _name;
        Guid _templateId;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether diagnostic tracing should be activated locally for the scan.
        /// </summary>
        public bool DiagnosticTraceEnabled { get { return _diagnosticTraceEnabled; } set { _diagnosticTraceEnabled = value; } }

        /// <summary>
        /// Gets or sets the given name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Gets or sets the unique identifier of the scan template to use as a behavioral definition.
        /// </summary>
        public Guid TemplateId { get { return _templateId; } set { _templateId = value; } }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Determines whether the specified value is valid.
        /// </summary>
        /// <param name="validationContext">Context information about the validation operation.</param>
        /// <returns>
        ///   <c>true</c> if specified value is valid; otherwise, <c>false</c>.
        /// </returns>
        public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // The cast assumes the base class returns a List; if it returned another collection
            // type this line would throw InvalidCastException.
            List<ValidationResult> results = (List<ValidationResult>)base.Validate(validationContext);

            // A null name counts as length 0, so Name is optional and only its upper bound of 255
            // characters is enforced.
            if ((_name?.Length ?? 0) > 255)
            {
                results.Add(new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Name", _name, 255)));
            }

            // Guid.Empty is what the field holds when the request omits TemplateId, so the empty
            // value is how a missing template is detected.
            if (_templateId == Guid.Empty)
            {
                results.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, "TemplateId"), new[] { "TemplateId" }));
            }

            return results;
        }

        #endregion Methods
    }
}
