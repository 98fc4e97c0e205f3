/*
 * Declares reads of deployment tracking data by integer id, by Guid with paging-style options, or
 * after a given time. It also declares a call that marks rescans started and returns their models.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments
{
    public interface IDeploymentTrackingInfoRepository : IRepository
    {
        Task<IReadOnlyList<DeploymentTrackingInfo>> FindAsync(int patchDeploymentId, CancellationToken cancellationToken);
        /// <summary>
        /// Takes the deployment id as a Guid rather than the int used by FindAsync; the previous
        /// last machine id and max machine count are nullable, so either can be null.
        /// </summary>
        Task<DeploymentTrackingModel> FindDeploymentTrackingModelAsync(Guid patchDeploymentId, DateTime? onOrAfter, int? previousLastMachineId, int? maxMachineCount, bool alwaysIncludeLatestStatus, CancellationToken cancellationToken);
        Task<IReadOnlyList<DeploymentRescanModel>> MarkRescanModelStartedAsync(Guid consoleUid, int count, DateTime deploymentCutoff, DateTime rescanTime, CancellationToken cancellationToken);
        Task<DeploymentTrackingModel> FindDeploymentTrackingInfoAfterAsync(DateTime after, CancellationToken cancellationToken);
    }
}
