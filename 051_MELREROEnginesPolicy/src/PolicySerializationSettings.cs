using System.Security.Cryptography.X509Certificates;
using MELRERO.Core;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Serialization settings for Policy Serialization.
    /// </summary>
    public sealed class PolicySerializationSettings
    {
        private readonly PolicyFormatVersion _format;
        private readonly bool _includeLegacySignature;
        private readonly X509Certificate2 _signingCertificate;

        /// <summary>
        /// Creates a new instance of PolicySerializationSettings.
        /// </summary>
        /// <param name="format">format version to generate.</param>
        /// <param name="signingCertificate">certificate to use to sign policy.</param>
        public PolicySerializationSettings(PolicyFormatVersion format, X509Certificate2 signingCertificate) : this(format, signingCertificate, false)
        {
        }

        /// <summary>
        /// Creates a new instance of PolicySerializationSettings.
        /// </summary>
        /// <param name="format">format version to generate.</param>
        /// <param name="signingCertificate">certificate to use to sign policy.</param>
        /// <param name="includeLegacySignature">if true, generates a SHA1 and a SHA2 signature.</param>
        public PolicySerializationSettings(PolicyFormatVersion format, X509Certificate2 signingCertificate, bool includeLegacySignature)
        {
            Argument.NotNull(signingCertificate, "signingCertificate");
            // Signing needs a private key, so a certificate without one is rejected here rather
            // than when the policy is written.
            if (!signingCertificate.HasPrivateKey)
            {
                throw new System.ArgumentException(Resources.NoPrivateKey, "signingCertificate");
            }
            _format = format;
            _signingCertificate = signingCertificate;
            _includeLegacySignature = includeLegacySignature;
        }

        /// <summary>
        /// Gets whether or not a Legacy Signature (SHA1 + SHA2 signatures) should be included.
        /// </summary>
        public bool IncludeLegacySignature
        {
            get { return _includeLegacySignature; }
        }

        /// <summary>
        /// Gets the policy data format.
        /// </summary>
        public PolicyFormatVersion Format { get { return _format; } }

        /// <summary>
        /// Gets the signing certificate.
        /// </summary>
        public X509Certificate2 SigningCertificate { get { return _signingCertificate; } }
    }
}
