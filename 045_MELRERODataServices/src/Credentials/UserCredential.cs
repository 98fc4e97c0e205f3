/*
 * Wraps one stored credential (its name, owner SIDs, user name and encrypted password) together
 * with the subject key identifiers of the users allowed to use it. A public constructor builds one
 * from an EnvelopedCmsUserCredential, and the internal Bind methods rebuild instances from
 * database accessor rows, joining access rows to credentials by credential Id. Callers read the
 * credential back as fresh EnvelopedCms objects and check access by subject key identifier.
 */
namespace MELRERO.Data.Services.Credentials
{
    using MELRERO.Core;
    using MELRERO.Core.Win32;
    using MELRERO.Data.Services.Credentials.DbAccess;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Security.Principal;
    using System.Transactions;

    public sealed class UserCredential
    {
        public const Int32 MaxNameLength = 100;

        public const Int32 MaxUserNameLength = 256;

        private readonly CredentialAccessor _accessor;
        private readonly CredentialUser[] _allowedUsers;
        private readonly CredentialOwner _owner;

        public UserCredential(EnvelopedCmsUserCredential credential)
        {
            Argument.NotNull(credential, nameof(credential));

            // Each allowed subject key identifier string becomes a CredentialUser; an empty list
            // gives a credential that AccessGrantedTo rejects for every user.
            _allowedUsers = credential.AllowedUserSubjectKeyIdentifiers
                .Select(ski => new CredentialUser(ski))
                .ToArray();

            _accessor = new CredentialAccessor
            {
                Id = -1,
                Uid = credential.Uid,
                Name = credential.Name,
                OwnerSid = credential.Owner.User.ToBinaryForm(),
                OwnerMachineSid = credential.Owner.Machine.ToBinaryForm(),
                UserName = credential.Credential.UserName,
                EncryptedPassword = credential.Credential.GetEncryptedPassword()
            };
            _owner = credential.Owner;
        }

        private UserCredential(
            CredentialAccessor accessor,
            CredentialUser[] allowedUsers)
        {
            _accessor = accessor;
            _allowedUsers = allowedUsers;
            // Owner is rebuilt from the stored binary SIDs, each read from offset 0 of its byte
            // array.
            _owner = new CredentialOwner(new SecurityIdentifier(accessor.OwnerSid, 0), new SecurityIdentifier(accessor.OwnerMachineSid, 0));
        }

        internal CredentialAccessor Accessor => _accessor;

        public IReadOnlyList<CredentialUser> AllowedUsers => _allowedUsers;

        /// <summary>
        /// Each read builds a new object from the accessor fields.
        /// </summary>
        public EnvelopedCmsCredential Credential => new EnvelopedCmsCredential(
            _accessor.UserName,
            _accessor.EncryptedPassword);

        public EnvelopedCmsUserCredential EnvelopedCmsUserCredential => new EnvelopedCmsUserCredential(
            _accessor.Name,
            _accessor.Uid,
            new EnvelopedCmsCredential(_accessor.UserName, _accessor.EncryptedPassword),
            Owner,
            _allowedUsers.Select(user => user.SubjectKeyIdentifier).ToArray());

        public String Name {
            get => _accessor.Name;
            // Rejects null or empty names, so a stored name stays non-empty after any rename.
            set {
                Argument.NotNullOrEmpty(value, nameof(value));

                _accessor.Name = value;
            }
        }

        public CredentialOwner Owner => _owner;

        public Guid Uid => _accessor.Uid;

        public String UserName => _accessor.UserName;

        public Boolean AccessGrantedTo(CredentialUser credentialUser)
        {
            if (credentialUser == null)
            {
                return false;
            }

            // Comparison is ordinal and ignores case, so hex identifiers "ABCD" and "abcd" match;
            // a null user returns false instead of throwing.
            return _allowedUsers.Any(x => String.Equals(credentialUser.SubjectKeyIdentifier, x.SubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase));
        }

        internal static UserCredential[] Bind(IList<CredentialAccessor> credentialAccessors, IList<CredentialAccessAccessor> allowedUsers)
        {
            // Groups access rows by CredentialId so that each credential looks up its users once,
            // rather than scanning all rows.
            var allowedUserGroups = allowedUsers.GroupBy(allowedUser => allowedUser.CredentialId)
                .ToDictionary(
                    group => group.Key,
                    group => group.Select(allowedUser => new CredentialUser(allowedUser.SubjectKeyIdentifier.ToHexString()))
                    .ToArray());

            return credentialAccessors
                .Select(credentialAccessor => new UserCredential(credentialAccessor, allowedUserGroups.TryGetValue(credentialAccessor.Id, out var users) ? users : new CredentialUser[0]))
                .ToArray();
        }

        internal static UserCredential Bind(CredentialAccessor accessor, IEnumerable<CredentialAccessAccessor> allowedUsers)
        {
            // Unlike the list overload, this takes every row as belonging to the given accessor
            // and does not check CredentialId.
            CredentialUser[] allowedUserGroup = allowedUsers
                    .Select(allowedUser => new CredentialUser(allowedUser.SubjectKeyIdentifier.ToHexString()))
                    .ToArray();
            return new UserCredential(accessor, allowedUserGroup);
        }
    }
}
