/*
 * Declares lookups of patch deploy templates by part Guid, Guid collection, id, name, creator or
 * deployment id. It also declares a filtered list with optional count and start, and a read of the
 * policies linked to a template.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Policies;

namespace MELRERO.Data.Protect.Deployments
{
    public interface IPatchDeployTemplateRepository : IRepository
    {
        Task<PatchDeployTemplate> FindAsync(Guid partId, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeployTemplate>> FindAsync(IReadOnlyCollection<Guid> partIds, CancellationToken cancellationToken);
        Task<PatchDeployTemplate> FindAsync(int id, CancellationToken cancellationToken);
        /// <summary>
        /// A bare null argument is ambiguous between this string overload and the Guid collection
        /// overload, so cast it to pick one.
        /// </summary>
        Task<PatchDeployTemplate> FindAsync(string name, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeployTemplate>> FindAsync(int? count, int? start, string currentUser, string name, string path, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeployTemplate>> FindByCreatorAsync(string currentUser, CancellationToken cancellationToken);
        Task<PatchDeployTemplate> FindByDeploymentIdAsync(int deploymentId, CancellationToken cancellationToken);
        Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int templateId, CancellationToken cancellationToken);
    }
}
