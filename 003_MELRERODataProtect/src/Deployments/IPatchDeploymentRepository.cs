/*
 * Declares creation, lookup, status and removal of patch deployments. This covers single and bulk
 * adds, a pseudo scan for machine ids that returns an int, lookups by id, Guid or date window,
 * completion status queries and updates.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines;
using MELRERO.Engines.Policy;

namespace MELRERO.Data.Protect.Deployments
{
    public interface IPatchDeploymentRepository : IRepository
    {
        Task AddAsync(PatchDeployment patchDeployment, CancellationToken cancellationToken);
        Task AddAsync(IEnumerable<PatchDeployment> patchDeployments, CancellationToken cancellationToken);
        Task<int> AddPseudoScanAsync(IEnumerable<int> machineIds, Guid patchUid, ConsoleIdentity consoleId, CancellationToken cancellationToken);
        Task ApplyStatusAsync(Guid uid, string status, CancellationToken cancellationToken);
        Task DeleteDeploymentAsync(int deploymentId, ResultDocumentType documentType, CancellationToken cancellationToken);
        /// <summary>
        /// The only synchronous member here; it takes a sequence of Guids and returns a list.
        /// </summary>
        IReadOnlyList<PatchDeployment> Find(IEnumerable<Guid> uniqueIdentifiers);
        Task<PatchDeployment> FindAsync(int id, CancellationToken cancellationToken);
        Task<PatchDeployment> FindAsync(Guid uid, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeploySummary>> FindAsync(DateTime occurredOnOrAfter, IEnumerable<SourceType> sourceTypes, string userName, CancellationToken cancellationToken);
        Task<DeployCompletionStatus> FindCompletionStatusAsync(System.Guid uid, CancellationToken cancellationToken);
        /// <summary>
        /// Every filter is optional: count, latest id and both date bounds are nullable, and
        /// creator and name are strings.
        /// </summary>
        Task<IReadOnlyList<DeployCompletionStatus>> FindCompletionStatusAsync(int? count, int? latestId, string creator, string name, DateTime? onOrAfter, DateTime? onOrBefore, CancellationToken cancellationToken);
        Task UpdateAsync(PatchDeployment patchDeployment, CancellationToken cancellationToken);

        /// <summary>
        /// Returns a list of ints for one console uid and deployment cutoff, working by these keys
        /// rather than by a PatchDeployment entity as UpdateAsync does.
        /// </summary>
        Task<IReadOnlyList<int>> UpdateCompletedEmailStateAsync(Guid consoleUid, DateTime deploymentCutoff, CancellationToken cancellationToken);
    }
}
