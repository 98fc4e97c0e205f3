/*
 * Stores and reads directory servers. Adding, updating and reading take a CredentialUser along
 * with the server, while removal needs only the server itself.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Machines
{
	public interface IDirectoryServerRepository : IRepository
	{
		Task AddAsync(DirectoryServer server, CredentialUser user, CancellationToken cancellationToken);

		Task<IReadOnlyList<DirectoryServer>> FindAsync(CredentialUser user, CancellationToken cancellationToken);

		Task RemoveAsync(DirectoryServer server, CancellationToken cancellationToken);

		Task UpdateAsync(DirectoryServer server, CredentialUser user, CancellationToken cancellationToken);
	}
}
