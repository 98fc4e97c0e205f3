/*
 * Copies the identifying values of an X509Certificate2 into an immutable API model, so the model
 * keeps no reference to the certificate object itself. ToModel rejects null and is the only way to
 * build one.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// The console certificate as returned by the configuration API: its DER bytes and the values a client
    /// needs to identify and trust it.
    /// </summary>
    public sealed class Certificate
    {
        private readonly byte[] _rawData;
        private readonly string _issuer;
        private readonly DateTime _notAfter;
        private readonly DateTime _notBefore;
        private readonly string _subject;
        private readonly string _thumbprint;

        private Certificate(X509Certificate2 certificate)
        {
            _rawData = certificate.RawData;
            _issuer = certificate.Issuer;
            // The certificate reports validity times in local time; converting makes the API
            // values UTC whatever the server's time zone.
            _notAfter = certificate.NotAfter.ToUniversalTime();
            _notBefore = certificate.NotBefore.ToUniversalTime();
            _subject = certificate.Subject;
            // The thumbprint is the certificate's SHA-1 hash as a hex string.
            _thumbprint = certificate.Thumbprint;
        }

        public string Issuer => _issuer;

        public DateTime NotAfter => _notAfter;

        public DateTime NotBefore => _notBefore;

        public byte[] RawData => _rawData;

        public string Subject => _subject;

        public string Thumbprint => _thumbprint;

        internal static Certificate ToModel(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(nameof(certificate));
            }

            return new Certificate(certificate);
        }
    }
}
