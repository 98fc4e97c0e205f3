/*
 * Records that a credential is used by one user, identified by subject key identifier, for one
 * entity of a given usage type. The private constructor turns the hex identifier into bytes for
 * the storage accessor, and the SubjectKeyIdentifier property turns them back into hex. The Create
 * overloads all require a non-empty identifier and differ only in how the entity id is stored.
 * CreateCredentialDictionaryByInt32EntityId joins usages to credentials by credential Uid, and
 * Bind rebuilds usages from stored rows.
 */
namespace MELRERO.Data.Services.Credentials
{
    using MELRERO.Core;
    using MELRERO.Core.Win32;
    using MELRERO.Data.Services.Credentials.DbAccess;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Security.Principal;
    using System.Transactions;

    public sealed class UserCredentialUsage : IEquatable<UserCredentialUsage>
    {
        private readonly CredentialUsageAccessor _accessor;

        /// <summary>
        /// The usage type is stored as a Byte, so only values that fit in a byte survive the round
        /// trip through UsageType.
        /// </summary>
        private UserCredentialUsage(Guid credentialId, String subjectKeyIdentifier, UserCredentialUsageType usageType, Object entityId)
        {
            _accessor = new CredentialUsageAccessor
            {
                CredentialId = credentialId,
                EntityId = entityId,
                UsageType = (Byte)usageType,
                SubjectKeyIdentifier = CredentialUser.ToSubjectKeyIdentifierByteArray(subjectKeyIdentifier)
            };
        }

        private UserCredentialUsage(CredentialUsageAccessor accessor)
        {
            _accessor = accessor;
        }

        internal CredentialUsageAccessor Accessor => _accessor;

        public Guid CredentialId => _accessor.CredentialId;

        public Object EntityId => _accessor.EntityId;

        public String SubjectKeyIdentifier => _accessor.SubjectKeyIdentifier.ToHexString();

        public UserCredentialUsageType UsageType => (UserCredentialUsageType)_accessor.UsageType;

        public static UserCredentialUsage Create(Guid credentialId, String subjectKeyIdentifier, UserCredentialUsageType usageType, UserCredentialUsageType entityId)
        {
            Argument.NotNullOrEmpty(subjectKeyIdentifier, nameof(subjectKeyIdentifier));

            // This overload stores the enum's integer value as the entity id, so EntityId comes
            // back boxed as an Int32 and not as the enum.
            return new UserCredentialUsage(credentialId, subjectKeyIdentifier, usageType, (Int32)entityId);
        }

        public static UserCredentialUsage Create(Guid credentialId, String subjectKeyIdentifier, UserCredentialUsageType usageType, Int32 entityId)
        {
            Argument.NotNullOrEmpty(subjectKeyIdentifier, nameof(subjectKeyIdentifier));

            return new UserCredentialUsage(credentialId, subjectKeyIdentifier, usageType, entityId);
        }

        public static UserCredentialUsage Create(Guid credentialId, String subjectKeyIdentifier, UserCredentialUsageType usageType, Guid entityId)
        {
            Argument.NotNullOrEmpty(subjectKeyIdentifier, nameof(subjectKeyIdentifier));

            return new UserCredentialUsage(credentialId, subjectKeyIdentifier, usageType, entityId);
        }

        public static UserCredentialUsage Create(Guid credentialId, String subjectKeyIdentifier, UserCredentialUsageType usageType, SecurityIdentifier entityId)
        {
            Argument.NotNullOrEmpty(subjectKeyIdentifier, nameof(subjectKeyIdentifier));

            // The SID is stored in binary form, so EntityId later returns a byte array, not a
            // SecurityIdentifier.
            return new UserCredentialUsage(credentialId, subjectKeyIdentifier, usageType, entityId.ToBinaryForm());
        }

        public static UserCredentialUsage Create(Guid credentialId, String subjectKeyIdentifier, UserCredentialUsageType usageType, Object entityId)
        {
            Argument.NotNullOrEmpty(subjectKeyIdentifier, nameof(subjectKeyIdentifier));

            return new UserCredentialUsage(credentialId, subjectKeyIdentifier, usageType, entityId);
        }

        public static IReadOnlyDictionary<Int32, EnvelopedCmsUserCredential> CreateCredentialDictionaryByInt32EntityId(
            IReadOnlyCollection<UserCredentialUsage> credentialUsages,
            IReadOnlyCollection<UserCredential> credentials)
        {
            Argument.NotNull(credentialUsages, nameof(credentialUsages));
            Argument.NotNull(credentials, nameof(credentials));

            try
            {
                // Inner join: usages whose CredentialId matches no credential Uid are dropped, and
                // each result pairs the entity id, converted to Int32, with the matching
                // credential.
                return credentialUsages.Join(
                    credentials.Select(c => c.EnvelopedCmsUserCredential)
                        .Distinct(),
                    usage => usage.CredentialId,
                    credential => credential.Uid,
                    (usage, credential) => (Convert.ToInt32(usage.EntityId, CultureInfo.InvariantCulture), credential))
                    .ToDictionary(
                        usageCredTuple => usageCredTuple.Item1,
                        usageCredTuple => usageCredTuple.credential);
            }
            catch (Exception e)
                when (e is FormatException || e is InvalidCastException)
            {
                // Only format and cast failures are rewrapped here; any other exception passes
                // through unchanged.
                throw new ArgumentException("EntityId conversion to an Int32 failed.", e);
            }
        }

        #region IEquatable<UserCredentialUsage> implementation

        public override Boolean Equals(Object obj)
        {
            return Equals(obj as UserCredentialUsage);
        }

        public override Int32 GetHashCode()
        {
            // Hashes the same three pieces that Equals compares, so equal usages get equal hash
            // codes.
            return CredentialUsageKey.CalculateHashCode(UsageType, SubjectKeyIdentifier, EntityId);
        }

        public Boolean Equals(UserCredentialUsage other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // CredentialId takes no part in equality, so two usages that differ only in credential
            // compare as equal.
            return CredentialUsageKey.CompareKeyPieces(UsageType, SubjectKeyIdentifier, EntityId, other.UsageType, other.SubjectKeyIdentifier, other.EntityId);
        }

        #endregion

        internal static IReadOnlyList<UserCredentialUsage> Bind(IList<CredentialUsageAccessor> userCredentialUsages)
        {
            // An empty input returns the shared empty array instead of allocating a new one.
            if (userCredentialUsages.Count == 0)
            {
                return Array.Empty<UserCredentialUsage>();
            }

            return userCredentialUsages.Select(item => new UserCredentialUsage(item)).ToArray();
        }
    }
}
