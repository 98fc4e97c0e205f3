/*
 * Converts user credentials to and from XML attributes. Serializing decrypts the stored password
 * with the current user's certificate and re-encrypts it with the injected crypto transform.
 * Deserializing decrypts the password with that transform, then either reuses the stored
 * credential with the same uid or builds a new one owned by the certificate holder for the given
 * user. Certificates are found through the certificate manager adapter, and stored credentials
 * come from the repository.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Xml;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.Security;

namespace MELRERO.BusinessObjects.Security
{
    public sealed class UserCredentialXmlSerializer : IUserCredentialXmlSerializer
    {
        private readonly IUserCredentialRepository _credentialRepository;
        private readonly ICryptoTransform _cryptoTransform;
        private readonly IUserCertificateManagerAdapter userCertificateManagerAdapter;

        public UserCredentialXmlSerializer(ICryptoTransform cryptoTransform,
            IUserCredentialRepository credentialRepository,
            IUserCertificateManagerAdapter userCertificateManagerAdapter)
        {
            Argument.NotNull(cryptoTransform, "cryptoTransform");
            Argument.NotNull(credentialRepository, "credentialRepository");
            Argument.NotNull(userCertificateManagerAdapter, "userCertificateManagerAdapter");

            _cryptoTransform = cryptoTransform;
            _credentialRepository = credentialRepository;
            this.userCertificateManagerAdapter = userCertificateManagerAdapter;
        }

        public static void AddAttributes(XmlWriter xmlWriter, UserCredentialXmlAttributes attributes)
        {
            Argument.NotNull(xmlWriter, "xmlWriter");
            Argument.NotNull(attributes, "attributes");

            attributes.WriteXml(xmlWriter);
        }

        /// <summary>
        /// Reads the attributes, then moves back to the element and skips it, so the reader ends on
        /// the node after the credential element, past any content the element had.
        /// </summary>
        public static UserCredentialXmlAttributes ExtractAttributes(XmlReader xmlReader)
        {
            Argument.NotNull(xmlReader, "xmlReader");

            var data = new UserCredentialXmlAttributes();
            data.ReadXml(xmlReader);
            xmlReader.MoveToElement();
            xmlReader.Skip();

            return data;
        }

        public UserCredential Deserialize(XmlReader xmlReader, CredentialUser credentialUser)
        {
            Argument.NotNull(credentialUser, "credentialUser");
            Argument.NotNull(xmlReader, "xmlReader");

            UserCredentialXmlAttributes xmlAttributes = ExtractAttributes(xmlReader);

            #region Helper Methods

            // Builds a new enveloped credential from the XML values. The owner is formed from the
            // given owner and machine SIDs, and only allowedUser is granted access. The password
            // is base64-decoded and then decrypted with the same crypto transform that Serialize
            // uses.
            UserCredential duplicate(
                UserCredentialXmlAttributes attributes,
                SecurityIdentifier ownerSid,
                SecurityIdentifier machineSid,
                CredentialUser allowedUser)
            {
                SecureData passwordSecureData = SecureData.FromEncryptedByteArray(
                    Convert.FromBase64String(attributes.Password),
                    _cryptoTransform);

                return new UserCredential(
                    new EnvelopedCmsUserCredentialBuilder(userCertificateManagerAdapter)
                        .SetOwner(new CredentialOwner(ownerSid, machineSid))
                        .SetName(attributes.Name)
                        .SetIdentifier(attributes.Uid)
                        .AddAllowedUsers(allowedUser)
                        .SetCredential(attributes.Username, passwordSecureData)
                        .Build());
            }

            #endregion

            // Blocks on the asynchronous lookup. A uid that is not stored yields null from
            // FirstOrDefault, and that null later leads to a new credential being built.
            UserCredential userCredential = _credentialRepository
                .FindAsync(new[] { xmlAttributes.Uid }, CancellationToken.None)
                .GetAwaiter()
                .GetResult()
                .FirstOrDefault();

            var certificateSubjectKeyIdentifier = credentialUser.SubjectKeyIdentifier;
            X509Certificate2 userCertificate = null;
            string ownerSidText;
            try
            {
                // Null is returned when the user's certificate cannot be found, so the caller gets
                // no credential. The finally block disposes the certificate whether or not it was
                // found.
                if (!userCertificateManagerAdapter.TryFind(certificateSubjectKeyIdentifier, out userCertificate))
                {
                    return null;
                }

                // The certificate's simple name is taken as the owner SID text. new
                // SecurityIdentifier later throws ArgumentException if that text is not a valid
                // SID string.
                ownerSidText = userCertificate.GetNameInfo(X509NameType.SimpleName, false);
            }
            finally
            {
                userCertificate?.Dispose();
            }

            if (string.IsNullOrEmpty(ownerSidText))
            {
                return null;
            }
            if (userCredential == null)
            {
                return duplicate(
                    xmlAttributes,
                    new SecurityIdentifier(ownerSidText),
                    EnvironmentExtensions.MachineSid,
                    credentialUser);
            }

            // When the stored credential already grants access to this user, it is returned as is,
            // and the name, user name and password read from the XML are ignored. Otherwise a new
            // credential is built from the XML values.
            bool changeOwnership = !userCredential.AccessGrantedTo(credentialUser);

            return changeOwnership
                ? duplicate(
                    xmlAttributes,
                    new SecurityIdentifier(ownerSidText),
                    EnvironmentExtensions.MachineSid,
                    credentialUser)
                : userCredential;
        }

        public void Serialize(UserCredential userCredential, XmlWriter xmlWriter)
        {
            Argument.NotNull(userCredential, "userCredential");
            Argument.NotNull(xmlWriter, "xmlWriter");

            SecureData userCredentialPassword;
            // The certificate is needed only to turn the stored encrypted password into
            // SecureData, and it is disposed as soon as that is done.
            using (X509Certificate2 clientCertificate = userCertificateManagerAdapter.FindForCurrentUser())
            {
                userCredentialPassword = PasswordAdapter.ToSecureData(
                    userCredential.EnvelopedCmsUserCredential.Credential.GetEncryptedPassword(),
                    clientCertificate);
            }

            var xmlAttributes = new UserCredentialXmlAttributes
            {
                Uid = userCredential.Uid,
                Name = userCredential.Name,
                Username = userCredential.UserName,
                Password = Convert.ToBase64String(
                    userCredentialPassword.ToEncryptedByteArray(_cryptoTransform))
            };

            AddAttributes(xmlWriter, xmlAttributes);
        }

        public void Serialize(
            EnvelopedCmsUserCredential envelopedCmsUserCredential,
            XmlWriter xmlWriter)
        {
            Serialize(new UserCredential(envelopedCmsUserCredential), xmlWriter);
        }
    }
}
