/*
 * Holds the server details a request supplies and reports each bad field as a ValidationResult
 * naming it. Validate gathers every failure rather than stopping at the first one: the name as
 * judged by ValidateName, the port checked against 1 to 65535, the credential id as judged by
 * ValidateGuid, and the thumbprint's decoded length. GetDecodedCertificateThumbprint returns the
 * decoded bytes, or null when no thumbprint was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// A virtual infrastructure server (vCenter or hypervisor) to add to the inventory: its name and port, the
    /// credential used to connect and the hex-encoded thumbprint of the certificate it must present.
    /// </summary>
    public sealed class VirtualInfrastructureServer : IValidatableObject
    {
        private String _certificateThumbprint;
        private Guid _credentialId;
        private String _name;
        /// <summary>
        /// Port defaults to 443, so a body that omits Port connects on 443.
        /// </summary>
        private Int32 _port = 443;

        public String CertificateThumbprint
        {
            get => _certificateThumbprint;
            set => _certificateThumbprint = value;
        }

        public Guid CredentialId
        {
            get => _credentialId;
            set => _credentialId = value;
        }

        public String Name
        {
            get => _name;
            set => _name = value;
        }

        public Int32 Port
        {
            get => _port;
            set => _port = value;
        }

        public Byte[] GetDecodedCertificateThumbprint()
        {
            // Validate checks that the thumbprint, when given, hex-decodes to exactly 20 bytes.
            return String.IsNullOrEmpty(_certificateThumbprint) ? null : _certificateThumbprint.FromHexString();
        }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var errors = new List<ValidationResult>();

            var nameValidation = Validator.ValidateName(_name, nameof(Name));
            if (nameValidation != null)
            {
                errors.Add(nameValidation);
            }

            var portValidation = Validator.ValidateInput(_port, nameof(Port), 1, UInt16.MaxValue);
            if (portValidation != null)
            {
                errors.Add(portValidation);
            }

            var credentialValidation = Validator.ValidateGuid(_credentialId, nameof(CredentialId));
            if (credentialValidation != null)
            {
                errors.Add(credentialValidation);
            }

            // A null or empty thumbprint skips this check entirely and stays valid.
            if (!String.IsNullOrEmpty(_certificateThumbprint))
            {
                // The check is on the decoded bytes, not the text: 40 hex digits decode to 20
                // bytes and pass, while 38 digits give 19 and fail.
                var thumbprintValidation = Validator.ValidateLengthExact(
                    _certificateThumbprint.FromHexString(),
                    20,
                    String.Format(CultureInfo.CurrentCulture, Resources.HexEncodedName_1, nameof(CertificateThumbprint)));
                if (thumbprintValidation != null)
                {
                    errors.Add(thumbprintValidation);
                }
            }

            return errors;
        }
    }
}
