/*
 * Declares the service contract for stored credentials of type EnvelopedCmsUserCredential and for
 * usages, which tie a credential to a user, a usage type and entity ids. Every data member is
 * asynchronous and takes a CancellationToken. Lookups can key on a credential Guid, a
 * CredentialUsageKey, a user or a machine id. Batch overloads return dictionaries keyed by
 * whatever the caller passed in. The certificate adapter is exposed as a property so callers reach
 * certificates through the same facade.
 */
namespace MELRERO.BusinessObjects.Security
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core.Security;
    using MELRERO.Data.Services.Credentials;

    /// <summary>Stores, finds and shares encrypted credentials and their usages.</summary>
    public interface ICredentialFacade
    {
        /// <summary>
        /// Two overloads: one takes ready-made usages, and one builds them from a credential, a
        /// user, a usage type and a set of entity ids.
        /// </summary>
        Task AddOrReplaceUsagesAsync(IReadOnlyCollection<UserCredentialUsage> usages, CancellationToken cancellationToken);

        Task AddOrReplaceUsagesAsync(EnvelopedCmsUserCredential credential, CredentialUser user, UserCredentialUsageType usageType, IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken);

        Task AddOrUpdateAsync(EnvelopedCmsUserCredential newEnvelopedCmsUserCredential, CancellationToken cancellationToken);

        Task AddUsageAsync(UserCredentialUsage credentialUsage, CancellationToken cancellationToken);

        /// <summary>
        /// Copying and propagating both take an overwrite flag that decides what happens to usages
        /// the target user already has, and both return a list of usages.
        /// </summary>
        Task<IReadOnlyList<UserCredentialUsage>> CopyUsagesAsync(IReadOnlyList<UserCredentialUsage> usagesToCopy, CredentialUser targetUser, bool overwrite, CancellationToken cancellationToken);

        Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindAsync(CredentialUser user, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> FindAsync(Guid credentialId, CancellationToken cancellationToken);

        Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindAsync(IReadOnlyCollection<Guid> credentialIds, CancellationToken cancellationToken);

        /// <summary>
        /// The result is keyed by the CredentialUsageKey it answers, so a caller can match each
        /// credential to its request.
        /// </summary>
        Task<IReadOnlyDictionary<CredentialUsageKey, EnvelopedCmsUserCredential>> FindAsync(IReadOnlyCollection<CredentialUsageKey> usageKeys, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> FindAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken);

        /// <summary>
        /// The result is keyed by machine id, one credential per id for the given user.
        /// </summary>
        Task<IReadOnlyDictionary<int, EnvelopedCmsUserCredential>> FindCredentialsByMachineId(CredentialUser user, IReadOnlyCollection<int> machineIds, CancellationToken cancellationToken);

        Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindInvalidAsync(CredentialOwner owner, CredentialUser user, CancellationToken cancellationToken);

        Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindInvalidPreUpgradeAsync(CredentialUser credentialOwnerUser, CancellationToken cancellationToken);

        Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindInvalidServiceAsync(CancellationToken cancellationToken);

        Task<UserCredentialUsage> FindUsageAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken);

        Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(CredentialUser user, UserCredentialUsageType usageType, IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken);

        /// <summary>
        /// Each filter pairs a user with a credential, so one call can cover many pairs.
        /// </summary>
        Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(IReadOnlyCollection<(CredentialUser user, EnvelopedCmsUserCredential credential)> filters, CancellationToken cancellationToken);

        Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(EnvelopedCmsUserCredential credential, CancellationToken cancellationToken);

        Task<IReadOnlyList<UserCredentialUsage>> PropagateUsagesAsync(EnvelopedCmsUserCredential sourceCredential, CredentialUser targetUser, bool overwrite, CancellationToken cancellationToken);

        Task RemoveAsync(IReadOnlyCollection<Guid> credentials, CancellationToken cancellationToken);

        Task RemoveUsageAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken);

        Task RemoveUsageAsync(CredentialUser user, UserCredentialUsage usage, CancellationToken cancellationToken);

        Task RemoveUsagesAsync(CredentialUser user, UserCredentialUsageType usageType, IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken);

        /// <summary>
        /// The SafeFind overloads return a Credential rather than the enveloped form.
        /// </summary>
        Task<Credential> SafeFindAsync(UserCredentialUsageType usageType, int entityId, CancellationToken cancellationToken);

        Task<Credential> SafeFindAsync(UserCredentialUsageType usageType, UserCredentialUsageType entityId, CancellationToken cancellationToken);

        Task<Credential> SafeFindAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> SafeFindDefaultCredentialAsync(CredentialUser user, CancellationToken cancellationToken);

        Task TakeOwnershipAsync(EnvelopedCmsUserCredential toTakeOwnershipOf, CancellationToken cancellationToken);

        /// <summary>
        /// Gives callers the certificate store used for the users' credential certificates.
        /// </summary>
        IUserCertificateManagerAdapter UserCertificateManagerAdapter { get; }
    }
}
