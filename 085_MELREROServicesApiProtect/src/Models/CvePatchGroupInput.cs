/*
 * Checks a request for CVE numbers that may name either one CVE in Cve or a list in Cves, but not
 * both. Validate collects every problem it finds instead of stopping at the first. So a request
 * with both properties set reports the conflict and also any faults in each value. Unless the
 * caller sets a policy, ErrorPolicy starts as Throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports deserialization of pack-related requests for CVE numbers.
    /// </summary>

    /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CvePatchGroupInput"]/Type[1]/*'/>
    public sealed class CvePatchGroupInput : IValidatableObject // -------------------------- begin class
    {
        private String _cve;
        private IReadOnlyList<String> _cves;
        private ErrorPolicy _errorPolicy;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CvePatchGroupInput"]/Ctor[@name="Default"]/*'/>

        public CvePatchGroupInput()
        {
            // Set in the constructor so a request body that leaves out ErrorPolicy keeps Throw. A
            // deserializer that supplies the property overwrites it.
            ErrorPolicy = ErrorPolicy.Throw;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CvePatchGroupInput"]/Property[@name="Cve"]/*'/>
        public String Cve
        {
            get => _cve;
            set => _cve = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CvePatchGroupInput"]/Property[@name="Cves"]/*'/>
        public IReadOnlyList<String> Cves
        {
            get => _cves;
            set => _cves = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CvePatchGroupInput"]/Property[@name="ErrorPolicy"]/*'/>

        [JsonConverter(typeof(StringEnumConverter))]
        public ErrorPolicy ErrorPolicy
        {
            get => _errorPolicy;
            set => _errorPolicy = value;
        }


        /// <inheritdoc/>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();

            // Neither property given is an error. An empty Cves list is not null, so it passes
            // this check and is left to the Validator calls below.
            if (_cve == null && _cves == null)
            {
                var message = String.Format(
                    CultureInfo.CurrentCulture,
                    Resources.NoInputWasProvided);

                results.Add(new ValidationResult(message));
            }

            // Not exclusive with the checks below: with both set, this message is added and both
            // values are still validated.
            if (_cve != null && _cves != null)
            {
                var message = String.Format(
                    CultureInfo.CurrentCulture,
                    Resources.OnlyOnePropertyMustBeSpecified_1,
                    String.Join(", ", new[] { nameof(Cve), nameof(Cves) }));

                results.Add(new ValidationResult(message));
            }

            if (_cve != null)
            {
                // Wraps the single CVE in an array so it goes through the same Validator.Validate
                // check as the list.
                var cveResult = Validator.Validate(new[] { _cve }, nameof(Cve));

                if (cveResult != null)
                {
                    results.Add(cveResult);
                }
            }

            if (_cves != null)
            {
                var cvesResult = Validator.Validate(_cves, nameof(Cves));

                if (cvesResult != null)
                {
                    results.Add(cvesResult);
                }

                // Only the list gets the length check, so a single Cve is never measured by
                // ValidateLength.
                cvesResult = Validator.ValidateLength(_cves, nameof(Cves));

                if (cvesResult != null)
                {
                    results.Add(cvesResult);
                }
            }

            return results;
        }
    } //------------------------------------------------------------ end class
}
