/*
 * Declares one lookup that returns the deploy detail for an integer deployment id.
 */
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments
{
    public interface IDeployDetailRepository : IRepository
    {
        Task<DeployDetail> FindAsync(int deploymentId, CancellationToken cancellationToken);
    }
}
