namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// The previous CA certificate hash extension (1.3.6.1.4.1.311.21.2) a renewed CA certificate
    /// carries: an OCTET STRING with the SHA-1 hash (thumbprint) of the CA certificate it replaces.
    /// </summary>
    public sealed class X509PreviousCACertificateHashExtension : X509Extension {
        private String _previousCACertificateHash;

        /// <summary>Creates the extension from an encoded extension, e.g. one of a certificate.</summary>
        public X509PreviousCACertificateHashExtension(AsnEncodedData encodedExtension, Boolean critical)
            : base(encodedExtension, critical) {
            Decode();
        }

        /// <summary>Creates the extension naming the previous CA certificate.</summary>
        public X509PreviousCACertificateHashExtension(X509Certificate2 previousCertificate, Boolean critical)
            : base(Constants.PreviousCACertificateExtensionOid, Der.Encode(Der.OctetString, GetHash(previousCertificate)), critical) {
            Decode();
        }

        /// <summary>Gets the hash as upper-case hex text, the form of <see cref="X509Certificate.GetCertHashString()"/>.</summary>
        public String PreviousCACertificateHash {
            get { return _previousCACertificateHash; }
        }

        /// <inheritdoc />
        public override void CopyFrom(AsnEncodedData asnEncodedData) {
            base.CopyFrom(asnEncodedData);
            Decode();
        }

        private static Byte[] GetHash(X509Certificate2 certificate) {
            Argument.NotNull(certificate, "previousCertificate");
            return certificate.GetCertHash();
        }

        private void Decode() {
            Byte[] data = RawData;
            if (data == null || data.Length == 0) {
                _previousCACertificateHash = null;
                return;
            }

            Der.Element hash = Der.Read(data, 0);
            _previousCACertificateHash = hash.Tag == Der.OctetString ? BitConverter.ToString(data, hash.ContentOffset, hash.ContentLength).Replace("-", String.Empty) : null;
        }
    }
}
