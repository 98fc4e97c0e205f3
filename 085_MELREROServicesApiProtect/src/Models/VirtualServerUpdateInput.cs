/*
 * Carries a certificate thumbprint as hex text for a virtual server update. Validate decodes it to
 * bytes and requires exactly 20 of them. GetBinaryCertificateThumbprint gives the same bytes to
 * the caller. Callers should read the bytes only after validation, because that method has no null
 * or empty guard.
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
    ///   Supports deserialization of virtual server update requests.
    /// </summary>

    /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="VirtualServerUpdateInput"]/Type[1]/*'/>
    public sealed class VirtualServerUpdateInput : IValidatableObject // --------------------------- begin class
    {
        private String _certificateThumbprint;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="VirtualServerUpdateInput"]/Property[@name="CertificateThumbprint"]/*'/>
        public String CertificateThumbprint
        {
            get => _certificateThumbprint;
            set => _certificateThumbprint = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="VirtualServerUpdateInput"]/Members/Method[@name="GetBinaryCertificateThumbprint"]/*'/>

        public Byte[] GetBinaryCertificateThumbprint()
        {
            // Decodes through FromHexString with no check first, so a null thumbprint is passed on
            // as it stands.
            return _certificateThumbprint.FromHexString();
        }


        /// <inheritdoc/>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Null or empty text becomes a zero-byte array, so it fails the 20-byte check instead
            // of being decoded. Twenty bytes are 40 hex characters. The property name is formatted
            // into a resource string and used as the field name in the message.
            var message = Validator.ValidateLengthExact(
                String.IsNullOrEmpty(_certificateThumbprint) ? Array.Empty<Byte>() : _certificateThumbprint.FromHexString(),
                20,
                String.Format(
                    CultureInfo.CurrentCulture,
                    Resources.HexEncodedName_1,
                    nameof(CertificateThumbprint)));

            if (message == null)
            {
                return Array.Empty<ValidationResult>();
            }

            return new[] { message };
        }
    } //-------------------------------------------------------- end class
}
