/*
 * Holds the crypto transform, the credential repository and the certificate manager adapter, and
 * checks each for null once, when the builder is constructed. It passes all three to a new
 * UserCredentialXmlSerializer on each Build call.
 */
using System.Security.Cryptography;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;
using MELRERO.Security;

namespace MELRERO.BusinessObjects.Security
{
    public sealed class UserCredentialXmlSerializerBuilder : IUserCredentialXmlSerializerBuilder
    {
        private readonly IUserCredentialRepository credentialRepository;
        private readonly ICryptoTransform cryptoTransform;
        private readonly IUserCertificateManagerAdapter userCertificateManagerAdapter;

        public UserCredentialXmlSerializerBuilder(
            ICryptoTransform cryptoTransform,
            IUserCredentialRepository credentialRepository,
            IUserCertificateManagerAdapter userCertificateManagerAdapter)
        {
            Argument.NotNull(cryptoTransform, "cryptoTransform");
            Argument.NotNull(credentialRepository, "credentialRepository");
            Argument.NotNull(userCertificateManagerAdapter, "userCertificateManagerAdapter");
            this.cryptoTransform = cryptoTransform;
            this.credentialRepository = credentialRepository;
            this.userCertificateManagerAdapter = userCertificateManagerAdapter;
        }

        /// <summary>
        /// Each call creates a new serializer, but every serializer made by one builder shares the
        /// same three dependency instances.
        /// </summary>
        public IUserCredentialXmlSerializer Build()
        {
            return new UserCredentialXmlSerializer(cryptoTransform, credentialRepository, userCertificateManagerAdapter);
        }
    }
}
