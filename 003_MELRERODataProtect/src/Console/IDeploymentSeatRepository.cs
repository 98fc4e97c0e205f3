/*
 * Declares counting, adding, updating, finding and removing deployment seats, all scoped by a
 * license thumbprint byte array and mostly by an integer seat type.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Console
{
    public interface IDeploymentSeatRepository : IRepository
    {
        /// <summary>
        /// The three count overloads narrow the same thumbprint filter: thumbprint alone,
        /// thumbprint plus seat type, or thumbprint plus seat type and a DateTime cutoff.
        /// </summary>
        Task<int> FindCountAsync(byte[] licenseThumbprint, int seatType, CancellationToken cancellationToken);
        Task<int> FindCountAsync(byte[] licenseThumbprint, CancellationToken cancellationToken);
        Task<int> FindCountAsync(byte[] licenseThumbprint, int seatType, DateTime cutoff, CancellationToken cancellationToken);
        Task AddAsync(DeploymentSeat deploymentSeat, CancellationToken cancellationToken);
        Task UpdateAsync(DeploymentSeat deploymentSeat, CancellationToken cancellationToken);
        Task<DeploymentSeat> FindAsync(string name, int seatType, byte[] licenseThumbprint, CancellationToken cancellationToken);
        Task RemoveAsync(byte[] licenseThumbprint, int seatType, DateTime cutoff, CancellationToken cancellationToken);
        /// <summary>
        /// Unlike the cutoff-based removal, this overload takes a seat count and returns an integer
        /// result.
        /// </summary>
        Task<int> RemoveAsync(byte[] licenseThumbprint, int seatType, int seatCount, CancellationToken cancellationToken);
    }
}
