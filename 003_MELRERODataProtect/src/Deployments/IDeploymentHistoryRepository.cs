/*
 * Declares a history query over managed machine ids, bounded by optional from and to deployment
 * dates, either of which may be null.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments
{
    public interface IDeploymentHistoryRepository : IRepository
    {
        Task<IReadOnlyList<DeploymentHistoryItem>> FindAsync(IReadOnlyCollection<int> managedMachineIds, DateTime? deploymentFrom, DateTime? deploymentTo, CancellationToken cancellationToken);
    }
}
