/*
 * Checks a request that carries a list of discovery filters and an error policy. The policy
 * defaults to Throw when the request leaves it out. Validate makes one Validator.Validate call on
 * the filter list and returns either that single result or an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports deserialization of discovery filter requests.
    /// </summary>

    /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="DiscoveryFilterInput"]/Type[1]/*'/>
    public sealed class DiscoveryFilterInput : IValidatableObject // ---------------- begin class
    {
        private IReadOnlyList<DiscoveryFilter> _discoveryFilters;
        private ErrorPolicy _errorPolicy;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="DiscoveryFilterInput"]/Ctor[@name="Default"]/*'/>

        public DiscoveryFilterInput()
        {
            // Sets the field directly, not through the property; the effect is the same because
            // the setter only stores the value.
            _errorPolicy = ErrorPolicy.Throw;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="DiscoveryFilterInput"]/Property[@name="DiscoveryFilters"]/*'/>
        public IReadOnlyList<DiscoveryFilter> DiscoveryFilters
        {
            get => _discoveryFilters;
            set => _discoveryFilters = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="DiscoveryFilterInput"]/Property[@name="ErrorPolicy"]/*'/>
        [JsonConverter(typeof(StringEnumConverter))]
        public ErrorPolicy ErrorPolicy
        {
            get => _errorPolicy;
            set => _errorPolicy = value;
        }


        /// <inheritdoc/>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // The third argument, true, differs from the two-argument calls in other inputs. Keep
            // it when changing this call, because what it switches is decided inside Validator.
            var result = Validator.Validate(
                _discoveryFilters,
                nameof(DiscoveryFilters),
                true);

            if (result != null)
            {
                return new[] { result };
            }

            return Array.Empty<ValidationResult>();
        }
    } //-------------------------------------------------------- end class
}
