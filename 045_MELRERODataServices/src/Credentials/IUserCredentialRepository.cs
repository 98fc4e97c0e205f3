/*
 * Stores user credentials and looks them up by usage key, by credential Guid, by credential user,
 * or as invalid entries. Invalid entries are found either for an owner and user, or for a service
 * user on an owner machine given as a SecurityIdentifier.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace MELRERO.Data.Services.Credentials
{
	public interface IUserCredentialRepository : IRepository
	{
		Task AddOrUpdateAsync(UserCredential credential, CancellationToken cancellationToken);

		Task<UserCredential?> FindAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken);

		/// <summary>
		/// The batch lookup by usage keys returns a dictionary keyed by those same keys, so a
		/// caller can match each result back to the key it asked for.
		/// </summary>
		Task<IReadOnlyDictionary<CredentialUsageKey, UserCredential>> FindAsync(IReadOnlyCollection<CredentialUsageKey> usageKeys, CancellationToken cancellationToken);

		Task<IReadOnlyList<UserCredential>> FindAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken);

		Task<IReadOnlyList<UserCredential>> FindAsync(CredentialUser user, CancellationToken cancellationToken);

		Task<IReadOnlyList<UserCredential>> FindInvalidAsync(CredentialOwner owner, CredentialUser user, CancellationToken cancellationToken);

		Task<IReadOnlyList<UserCredential>> FindInvalidServiceAsync(CredentialUser serviceUser, SecurityIdentifier ownerMachine, CancellationToken cancellationToken);

		/// <summary>
		/// Takes a single owner to apply to any credentials the merge creates, and returns a
		/// CredentialMappingLookup for the merged collection.
		/// </summary>
		Task<CredentialMappingLookup> MergeCredentialsAsync(CredentialOwner credentialOwnerForAnyNewCredentials, CredentialUser credentialUser, IReadOnlyCollection<UserCredential> credentials, CancellationToken cancellationToken);

		Task RemoveAsync(IReadOnlyCollection<Guid> credentialUids, CancellationToken cancellationToken);
	}
}
