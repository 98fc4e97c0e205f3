/*
 * Declares create, read, update and remove for distribution servers, where removal takes the
 * entity rather than an id. It also declares two model reads, one of them given a service account
 * CredentialUser.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DistributionServers.DbAccess;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.DistributionServers
{
    public interface IDistributionServerRepository : IRepository
    {
        Task AddAsync(DistributionServer distributionServer, CancellationToken cancellationToken);
        Task<IReadOnlyList<DistributionServer>> FindAsync(CancellationToken cancellationToken);
        Task<DistributionServer> FindAsync(int id, CancellationToken cancellationToken);
        Task<DistributionServerModel> FindModelAsync(CancellationToken cancellationToken);
        /// <summary>
        /// This FindModelAsync overload adds a CredentialUser for the service account; the
        /// parameterless form takes only the token.
        /// </summary>
        Task<DistributionServerModel> FindModelAsync(CredentialUser serviceAccountUser, CancellationToken cancellationToken);
        Task RemoveAsync(DistributionServer distributionServer, CancellationToken cancellationToken);
        Task UpdateAsync(DistributionServer entity, CancellationToken cancellationToken);
    }
}
