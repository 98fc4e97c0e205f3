using System;
using System.Security.Cryptography.X509Certificates;
using Microsoft.IdentityModel.Tokens;
using MELRERO.Core;

 
namespace MELRERO.AgentSupport.OpenIdServer
{
    /// <summary>
    /// Settings for the OpenId connect service
    /// </summary>
    public sealed class OpenIdConfiguration
    {
        private readonly TimeSpan _accessTokenLifetime;
        private readonly TimeSpan _allowedClockSkew;
        private readonly string _audience;
        private readonly string _issuer;
        private readonly SigningCredentials _signingCredentials;

        /// <summary>
        /// Initialize class instance
        /// </summary>
        /// <param name="issuer">Issuer name.</param>
        /// <param name="signingCertificate">Security certificate for issuing tokens and validating incoming tokens.</param>
        /// <param name="accessTokenLifetime">Security tokens lifetime</param>
        /// <param name="allowedClockSkew">Allowable deviation in the current token generation time.</param>
        /// <exception cref="ArgumentNullException"><paramref name="issuer"/> is <see langword="null"/>
        /// or <paramref name="signingCertificate"/> is <see langword="null"/></exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="accessTokenLifetime"/> is not positive
        /// or <paramref name="allowedClockSkew"/> is negative</exception>
        public OpenIdConfiguration(string issuer, X509Certificate2 signingCertificate, TimeSpan accessTokenLifetime, TimeSpan allowedClockSkew)
        {
            Argument.NotNull(issuer, nameof(issuer));
            Argument.NotNull(signingCertificate, nameof(signingCertificate));
            // Lifetime must be above zero; the controller reports it to clients as whole seconds,
            // so 90.7 seconds is sent as 90.
            Argument.Positive(accessTokenLifetime, nameof(accessTokenLifetime));
            // Zero skew is allowed and makes the token valid from the exact issue time; a positive
            // value backdates its start by that amount.
            Argument.Nonnegative(allowedClockSkew, nameof(allowedClockSkew));

            _issuer = issuer;
            _audience = issuer[issuer.Length - 1] == '/' ? issuer + "resources" : issuer + "/resources";
            // Tokens are signed with RSA SHA-256 over the certificate's key, so the certificate
            // must carry an RSA private key for signing to succeed.
            _signingCredentials = new SigningCredentials(new X509SecurityKey(signingCertificate), SecurityAlgorithms.RsaSha256);
            _accessTokenLifetime = accessTokenLifetime;
            _allowedClockSkew = allowedClockSkew;
        }

        /// <summary>
        /// Gets the security tokens lifetime
        /// </summary>
        public TimeSpan AccessTokenLifetime
        {
            get { return _accessTokenLifetime; }
        }

        /// <summary>
        /// Gets the allowable deviation in the current token generation time.
        /// </summary>
        public TimeSpan AllowedClockSkew
        {
            get { return _allowedClockSkew; }
        }

        /// <summary>
        /// Gets the audience.
        /// </summary>
        /// <value>
        /// The audience.
        /// </value>
        public string Audience
        {
            get { return _audience; }
        }

        /// <summary>
        /// Gets the issuer name.
        /// </summary>
        public string Issuer
        {
            get { return _issuer; }
        }

        /// <summary>
        /// Gets security credentials for issuing tokens and validating incoming tokens.
        /// </summary>
        public SigningCredentials SigningCredentials
        {
            get { return _signingCredentials; }        
        }
    }
}
