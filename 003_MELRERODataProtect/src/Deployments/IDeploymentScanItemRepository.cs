/*
 * Declares one bulk add of deployment scan items, passed as a sequence and completing without a
 * result.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments
{
    public interface IDeploymentScanItemRepository : IRepository
    {
        Task AddAsync(IEnumerable<DeploymentScanItem> items, CancellationToken cancellationToken);
    }
}
