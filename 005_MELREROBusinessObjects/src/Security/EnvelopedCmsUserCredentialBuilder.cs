/*
 * Gathers the parts of a user credential and produces an EnvelopedCmsUserCredential whose password
 * is encrypted to each allowed user's certificate. Allowed users are kept as a case-insensitive
 * set of subject key identifiers, and Build adds the owner's identifier, so SetOwner, directly or
 * through From, must run first. Build takes one of three paths: encrypt a newly supplied password,
 * reuse an existing encrypted blob whose recipients already match the allowed set, or decrypt that
 * blob with the current user's certificate and encrypt it again to the new set.
 */
namespace MELRERO.BusinessObjects.Security
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography.Pkcs;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using MELRERO.BusinessObjects.Properties;
    using MELRERO.Core;
    using MELRERO.Core.Security;
    using MELRERO.Core.Security.Cryptography;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Security;

    public sealed class EnvelopedCmsUserCredentialBuilder : IEnvelopedCmsUserCredentialBuilder
    {
        /// <summary>
        /// Subject key identifiers the password is encrypted to; entries differing only in letter
        /// case collapse into one.
        /// </summary>
        private readonly HashSet<string> _allowedUsers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly IUserCertificateManagerAdapter _userCertificateManagerAdapter;
        /// <summary>
        /// Existing encrypted credential from SetCredential or From; when no new password is set,
        /// Build reuses it or encrypts it again.
        /// </summary>
        private EnvelopedCmsCredential _envelopedCmsCredential;
        private Guid _id;
        private string _name;
        private CredentialOwner _owner;
        private SecureData _password;
        private string _userName;

        
        public EnvelopedCmsUserCredentialBuilder(IUserCertificateManagerAdapter userCertificateManagerAdapter)
        {
            Argument.NotNull(userCertificateManagerAdapter, "userCertificateManagerAdapter");
            _userCertificateManagerAdapter = userCertificateManagerAdapter;
        }

        public IEnvelopedCmsUserCredentialBuilder AddAllowedUsers(
            params CredentialUser[] users)
        {
            // The cast selects the collection overload instead of recursing into this one.
            return AddAllowedUsers((IReadOnlyCollection<CredentialUser>) users);
        }

        public IEnvelopedCmsUserCredentialBuilder AddAllowedUsers(
            IReadOnlyCollection<CredentialUser> users)
        {
            _allowedUsers.UnionWith(users.Select(user => user.SubjectKeyIdentifier));
            return this;
        }

        public EnvelopedCmsUserCredential Build()
        {
            if (_owner == null)
            {
                throw new InvalidOperationException(
                    "EnvelopedCmsUserCredentialBuilder does not have a valid owner.");
            }

            // Adding the owner again is harmless in a set, and it means RemoveAllowedUser cannot
            // take the owner out of the result.
            _allowedUsers.Add(LookupSkiFromSid(_owner.User));

            // Either a plain user name and password, or an existing encrypted credential, must be
            // present.
            if (string.IsNullOrEmpty(_userName) || _password == null)
            {
                if (_envelopedCmsCredential == null)
                {
                    throw new InvalidOperationException(
                        "EnvelopedCmsUserCredentialBuilder does not have a valid username or password.");
                }
            }

            if (string.IsNullOrEmpty(_name))
            {
                throw new InvalidOperationException(
                    "EnvelopedCmsUserCredentialBuilder does not have a valid credential name");
            }

            // One certificate per allowed identifier, all disposed in the finally block whichever
            // path returns.
            var certificates = _allowedUsers.Select(ski => _userCertificateManagerAdapter.Find(ski)).ToArray();
            try
            {
                // A newly set password takes priority: it is encrypted to the whole allowed set
                // even when an encrypted credential exists. Without an encrypted credential, the
                // check above guarantees a user name and password are present.
                if (_envelopedCmsCredential == null || (_envelopedCmsCredential != null && _password != null))
                {
                    _envelopedCmsCredential = new EnvelopedCmsCredential(_userName,
                        _password.ToEnvelopedCms(certificates.ToArray()));

                    return BuildObject();
                }

                var encrypted = new EnvelopedCms();
                encrypted.Decode(_envelopedCmsCredential.GetEncryptedPassword());


                // Identifier values of the blob's current recipients. They are compared with the
                // allowed set element by element, in enumeration order, using object equality, so
                // any difference in count, order or letter case leads to a new encryption.
                var currentRecipient = encrypted.RecipientInfos.Cast<RecipientInfo>().Select(recipient => recipient.RecipientIdentifier.Value).ToArray();

                if (_allowedUsers.SequenceEqual(currentRecipient))
                {
                    return BuildObject();
                }

                // Decryption uses the current user's own certificate, so the caller must already
                // be one of the blob's recipients.
                using (var userCertificate = _userCertificateManagerAdapter.FindForCurrentUser())
                {
                    var credential = _envelopedCmsCredential.DecryptToCredential(userCertificate);
                    _userName = credential.UserName;
                    // No new password was set on this path, so the decrypted one is used.
                    _password = _password ?? credential.Password;
                }

                // Encrypts again to every certificate in the current allowed set, adding or
                // dropping recipients.
                _envelopedCmsCredential = new EnvelopedCmsCredential(_userName, _password.ToEnvelopedCms(certificates.ToArray()));
                return BuildObject();
            }
            finally
            {
                foreach (var x509Certificate2 in certificates)
                {
                    x509Certificate2.Dispose();
                }
            }
        }

        public IEnvelopedCmsUserCredentialBuilder From(
            EnvelopedCmsUserCredential envelopedCmsUserCredential)
        {
            Argument.NotNull(envelopedCmsUserCredential, "envelopedCmsUserCredential");

            SetIdentifier(envelopedCmsUserCredential.Uid);
            SetName(envelopedCmsUserCredential.Name);
            SetOwner(envelopedCmsUserCredential.Owner);
            SetCredential(envelopedCmsUserCredential.Credential);
            // Copies the identifier, name, owner, encrypted credential and allowed users but no
            // plain password, so Build reuses or re-encrypts the stored blob unless SetPassword is
            // called.
            AddAllowedUsers(envelopedCmsUserCredential.AllowedUserSubjectKeyIdentifiers
                .Select(x => new CredentialUser(x)).ToArray());

            return this;
        }

        /// <summary>
        /// Returns an empty string rather than null before SetName.
        /// </summary>
        public string Name { get { return _name ?? string.Empty; } }

        public IEnvelopedCmsUserCredentialBuilder RemoveAllowedUser(
            params CredentialUser[] users)
        {
            // Matches case-insensitively, like the set itself.
            _allowedUsers.RemoveWhere(allowedSki =>
                users.Any(disallowedUser => string.Equals(allowedSki, disallowedUser.SubjectKeyIdentifier,
                    StringComparison.OrdinalIgnoreCase)));
            return this;
        }

        public IEnvelopedCmsUserCredentialBuilder SetCredential(string userName, SecureData password)
        {
            Argument.NotNullOrEmpty(userName, "userName");
            Argument.NotNull(password, "password");

            _userName = userName;
            _password = password;

            return this;
        }

        public IEnvelopedCmsUserCredentialBuilder SetCredential(EnvelopedCmsCredential envelopedCmsCredential)
        {
            Argument.NotNull(envelopedCmsCredential, "envelopedCmsCredential");
            // Leaves any plain password set earlier in place; if one exists, Build encrypts it
            // rather than the stored blob.
            _userName = envelopedCmsCredential.UserName;
            _envelopedCmsCredential = envelopedCmsCredential;
            
            return this;
        }

        public IEnvelopedCmsUserCredentialBuilder SetIdentifier(Guid identifier)
        {
            Argument.NotEmpty(identifier, "identifier");

            _id = identifier;

            return this;
        }

        public IEnvelopedCmsUserCredentialBuilder SetName(string name)
        {
            Argument.NotNullOrEmpty(name, "name");

            _name = name;

            return this;
        }

        public IEnvelopedCmsUserCredentialBuilder SetOwner(CredentialOwner owner)
        {
            Argument.NotNull(owner, "owner");

            // An owner without a certificate is rejected here, before any field changes.
            var ski = LookupSkiFromSid(owner.User);

            if (ski == null)
            {
                throw new InvalidOperationException(Resources.UserNotConfigured);
            }

            _owner = owner;
            _allowedUsers.Add(ski);

            return this;
        }

        public IEnvelopedCmsUserCredentialBuilder SetPassword(SecureData password)
        {
            Argument.NotNull(password, "password");

            _password = password;
            
            return this;
        }

        private EnvelopedCmsUserCredential BuildObject()
        {
            // A missing identifier gets a new Guid, which is kept in the field, so later builds
            // from the same builder reuse it.
            if (_id == Guid.Empty)
            {
                SetIdentifier(Guid.NewGuid());
            }

            _allowedUsers.Add(LookupSkiFromSid(_owner.User));

            return new EnvelopedCmsUserCredential(_name, _id, _envelopedCmsCredential, _owner, _allowedUsers);
        }

        /// <summary>
        /// Returns null when the SID has no certificate; the certificate is disposed either way.
        /// </summary>
        private string LookupSkiFromSid(SecurityIdentifier securityIdentifier)
        {
            X509Certificate2 certificate = null;
            try
            {
                if (_userCertificateManagerAdapter.TryFind(securityIdentifier, out certificate))
                {
                    return certificate.GetSubjectKeyIdentifier();
                }

                return null;
            }
            finally
            {
                certificate?.Dispose();
            }
        }
    }
}
