/*
 * Checks a request that carries a list of hosted virtual machines used as discovery filters, along
 * with an error policy that defaults to Throw. Validate makes one Validator.Validate call on the
 * list. It returns that single result, or an empty sequence when the helper returns null. It uses
 * the same three-argument call as the other discovery filter input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports deserialization of new and deleted virtual machine discovery filter requests.
    /// </summary>

    /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="VirtualMachineDiscoveryFilterInput"]/Type[1]/*'/>
    public sealed class VirtualMachineDiscoveryFilterInput : IValidatableObject // --------- begin class
    {
        private ErrorPolicy _errorPolicy;
        private IReadOnlyList<HostedVirtualMachine> _virtualMachineDiscoveryFilters;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="VirtualMachineDiscoveryFilterInput"]/Ctor[@name="Default"]/*'/>
        public VirtualMachineDiscoveryFilterInput()
        {
            // Set in the constructor so requests that leave out ErrorPolicy keep Throw. It writes
            // the field directly, which matches the plain setter.
            _errorPolicy = ErrorPolicy.Throw;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="VirtualMachineDiscoveryFilterInput"]/Property[@name="ErrorPolicy"]/*'/>
        [JsonConverter(typeof(StringEnumConverter))]
        public ErrorPolicy ErrorPolicy
        {
            get => _errorPolicy;
            set => _errorPolicy = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="VirtualMachineDiscoveryFilterInput"]/Property[@name="VirtualMachineDiscoveryFilters"]/*'/>
        public IReadOnlyList<HostedVirtualMachine> VirtualMachineDiscoveryFilters
        {
            get => _virtualMachineDiscoveryFilters;
            set => _virtualMachineDiscoveryFilters = value;
        }


        /// <inheritdoc/>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // The third argument, true, is passed as in the other discovery filter input. The list
            // may be null here, and that case is left to Validator.
            var result = Validator.Validate(
                _virtualMachineDiscoveryFilters,
                nameof(VirtualMachineDiscoveryFilters),
                true);

            if (result != null)
            {
                return new[] { result };
            }

            return Array.Empty<ValidationResult>();
        }
    } //--------------------------------------------------------- end class
}
