/*
 * Reads event summaries of scans and deployments, either one at a time by int id or as lists
 * filtered by user name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Scans
{
    public interface IEventSummaryRepository : IRepository
    {
        #region Methods

        /// <summary>
        /// This agentless-only variant also takes an earliest time bound.
        /// </summary>
        Task<IReadOnlyList<EventSummary>> FindAgentlessScansAndDeploymentsAsync(DateTime earliestTime, string userName, CancellationToken cancellationToken);

        Task<EventSummary> FindDeploymentAsync(int eventSummaryId,
            CancellationToken cancellationToken);

        Task<EventSummary> FindScanAsync(int eventSummaryId,
            CancellationToken cancellationToken);

        Task<IReadOnlyList<EventSummary>> FindScansAndDeploymentsAsync(string userName,
            CancellationToken cancellationToken);

        #endregion
    }
}
