/*
 * Records which credential a user applies for which usage type and entity, and adds, replaces,
 * finds and removes those usage links in batches.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace MELRERO.Data.Services.Credentials
{
	public interface IUserCredentialUsageRepository : IRepository
	{
		Task AddAsync(IReadOnlyCollection<UserCredentialUsage> credentialUsages, CancellationToken cancellationToken);

		/// <summary>
		/// Same as the other AddAsync, but with an explicit blockOnConflict flag; the shorter
		/// overload leaves that choice to the implementation.
		/// </summary>
		Task AddAsync(IReadOnlyCollection<UserCredentialUsage> credentialUsages, bool blockOnConflict, CancellationToken cancellationToken);

		Task AddOrReplaceAsync(IReadOnlyCollection<UserCredentialUsage> credentialUsages, CancellationToken cancellationToken);

		Task<IReadOnlyList<UserCredentialUsage>> FindAsync(UserCredential credential, CancellationToken cancellationToken);

		/// <summary>
		/// Looks up usages for many user and credential pairs in one call, passed as named tuples.
		/// </summary>
		Task<IReadOnlyList<UserCredentialUsage>> FindAsync(IReadOnlyCollection<(CredentialUser User, UserCredential Credential)> credentialAccesses, CancellationToken cancellationToken);

		/// <summary>
		/// Entity ids can be typed as object, int or Guid. A collection of int or Guid cannot bind
		/// to the object-typed overload, because covariance does not apply to value types.
		/// RemoveAsync offers only the object-typed form.
		/// </summary>
		Task<IReadOnlyList<UserCredentialUsage>> FindAsync(CredentialUser user, UserCredentialUsageType usageType, IReadOnlyCollection<object> entityIds, CancellationToken cancellationToken);

		Task<IReadOnlyList<UserCredentialUsage>> FindAsync(CredentialUser user, UserCredentialUsageType usageType, IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken);

		Task<IReadOnlyList<UserCredentialUsage>> FindAsync(CredentialUser user, UserCredentialUsageType usageType, IReadOnlyCollection<Guid> entityIds, CancellationToken cancellationToken);

		Task RemoveAsync(CredentialUser user, UserCredentialUsageType usageType, IReadOnlyCollection<object> entityIds, CancellationToken cancellationToken);

		Task RemoveAsync(IReadOnlyCollection<CredentialUsageKey> usageKeys, CancellationToken cancellationToken);
	}
}
