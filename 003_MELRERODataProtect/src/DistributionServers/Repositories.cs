using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.DistributionServers
{
    /// <summary>
    /// Defines a repository for policy.DistributionServer records.
    /// </summary>
    public interface IDistributionServerRepository : IRepository
    {
        /// <summary>
        /// Inserts a new record.
        /// </summary>
        /// <param name="distributionServer">
        /// The entity to insert.
        /// </param>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task AddAsync( DistributionServer distributionServer, CancellationToken cancellationToken );


        /// <summary>
        /// Retrieves all records.
        /// </summary>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task<IReadOnlyList<DistributionServer>> FindAsync( CancellationToken cancellationToken );


        /// <summary>
        /// Finds the record with the specified <paramref name="id"/>
        /// </summary>
        /// <param name="id">
        /// The id of the record to find.
        /// </param>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task<DistributionServer> FindAsync( int id, CancellationToken cancellationToken );


        /// <summary>
        /// Retrieves a view of all distribution servers and the IP ranges.
        /// </summary>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task<DistributionServerModel> FindModelAsync( CancellationToken cancellationToken );


        /// <summary>
        /// Retrieves a view of all distribution servers and the IP ranges.
        /// </summary>
        /// <param name="serviceAccountUser">
        /// The service account user to filter distribution server publisher and client credential to. A service
        /// account can own only one publisher and one client credential at a
        /// time.
        /// </param>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task<DistributionServerModel> FindModelAsync( Services.Credentials.CredentialUser serviceAccountUser, CancellationToken cancellationToken );


        /// <summary>
        /// Deletes the record with the same id as <paramref name="distributionServer"/>.
        /// </summary>
        /// <param name="distributionServer">
        /// The entity to remove.
        /// </param>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task RemoveAsync( DistributionServer distributionServer, CancellationToken cancellationToken );


        /// <summary>
        /// Updates the record with the same id as <paramref name="distributionServer"/>.
        /// </summary>
        /// <param name="distributionServer">
        /// The distribution server to update.
        /// </param>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task UpdateAsync( DistributionServer distributionServer, CancellationToken cancellationToken );
    }


    /// <summary>
    /// Defines a repository for policy.RelayIPRange records.
    /// </summary>
    public interface IIPRangeRepository : IRepository
    {
        /// <summary>
        /// Inserts a new record.
        /// </summary>
        /// <param name="ipRange">
        /// The entity to insert.
        /// </param>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task AddAsync( IPRange ipRange, CancellationToken cancellationToken );


        /// <summary>
        /// Retrieves all <see cref="IPRange"/> entities.
        /// </summary>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task<IReadOnlyList<IPRange>> FindAsync( CancellationToken cancellationToken );


        /// <summary>
        /// Deletes the specified <paramref name="ipRange"/>.
        /// </summary>
        /// <param name="ipRange">
        /// The entity to remove.
        /// </param>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task RemoveAsync( IPRange ipRange, CancellationToken cancellationToken );


        /// <summary>
        /// Updates the specified <paramref name="ipRange"/>.
        /// </summary>
        /// <param name="ipRange">
        /// The IP range to update.
        /// </param>
        /// <param name="cancellationToken">
        /// Token to observe for cancellation notices.
        /// </param>
        /// <returns>
        /// A task representing the operation.
        /// </returns>
        Task UpdateAsync( IPRange ipRange, CancellationToken cancellationToken );
    }
}
