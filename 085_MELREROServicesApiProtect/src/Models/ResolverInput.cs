/*
 * Describes which machines to resolve and how to connect to them: endpoint names or machine group
 * IDs, plus credential and connection choices. The class is not sealed and Validate is virtual, so
 * a derived input can add its own rules on top of these. Validate collects every failing rule
 * together. It rejects RunAsDefault combined with a RunAsCredentialId, and a request with no
 * endpoint names and no machine group IDs. It also passes the endpoint names to
 * Validator.Validate.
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
    ///   Supports serialization of resolver input (see
    ///   <see cref="MachineResolverInput"/>).
    /// </summary>

    public class ResolverInput : IValidatableObject // ------------ begin class
    {
        private ConnectionMethod _connectionMethod;
        private Guid? _credentialId;
        private String[] _endpointNames;
        private Int32[] _machineGroupIds;
        private Guid? _runAsCredentialId;
        private bool _runAsDefault;
        private bool _useMachineCredential;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ResolverInput"]/Property[@name="ConnectionMethod"]/*'/>

        [JsonConverter(typeof(StringEnumConverter))]
        public ConnectionMethod ConnectionMethod
        {
            get => _connectionMethod;
            set => _connectionMethod = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ResolverInput"]/Property[@name="CredentialId"]/*'/>

        public Guid? CredentialId
        {
            get => _credentialId;
            set => _credentialId = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ResolverInput"]/Property[@name="EndpointNames"]/*'/>

        public String[] EndpointNames
        {
            get => _endpointNames;
            set => _endpointNames = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ResolverInput"]/Property[@name="MachineGroupIds"]/*'/>

        public Int32[] MachineGroupIds
        {
            get => _machineGroupIds;
            set => _machineGroupIds = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ResolverInput"]/Property[@name="RunAsCredentialId"]/*'/>

        public Guid? RunAsCredentialId
        {
            get => _runAsCredentialId;
            set => _runAsCredentialId = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ResolverInput"]/Property[@name="RunAsDefault"]/*'/>

        public Boolean RunAsDefault
        {
            get => _runAsDefault;
            set => _runAsDefault = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ResolverInput"]/Property[@name="UseMachineCredential"]/*'/>

        public Boolean UseMachineCredential
        {
            get => _useMachineCredential;
            set => _useMachineCredential = value;
        }


        /// <inheritdoc/>

        public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();

            // Only the combination is rejected: RunAsDefault false with no RunAsCredentialId
            // passes.
            if (_runAsDefault)
            {
                if (RunAsCredentialId != null)
                {
                    var message = String.Format(
                        CultureInfo.CurrentCulture,
                        Resources.OnlyOnePropertyMustBeSpecified_1,
                        String.Join(",", new[] { "RunAsCredentialId", "RunAsDefault" }));

                    results.Add(new ValidationResult(message));
                }
            }

            // A null array and an empty array count the same. For example, EndpointNames = [] with
            // MachineGroupIds = null fails, while one group ID with no endpoint names passes.
            if ((_endpointNames?.Length ?? 0) == 0)
            {
                if ((_machineGroupIds?.Length ?? 0) == 0)
                {
                    results.Add(new ValidationResult(Resources.EndpointOrMachineGroupMustBeSpecified));
                }
            }

            // Runs even when _endpointNames is null, for example when only machine group IDs were
            // given. Handling of a null list is left to Validator.Validate.
            var message3 = Validator.Validate(
                _endpointNames,
                nameof(EndpointNames));

            if (message3 != null)
            {
                results.Add(message3);
            }

            return results;
        }
    } //-------------------------------------------------------- end class
}
