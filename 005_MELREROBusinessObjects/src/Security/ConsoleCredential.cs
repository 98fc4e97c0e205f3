namespace MELRERO.BusinessObjects.Security
{
    using System;
    using System.Globalization;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.CA;
    using MELRERO.Core;
    using MELRERO.Core.Security.Cryptography;
    using MELRERO.Engines;

    /// <summary>
    /// Provides a representation of Console Credential in the solutoin
    /// </summary>
    public sealed class ConsoleCredential
    {
        private readonly string _password;
        private readonly string _userName;

        private ConsoleCredential(string userName, string password)
        {
            _userName = userName;
            _password = password;
        }

        /// <summary>
        /// Gets The Password for the user
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
        }

        /// <summary>
        /// Gets The Username for the user
        /// </summary>
        public string UserName
        {
            get
            {
                return _userName;
            }
        }

        /// <summary>
        /// Create a console credential as defined by the current console certificate.
        /// </summary>
        /// <param name="cloudAuthenticationSubjectKeyIdentifier">
        /// The certificate SKI used for cloud authentication
        /// </param>
        /// <returns>
        /// A <see cref="ConsoleCredential"/> that represents the console.
        /// </returns>
        public static ConsoleCredential Create(string cloudAuthenticationSubjectKeyIdentifier)
        {
            // An empty identifier is rejected before any certificate lookup.
            Argument.NotNullOrEmpty(cloudAuthenticationSubjectKeyIdentifier, nameof(cloudAuthenticationSubjectKeyIdentifier));
            var userName = CreateUserName();
            using (var certificate = ConsoleCertificateManager.FindConsoleCertificateBySubjectKeyIdentifier(cloudAuthenticationSubjectKeyIdentifier))
            {
                if (certificate == null)
                {
                    throw new InvalidOperationException(Properties.Resources.MissingConsoleCertificate);
                }

                return Create(userName, certificate);
            }
        }

        /// <summary>
        /// Creates a <see cref="ConsoleCredential"/> created from an <see cref="X509Certificate2"/>.
        /// </summary>
        /// <param name="userName">
        /// The username component of the Console Credential.
        /// </param>
        /// <param name="certificate">
        /// The <see cref="X509Certificate2"/> to use when creating the <see cref="ConsoleCredential"/>.
        /// </param>
        /// <returns>
        /// The <see cref="ConsoleCredential"/>.
        /// </returns>
        public static ConsoleCredential Create(string userName, X509Certificate2 certificate)
        {
            Argument.NotNullOrEmpty(userName, nameof(userName));
            Argument.NotNull(certificate, nameof(certificate));
            var buffer = Encoding.Unicode.GetBytes(userName);
            // The password is the SHA-256 signature over the UTF-16 bytes of the user name, so a
            // verifier must encode the name in UTF-16 as well.
            var signature = certificate.SignData(buffer, System.Security.Cryptography.HashAlgorithmName.SHA256);

            return new ConsoleCredential(userName, Convert.ToBase64String(signature));
        }

        private static string CreateUserName()
        {
            // The create time in round-trip UTC format makes each generated user name unique, so
            // each call gives a different signature.
            return new Site("localhost", "Console", STEnvironment.ConsoleId.ToString(), new System.Collections.Generic.Dictionary<string, string>(1)
            {
                ["createTime"] = DateTime.UtcNow.ToString("o", DateTimeFormatInfo.InvariantInfo),
            }).Uri.ToString();
        }
    }
}
