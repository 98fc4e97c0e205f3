/*
 * Wraps two credential repositories and a certificate adapter behind one facade for stored
 * encrypted user credentials and the usages that bind them to a user's subject key identifier, a
 * usage type and an entity id. Credential reads fetch stored UserCredential records and hand back
 * only their EnvelopedCmsUserCredential payloads, while most usage calls pass straight through to
 * the usage repository. Copy and propagate build new usages for a target user from existing ones,
 * and the SafeFind paths look up a credential by usage key and decrypt it with the matching
 * certificate, logging and returning null on a cryptographic failure. TakeOwnershipAsync decrypts
 * with the current or service user, rebuilds the credential under the current owner context and
 * stores it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Data;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.BusinessObjects.Security
{
    /// <summary>
    /// Holds no state besides its three collaborators, so every call is a thin translation between
    /// envelope types and repository records or a short multi-step lookup.
    /// </summary>
    public sealed class CredentialFacade : ICredentialFacade
    {
        /// <summary>
        /// Stores and queries the credential records themselves, each wrapping an
        /// EnvelopedCmsUserCredential.
        /// </summary>
        private readonly IUserCredentialRepository _credentialRepository;

        /// <summary>
        /// Stores and queries usage rows, each linking a credential id to a user's subject key
        /// identifier, a usage type and an entity id.
        /// </summary>
        private readonly IUserCredentialUsageRepository _usageRepository;

        /// <summary>
        /// Resolves CredentialUser values and certificates for the current user, the service user
        /// or a given subject key identifier; also exposed through the
        /// UserCertificateManagerAdapter property.
        /// </summary>
        private readonly IUserCertificateManagerAdapter _userCertificateAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialFacade"/> class.
        /// </summary>
        /// <param name="userCertificateAdapter">The user certificate adapter providing access to user certificate information.</param>
        /// <param name="credentialRepository">The repository for user credentials.</param>
        /// <param name="usageRepository">The repository for user credential usage information.</param>
        private CredentialFacade(
            IUserCertificateManagerAdapter userCertificateAdapter,
            IUserCredentialRepository credentialRepository,
            IUserCredentialUsageRepository usageRepository)
        {
            _userCertificateAdapter = userCertificateAdapter;
            _credentialRepository = credentialRepository;
            _usageRepository = usageRepository;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ICredentialFacade"/> using the default user
        /// certificate and credential repositories.
        /// </summary>
        public static ICredentialFacade Create()
        {
            // The constructor is private, so this factory is the only way to build the facade;
            // each call gets new repository instances from the current RepositoryFactory.
            IUserCertificateManagerAdapter userCertificateAdapter = MELRERO.BusinessObjects.Security.UserCertificateManagerAdapter.Create();
            IUserCredentialRepository credentialRepository = RepositoryFactory
                .Current
                .CreateInstance<IUserCredentialRepository>();
            IUserCredentialUsageRepository usageRepository = RepositoryFactory
                .Current
                .CreateInstance<IUserCredentialUsageRepository>();
            return new CredentialFacade(userCertificateAdapter, credentialRepository, usageRepository);
        }

        /// <inheritdoc />
        public Task AddOrReplaceUsagesAsync(
            IReadOnlyCollection<UserCredentialUsage> usages,
            CancellationToken cancellationToken)
        {
            // Passes the usages through unchanged; any validation or replace semantics belong to
            // the repository.
            return _usageRepository.AddOrReplaceAsync(usages, cancellationToken);
        }

        /// <inheritdoc />
        public Task AddOrReplaceUsagesAsync(
            EnvelopedCmsUserCredential credential,
            CredentialUser user,
            UserCredentialUsageType usageType,
            IReadOnlyCollection<int> entityIds,
            CancellationToken cancellationToken)
        {
            // Builds one usage per entity id, all sharing the credential Uid, the user's subject
            // key identifier and the usage type; for ids { 4, 9 } that is two usages. An empty id
            // collection yields an empty array that is still handed to the repository.
            UserCredentialUsage[] usages = entityIds.Select(
                id => UserCredentialUsage.Create(
                    credential.Uid,
                    user.SubjectKeyIdentifier,
                    usageType,
                    id)).ToArray();
            return _usageRepository.AddOrReplaceAsync(usages, cancellationToken);
        }

        /// <inheritdoc />
        public Task AddOrUpdateAsync(EnvelopedCmsUserCredential newEnvelopedCmsUserCredential, CancellationToken cancellationToken)
        {
            // The repository works with UserCredential records, so the envelope is wrapped before
            // the add-or-update call.
            var newCredential = new UserCredential(newEnvelopedCmsUserCredential);
            return _credentialRepository.AddOrUpdateAsync(newCredential, cancellationToken);
        }

        /// <inheritdoc />
        public Task AddUsageAsync(UserCredentialUsage credentialUsage, CancellationToken cancellationToken)
        {
            // The single usage is wrapped in a one-element array because the repository add works
            // on collections.
            return _usageRepository.AddAsync(new[] { credentialUsage }, cancellationToken);
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<UserCredentialUsage>> CopyUsagesAsync(
            IReadOnlyList<UserCredentialUsage> usagesToCopy,
            CredentialUser targetUser,
            bool overwrite,
            CancellationToken cancellationToken)
        {
            // Both arguments are checked before any usage is built, so a failing check writes
            // nothing.
            Argument.NotNullOrEmpty(usagesToCopy, nameof(usagesToCopy));
            Argument.NotNull(targetUser, nameof(targetUser));

            // Each copy keeps the source credential id, usage type and entity id and swaps only
            // the subject key identifier for the target user's, so a usage (cred X, user A,
            // Machine, 12) becomes (cred X, target, Machine, 12).
            UserCredentialUsage[] copiedUsages = usagesToCopy
                .Select(usage => UserCredentialUsage.Create(
                    usage.CredentialId,
                    targetUser.SubjectKeyIdentifier,
                    usage.UsageType,
                    usage.EntityId))
                .ToArray();

            // The overwrite flag picks the repository call: AddOrReplaceAsync when true, AddAsync
            // with its flag argument set to true otherwise.
            if (overwrite)
            {
                await _usageRepository.AddOrReplaceAsync(copiedUsages, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                await _usageRepository.AddAsync(copiedUsages, true, cancellationToken).ConfigureAwait(false);
            }

            // The returned array is the set of usages that were sent to the repository, not a
            // fresh read from storage.
            return copiedUsages;
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindAsync(
            CredentialUser user,
            CancellationToken cancellationToken)
        {
            IReadOnlyList<UserCredential> foundCredentials = await _credentialRepository
                .FindAsync(user, cancellationToken)
                .ConfigureAwait(false);
            // Only the envelopes are returned; the repository's wrapper records are dropped.
            return foundCredentials
                .Select(credential => credential.EnvelopedCmsUserCredential)
                .ToArray();
        }

        /// <inheritdoc />
        public async Task<EnvelopedCmsUserCredential> FindAsync(Guid credentialId, CancellationToken cancellationToken)
        {
            // The single id is queried through the collection overload of the repository.
            IReadOnlyList<UserCredential> foundCredentials = await _credentialRepository
                .FindAsync(new[] { credentialId }, cancellationToken)
                .ConfigureAwait(false);

            // The result is matched on Uid again, so only a record whose Uid equals the requested
            // id is returned; an empty result gives null through the null-conditional access.
            return foundCredentials.FirstOrDefault(cred => cred.Uid == credentialId)?.EnvelopedCmsUserCredential;
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindAsync(
            IReadOnlyCollection<Guid> credentialIds,
            CancellationToken cancellationToken)
        {
            IReadOnlyList<UserCredential> foundCredentials = await _credentialRepository
                .FindAsync(credentialIds, cancellationToken)
                .ConfigureAwait(false);
            return foundCredentials
                .Select(i => i.EnvelopedCmsUserCredential)
                .ToArray();
        }

        /// <inheritdoc />
        public async Task<IReadOnlyDictionary<CredentialUsageKey, EnvelopedCmsUserCredential>> FindAsync(
            IReadOnlyCollection<CredentialUsageKey> usageKeys,
            CancellationToken cancellationToken)
        {
            // Only the key collection itself is checked; the repository resolves the individual
            // keys.
            Argument.NotNull(usageKeys, nameof(usageKeys));

            IReadOnlyDictionary<CredentialUsageKey, UserCredential> foundCredentials = await _credentialRepository
                .FindAsync(usageKeys, cancellationToken)
                .ConfigureAwait(false);

            // A new dictionary is built with the same keys, each value reduced to its envelope, so
            // keys with no found credential stay absent.
            return foundCredentials.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.EnvelopedCmsUserCredential);
        }

        /// <inheritdoc />
        public async Task<EnvelopedCmsUserCredential> FindAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken)
        {
            // A missing credential for the key comes back as null rather than an exception.
            Argument.NotNull(usageKey, nameof(usageKey));
            UserCredential credential = await _credentialRepository
                .FindAsync(usageKey, cancellationToken)
                .ConfigureAwait(false);
            return credential?.EnvelopedCmsUserCredential;
        }

        /// <inheritdoc />
        public async Task<IReadOnlyDictionary<int, EnvelopedCmsUserCredential>> FindCredentialsByMachineId(
            CredentialUser user,
            IReadOnlyCollection<int> machineIds,
            CancellationToken cancellationToken)
        {
            // Two round trips: the user's Machine usages for the given machine ids are read first,
            // then the credentials they point at are fetched by id.
            IReadOnlyList<UserCredentialUsage> credentialUsages = await FindUsagesAsync(
                user,
                UserCredentialUsageType.Machine,
                machineIds,
                cancellationToken).ConfigureAwait(false);
            IReadOnlyList<UserCredential> foundCredentials = await _credentialRepository.FindAsync(
                    credentialUsages.Select(usage => usage.CredentialId).ToArray(),
                    cancellationToken)
                .ConfigureAwait(false);
            // The helper builds the result from both the usages and the credentials found for
            // their ids.
            return UserCredentialUsage.CreateCredentialDictionaryByInt32EntityId(credentialUsages, foundCredentials);
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindInvalidAsync(
            CredentialOwner owner,
            CredentialUser user,
            CancellationToken cancellationToken)
        {
            // The owner and user filters are applied by the repository; this method only unwraps
            // the envelopes.
            IReadOnlyList<UserCredential> foundCredentials = await _credentialRepository.FindInvalidAsync(
                owner,
                user,
                cancellationToken).ConfigureAwait(false);
            return foundCredentials
                .Select(cred => cred.EnvelopedCmsUserCredential)
                .ToArray();
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindInvalidPreUpgradeAsync(
            CredentialUser credentialOwnerUser,
            CancellationToken cancellationToken)
        {
            // Loads every credential for the user, then keeps only those whose UserName equals the
            // fixed identifier string below, compared case-insensitively.
            IReadOnlyList<UserCredential> foundCredentials = await _credentialRepository.FindAsync(credentialOwnerUser, cancellationToken).ConfigureAwait(false);
            return foundCredentials
                .Select(cred => cred.EnvelopedCmsUserCredential)
                .Where(cred => cred.UserName.Equals("1fe373b8-6d50-4e16-a2ff-825a62aae103", StringComparison.OrdinalIgnoreCase))
                .ToArray();
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindInvalidServiceAsync(
            CancellationToken cancellationToken)
        {
            // The service user and the current owner context's machine are resolved at call time
            // and passed as the filter for the repository query.
            IReadOnlyList<UserCredential> foundCredentials = await _credentialRepository
                .FindInvalidServiceAsync(
                    UserCertificateManagerAdapter.GetForService(),
                    CredentialOwnerContext.GetCurrent().Machine,
                    cancellationToken)
                .ConfigureAwait(false);
            return foundCredentials
                .Select(cred => cred.EnvelopedCmsUserCredential)
                .ToArray();
        }

        /// <inheritdoc />
        public async Task<UserCredentialUsage> FindUsageAsync(
            CredentialUsageKey usageKey,
            CancellationToken cancellationToken)
        {
            // The usage key supplies user, type and a single entity id, so at most the first
            // matching usage is returned.
            Argument.NotNull(usageKey, nameof(usageKey));
            IReadOnlyList<UserCredentialUsage> foundUsages = await _usageRepository.FindAsync(
                usageKey.User,
                usageKey.UsageType,
                new object[] { usageKey.EntityId },
                cancellationToken).ConfigureAwait(false);
            // No matching usage gives null instead of an exception; with several matches only the
            // first in repository order is used.
            if (foundUsages.Count == 0)
                return null;

            return foundUsages[0];
        }

        /// <inheritdoc />
        public Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(
            CredentialUser user,
            UserCredentialUsageType usageType,
            IReadOnlyCollection<int> entityIds,
            CancellationToken cancellationToken)
        {
            // Forwards the int entity ids unchanged; the single-usage lookup above passes an
            // object array instead.
            return _usageRepository.FindAsync(user, usageType, entityIds, cancellationToken);
        }

        /// <inheritdoc />
        public Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(
            IReadOnlyCollection<(CredentialUser user, EnvelopedCmsUserCredential credential)> filters,
            CancellationToken cancellationToken)
        {
            // Each filter's envelope is wrapped in a UserCredential so the repository receives
            // (user, record) pairs.
            var convertedFilters = filters.Select(filter => (filter.user, new UserCredential(filter.credential))).ToArray();
            return _usageRepository.FindAsync(convertedFilters, cancellationToken);
        }

        /// <inheritdoc />
        public Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(
            EnvelopedCmsUserCredential credential,
            CancellationToken cancellationToken)
        {
            // Wraps the envelope so the repository can look up every usage of that credential.
            return _usageRepository.FindAsync(new UserCredential(credential), cancellationToken);
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<UserCredentialUsage>> PropagateUsagesAsync(
            EnvelopedCmsUserCredential sourceCredential,
            CredentialUser targetUser,
            bool overwrite,
            CancellationToken cancellationToken)
        {
            // Both arguments are checked before the usage lookup runs.
            Argument.NotNull(sourceCredential, nameof(sourceCredential));
            Argument.NotNull(targetUser, nameof(targetUser));

            // All usages of the source credential are loaded, whatever user they belong to.
            IReadOnlyList<UserCredentialUsage> usages = await _usageRepository
                .FindAsync(new UserCredential(sourceCredential), cancellationToken)
                .ConfigureAwait(false);

            // The owner's CredentialUser supplies the subject key identifier used to select which
            // usages to propagate.
            CredentialUser ownerContext = _userCertificateAdapter.GetFor(sourceCredential.Owner.User);

            // Only usages held by the credential owner are kept, compared ordinally; if the
            // credential has usages for owner A on machines 1 and 2 and for user B on machine 3,
            // only the two for A are carried over.
            UserCredentialUsage[] usagesWhereOwner = usages
                .Where(usage => string.Equals(
                    ownerContext.SubjectKeyIdentifier,
                    usage.SubjectKeyIdentifier,
                    StringComparison.Ordinal))
                .ToArray();
            // With no owner usages there is nothing to write, so no repository call is made and an
            // empty array is returned.
            if (usagesWhereOwner.Length == 0)
            {
                return Array.Empty<UserCredentialUsage>();
            }

            // As in CopyUsagesAsync, only the subject key identifier changes, becoming the target
            // user's.
            UserCredentialUsage[] propagatedUsages = usagesWhereOwner
                .Select(usage => UserCredentialUsage.Create(
                    usage.CredentialId,
                    targetUser.SubjectKeyIdentifier,
                    usage.UsageType,
                    usage.EntityId))
                .ToArray();
            // Same choice as CopyUsagesAsync: AddOrReplaceAsync when overwriting, AddAsync with
            // its flag set to true otherwise.
            if (overwrite)
            {
                await _usageRepository.AddOrReplaceAsync(propagatedUsages, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                await _usageRepository.AddAsync(propagatedUsages, true, cancellationToken).ConfigureAwait(false);
            }
            return propagatedUsages;
        }

        /// <inheritdoc />
        public Task RemoveAsync(IReadOnlyCollection<Guid> credentials, CancellationToken cancellationToken)
        {
            // Removes credentials by id; usages are handled by the separate usage repository
            // calls.
            return _credentialRepository.RemoveAsync(credentials, cancellationToken);
        }

        /// <inheritdoc />
        public Task RemoveUsageAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken)
        {
            Argument.NotNull(usageKey, nameof(usageKey));
            // Delegates to the private overload, which wraps the key's entity id in a one-element
            // object array.
            return RemoveUsageAsync(usageKey.User, usageKey.UsageType, usageKey.EntityId, cancellationToken);
        }

        /// <inheritdoc />
        public Task RemoveUsageAsync(CredentialUser user, UserCredentialUsage usage, CancellationToken cancellationToken)
        {
            Argument.NotNull(usage, nameof(usage));
            // Only the usage's type and entity id are used; the user passed in, not the usage's
            // own subject key identifier, selects whose usage is removed.
            return _usageRepository.RemoveAsync(user, usage.UsageType, new object[] { usage.EntityId }, cancellationToken);
        }

        /// <inheritdoc />
        public Task RemoveUsagesAsync(
            CredentialUser user,
            UserCredentialUsageType usageType,
            IReadOnlyCollection<int> entityIds,
            CancellationToken cancellationToken)
        {
            // The repository's remove takes an object array, so the int ids are boxed one by one.
            return _usageRepository.RemoveAsync(user, usageType, entityIds.Cast<object>().ToArray(), cancellationToken);
        }

        /// <inheritdoc />
        public Task<Credential> SafeFindAsync(
            UserCredentialUsageType usageType,
            int entityId,
            CancellationToken cancellationToken)
        {
            // The current user's certificate is only needed for its subject key identifier;
            // SafeFindInternalAsync looks up its own certificate, so disposing this one when the
            // method returns does not affect the pending lookup.
            using (var certificate = _userCertificateAdapter.FindForCurrentUser())
            {
                CredentialUsageKey usageKey = CredentialUsageKey.Create(
                    new CredentialUser(certificate.GetSubjectKeyIdentifier()),
                    usageType,
                    entityId);
                return SafeFindAsync(usageKey, cancellationToken);
            }
        }

        /// <inheritdoc />
        public Task<Credential> SafeFindAsync(
            UserCredentialUsageType usageType,
            UserCredentialUsageType entityId,
            CancellationToken cancellationToken)
        {
            using (var certificate = _userCertificateAdapter.FindForCurrentUser())
            {
                // Builds the key from the current user's certificate as the int overload does,
                // passing the entityId value to CredentialUsageKey.Create as given.
                CredentialUsageKey usageKey = CredentialUsageKey.Create(
                    new CredentialUser(certificate.GetSubjectKeyIdentifier()),
                    usageType,
                    entityId);
                return SafeFindAsync(usageKey, cancellationToken);
            }
        }

        /// <inheritdoc />
        public Task<Credential> SafeFindAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken)
        {
            Argument.NotNull(usageKey, nameof(usageKey));
            // The null check runs synchronously here, so a null key throws at the call rather than
            // inside the returned task.
            return SafeFindInternalAsync(usageKey, cancellationToken);
        }

        /// <inheritdoc />
        public async Task<EnvelopedCmsUserCredential> SafeFindDefaultCredentialAsync(
            CredentialUser user,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(user, nameof(user));

            // The default-credential key is created without an entity id.
            CredentialUsageKey usageKey = CredentialUsageKey.Create(
                user,
                UserCredentialUsageType.DefaultCredential);
            UserCredential foundCredential = await _credentialRepository
                .FindAsync(usageKey, cancellationToken)
                .ConfigureAwait(false);
            // A missing default credential gives null.
            if (foundCredential is null)
                return null;

            EnvelopedCmsUserCredential envelopedCms = foundCredential.EnvelopedCmsUserCredential;
            // Even when found, the credential is returned only if the user is in its access list;
            // otherwise null.
            return envelopedCms.AccessGrantedTo(user) ? envelopedCms : null;
        }

        /// <inheritdoc />
        public Task TakeOwnershipAsync(
            EnvelopedCmsUserCredential toTakeOwnershipOf,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(toTakeOwnershipOf, nameof(toTakeOwnershipOf));
            SecureData secureData;
            // The secret must be decrypted before it can be re-encrypted: first as the current
            // user, then as the service user; if neither has access, an InvalidOperationException
            // is thrown and nothing is written.
            if (toTakeOwnershipOf.AccessGrantedTo(_userCertificateAdapter.GetCurrent()))
            {
                secureData = toTakeOwnershipOf.ToSecureData(_userCertificateAdapter);
            }
            else
            {
                CredentialUser serviceUser = _userCertificateAdapter.GetForService();
                if (toTakeOwnershipOf.AccessGrantedTo(serviceUser))
                {
                    secureData = toTakeOwnershipOf.ToSecureData(
                        _userCertificateAdapter,
                        serviceUser);
                }
                else
                {
                    // Cannot decrypt using current user. Cannot change ownership
                    // on machine where the credential is not shared. Fix that on the machine that has access.
                    throw new InvalidOperationException(
                        "Current user cannot decrypt credential therefore, there is no way to take ownership.");
                }
            }

            // The new envelope keeps the Uid, name, allowed users and user name of the original
            // and carries the decrypted secure data, but its owner becomes the current owner
            // context.
            EnvelopedCmsUserCredential envelopedCms = new EnvelopedCmsUserCredentialBuilder(_userCertificateAdapter)
                .SetIdentifier(toTakeOwnershipOf.Uid)
                .SetName(toTakeOwnershipOf.Name)
                .AddAllowedUsers(
                    toTakeOwnershipOf.AllowedUserSubjectKeyIdentifiers.Select(x => new CredentialUser(x)).ToArray())
                .SetCredential(toTakeOwnershipOf.UserName, secureData)
                .SetOwner(CredentialOwnerContext.GetCurrent())
                .Build();
            // Keeping the original Uid means the stored record is added or updated under the same
            // identifier.
            return AddOrUpdateAsync(envelopedCms, cancellationToken);
        }

        /// <inheritdoc />
        public IUserCertificateManagerAdapter UserCertificateManagerAdapter => _userCertificateAdapter;

        /// <summary>
        /// Removes the usage.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="usageType">Type of the usage.</param>
        /// <param name="entityId">The entity identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        private Task RemoveUsageAsync(
            CredentialUser user,
            UserCredentialUsageType usageType,
            object entityId,
            CancellationToken cancellationToken)
        {
            // The single entity id is boxed into a one-element object array for the repository's
            // remove call.
            return _usageRepository.RemoveAsync(user, usageType, new[] { entityId }, cancellationToken);
        }

        /// <summary>
        /// Finds the credential for the usage key and decrypts it, returning null when it cannot be decrypted.
        /// </summary>
        /// <param name="usageKey">The usage key.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        private async Task<Credential> SafeFindInternalAsync(
            CredentialUsageKey usageKey,
            CancellationToken cancellationToken)
        {
            // A missing credential returns null before any certificate is looked up.
            UserCredential foundCredential = await _credentialRepository.FindAsync(usageKey, cancellationToken).ConfigureAwait(false);

            if (foundCredential is null)
                return null;

            // Starts empty so the log message has a value even if the certificate lookup throws
            // before the subject is read.
            var certificateSubject = string.Empty;
            try
            {
                // The certificate is found by the key user's subject key identifier, not the
                // current user's, and is disposed once decryption finishes or fails.
                using (var certificate = _userCertificateAdapter.Find(usageKey.User.SubjectKeyIdentifier))
                {
                    certificateSubject = certificate.Subject;
                    return EncryptedCredentialAdapter.DecryptToCredential(foundCredential.EnvelopedCmsUserCredential, certificate);
                }
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                // A cryptographic failure is logged with the credential name, the certificate
                // subject (empty if it was never read), the key user's identifier and the owner,
                // then swallowed so the caller gets null.
                Trace.Out().Error(
                  ex,
                  "Could not decrypt password for user credential '{0}'. Target User: {1} - {2} - Owner: {3}",
                  new object[] { foundCredential.Name, certificateSubject, usageKey.User.SubjectKeyIdentifier, foundCredential.Owner.User });
            }

            // Reached only after a CryptographicException; other exceptions propagate to the
            // caller.
            return null;
        }
    }
}
