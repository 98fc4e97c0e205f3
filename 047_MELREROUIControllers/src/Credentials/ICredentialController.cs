/*
 * Declares the credential operations a UI controller offers: finding, adding, assigning, sharing,
 * copying and removing stored credentials and their usages by user, usage type and entity. Every
 * Task-returning member takes a CancellationToken. The two synchronous members,
 * EnsureUserCertificateExists and TestCredentialsOnLocalMachine, take none. The certificate
 * manager adapter is the only property.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Credentials;


namespace MELRERO.UI.Controllers.Credentials
{
    /// <summary>
    /// Defines methods for a credential controller.
    /// </summary>
    public interface ICredentialController
    {
        /// <summary>
        /// Get the user certificate manager adapter instance.
        /// </summary>
        IUserCertificateManagerAdapter UserCertificateManagerAdapter { get; }

        /// <summary>
        /// This overload is keyed by credential, user, usage type and integer entity ids, while the
        /// overload below takes one prebuilt usage and an access type instead.
        /// </summary>
        Task AddOrReplaceUsageAsync(EnvelopedCmsUserCredential credential, CredentialUser user,
            UserCredentialUsageType usageType, IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken);

        Task AddOrReplaceUsageAsync(UserCredentialUsage usage, UserCredentialAccessType accessType, CancellationToken cancellationToken);

        /// <summary>
        /// It returns a bare Task, so callers get nothing back and learn of failure only through a
        /// faulted or canceled task.
        /// </summary>
        Task AddOrUpdateAsync(EnvelopedCmsUserCredential newEnvelopedCmsUserCredential, CancellationToken cancellationToken);

        Task AddUsageAsync(UserCredentialUsage usage, UserCredentialAccessType accessType, CancellationToken cancellationToken);

        /// <summary>
        /// This takes the Item wrapper, whereas AssignAsDefaultCredentialsAsync and
        /// AssignAsLeaCredentialsAsync take the credential object itself.
        /// </summary>
        Task AssignAsConsoleSchedulerCredentialsAsync(EnvelopedCmsUserCredentialItem credential, CancellationToken cancellationToken);

        Task AssignAsDefaultCredentialsAsync(EnvelopedCmsUserCredential newDefault, CancellationToken cancellationToken);

        Task AssignAsLeaCredentialsAsync(EnvelopedCmsUserCredential newCredential, CancellationToken cancellationToken);

        Task ChangeUsagesAsync(IReadOnlyCollection<CredentialUsageItem> selected, EnvelopedCmsUserCredentialItem newCredential,
            CancellationToken cancellationToken);

        /// <summary>
        /// Copy one or more credential usages to another user.
        /// </summary>
        /// <param name="usagesToCopy">The usages (with credential and user)</param>
        /// <param name="targetUser">The user to copy the usages to.</param>
        /// <param name="overwrite">Should an existing credential usage, for a user, be overwritten if needed.</param>
        /// <param name="cancellationToken">The cancellation token source to cancel at any time.</param>
        Task<IReadOnlyList<UserCredentialUsage>> CopyUsagesAsync(IReadOnlyList<UserCredentialUsage> usagesToCopy,
            CredentialUser targetUser, bool overwrite, CancellationToken cancellationToken);

        /// <summary>
        /// The caller supplies both delegates, a parameterless action and a bool-returning prompt.
        /// When and whether they run is up to the implementation, and the result is a read-only
        /// list of credential items.
        /// </summary>
        Task<IReadOnlyList<EnvelopedCmsUserCredentialItem>> CorrectAndSelectInvalidCredentialsAsync(System.Action actionBeforeValidation,
            System.Func<bool> promptForRecertification,
            CancellationToken cancellationToken);

        /// <summary>
        /// It is synchronous and takes no token, so it runs on the caller's thread until done and
        /// cannot be canceled.
        /// </summary>
        void EnsureUserCertificateExists();

        /// <summary>
        /// The FindAsync overloads differ by key: a Guid or a usage key yields one credential,
        /// while a Guid collection or a user yields a list.
        /// </summary>
        Task<EnvelopedCmsUserCredential> FindAsync(System.Guid credentialId, CancellationToken cancellationToken);

        Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindAsync(IReadOnlyCollection<System.Guid> credentialIds, CancellationToken cancellationToken);

        Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindAsync(CredentialUser user, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> FindAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken);

        /// <summary>
        /// When these are omitted, the compiler fills filePath and lineNumber with the caller's
        /// source file and line. Because they follow the token, callers normally pass only the
        /// token.
        /// </summary>
        Task<EnvelopedCmsUserCredential> FindConsoleSchedulerCredentialAsync(CancellationToken cancellationToken, 
            [System.Runtime.CompilerServices.CallerFilePath] string filePath = default, 
            [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = default);

        /// <summary>
        /// Both model lookups return UserCredentialState; this one also takes the
        /// isServiceCredentialOnlyDisplay flag.
        /// </summary>
        Task<UserCredentialState> FindCredentialModelAsync(CredentialUser user, bool isServiceCredentialOnlyDisplay, CancellationToken cancellationToken);

        Task<UserCredentialState> FindCurrentUserCredentialModelAsync(CredentialUser credentialUser, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> FindDefaultCredentialAsync(CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> FindLeaCredentialAsync(CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> FindMachineCredentialAsync(int managedMachineId, CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> FindProxyCredentialAsync(CancellationToken cancellationToken);

        Task<EnvelopedCmsUserCredential> FindServiceUserCredentialByUsageAsync(UserCredentialUsageType usageType,
            UserCredentialUsageType entityId, CancellationToken cancellationToken);

        Task<IReadOnlyList<CredentialShareItem>> FindSharesAsync(IReadOnlyList<CredentialUser> allowedUsers, CancellationToken cancellationToken);

        /// <summary>
        /// Filters are (user, credential) tuples; the overload below narrows to a single credential
        /// with no user.
        /// </summary>
        Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(IReadOnlyCollection<(CredentialUser user, EnvelopedCmsUserCredential userCredential)> filters,
            CancellationToken cancellationToken);
        Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync(EnvelopedCmsUserCredential userCredential, CancellationToken cancellationToken);

        Task<CredentialValidity> IsConsoleSchedulerCredentialStillValidAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Propagate the selected credential usages to the users selected for sharing.
        /// </summary>
        /// <param name="credentialItem">An item defining the credential</param>
        /// <param name="shareUsers">The users to share the usages with.</param>
        /// <param name="overwriteExisting">Should existing credential usages be overwritten by this operation.</param>
        /// <param name="cancellationToken">The cancellation token source to cancel at any time.</param>
        Task PropagateUsagesAsync(EnvelopedCmsUserCredentialItem credentialItem, IReadOnlyList<CredentialUser> shareUsers,
            bool overwriteExisting,
            CancellationToken cancellationToken);

        Task RemoveAsync(IReadOnlyCollection<EnvelopedCmsUserCredential> credentials, CancellationToken cancellationToken);

        Task RemoveCredentialUsageAsync(UserCredentialUsageType usageType, CancellationToken cancellationToken);

        /// <summary>
        /// RemoveDefaultCredentialUsageAsync and RemoveLeaCredentialUsageAsync take nothing but a
        /// token, unlike RemoveCredentialUsageAsync above, which receives the usage type.
        /// </summary>
        Task RemoveDefaultCredentialUsageAsync(CancellationToken cancellationToken);

        Task RemoveLeaCredentialUsageAsync(CancellationToken cancellationToken);

        Task RemoveServiceUserUsageAsync(UserCredentialUsage usage, CancellationToken cancellationToken);

        Task RemoveServiceUserUsageAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken);

        /// <summary>
        /// Usage can be removed by usage key, or by user, type and one Guid entity id;
        /// RemoveUsagesAsync below takes int entity ids instead.
        /// </summary>
        Task RemoveUsageAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken);

        Task RemoveUsageAsync(CredentialUser credentialUser, UserCredentialUsageType usageType,
            System.Guid entityId, CancellationToken cancellationToken);

        Task RemoveUsagesAsync(CredentialUser credentialUser, UserCredentialUsageType usageType,
            IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken);

        Task TakeOwnershipAsync(EnvelopedCmsUserCredentialItem takeOwnershipOf, CancellationToken cancellationToken);

        /// <summary>
        /// TestCredentialResult has alias names sharing values with ValidCredential,
        /// InvalidCredential and LogOnFailed, so a switch on the result must name only one of each
        /// pair or it will not compile.
        /// </summary>
        TestCredentialResult TestCredentialsOnLocalMachine(EnvelopedCmsUserCredential credential);

        /// <summary>
        /// It takes only a token, so which credentials get upgraded is left to the implementation.
        /// </summary>
        Task UpgradeCredentialsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// It has the same parameter shape as RemoveUsagesAsync, so a caller can check for existing
        /// usages with identical arguments before removing them.
        /// </summary>
        Task<bool> UsagesExistAsync(CredentialUser credentialUser, UserCredentialUsageType usageType,
            IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken);
    }
}
