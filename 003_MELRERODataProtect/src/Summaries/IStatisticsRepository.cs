/*
 * Offers read-only statistics: machine counts split by agent use, OS distribution, application
 * control figures for one OS type, and missing patch figures by age range, by severity and as a
 * top ten. Every method is asynchronous and takes a cancellation token.
 */
using MELRERO.Engines;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Summaries
{
    public interface IStatisticsRepository : IRepository
    {
        #region Methods

        Task<MachineStatistics> FindAgentVersusAgentlessAsync(CancellationToken cancellationToken);

        Task<AppHeuristics> FindAppHeuristicsAsync(CancellationToken cancellationToken);

        Task<ACStatistics> FindApplicationControlAsync(OSType osType, CancellationToken cancellationToken);

        Task<MissingPatchesByAgeRange> FindMissingPatchesByAgeRangeAsync(CancellationToken cancellationToken);

        Task<IReadOnlyList<PatchStatistics>> FindMissingPatchesBySeverityAsync(CancellationToken cancellationToken);

        Task<IReadOnlyList<MachineStatistics>> FindOSDistributionAsync(CancellationToken cancellationToken);

        /// <summary>
        /// maxPatchAssessmentAge is passed as a DateTime, not as a TimeSpan.
        /// </summary>
        Task<PatchPlatformStatistics> FindPatchPlatformsAsync(DateTime maxPatchAssessmentAge, CancellationToken cancellationToken);

        /// <summary>
        /// Scoped to one machine, given by machine name and domain name.
        /// </summary>
        Task<IReadOnlyList<MachineStatistics>> FindTenMostRecentPatchScanResultsAsync(string machineName, string domainName, CancellationToken cancellationToken);

        Task<IReadOnlyList<PatchStatistics>> FindTop10MissingPatchesAsync(CancellationToken cancellationToken);

        Task<IReadOnlyList<MachineStatistics>> FindTop10VulnerableMachinesAsync(CancellationToken cancellationToken);

        #endregion
    }
}
