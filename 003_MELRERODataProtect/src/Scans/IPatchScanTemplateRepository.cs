/*
 * Handles patch scan templates: many lookup overloads, dependency queries, update and removal.
 * Templates are addressed by int template id, by name, by a Guid part id, or by collections of
 * either key. An update replaces the template detail together with its product filters and patch
 * group links in one call.
 */
using MELRERO.Data.Protect.Policies;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Scans
{
    public interface IPatchScanTemplateRepository : IRepository
    {
        #region Methods

        Task<IReadOnlyList<PatchScanTemplate>> FindAllAsync(string currentUser, CancellationToken cancellationToken);

        /// <summary>
        /// A paged, filtered listing: count and start are nullable, with user, name and path
        /// filters.
        /// </summary>
        Task<IReadOnlyList<PatchScanTemplate>> FindAsync(int? count, int? start, string currentUser, string name, string path, CancellationToken cancellationToken);

        Task<PatchScanTemplate> FindAsync(string name, CancellationToken cancellationToken);

        Task<PatchScanTemplate> FindAsync(int templateId,
                                          CancellationToken cancellationToken);

        Task<IReadOnlyList<PatchScanTemplate>> FindAsync(IReadOnlyCollection<int> ids,
                                                         CancellationToken cancellationToken);

        /// <summary>
        /// The Guid here is a scan template part id, distinct from the int template id.
        /// </summary>
        Task<PatchScanTemplate> FindAsync(Guid scanTemplatePartId,
                                       CancellationToken cancellationToken);

        Task<IReadOnlyList<PatchScanTemplate>> FindAsync(IReadOnlyCollection<Guid> ids,
                                                         CancellationToken cancellationToken);

        Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(
            int scanTemplateId, CancellationToken cancellationToken);

        Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int templateId,
                                                             CancellationToken cancellationToken);

        /// <summary>
        /// Finds the templates that use a given patch group.
        /// </summary>
        Task<IReadOnlyList<PatchScanTemplate>> FindTemplatesUsingPatchGroupAsync(int patchGroupId,
                                                                                 CancellationToken cancellationToken);

        Task RemoveAsync(Guid uid, CancellationToken cancellationToken);

        /// <summary>
        /// The part id selects the template; product filters and patch group ids come as separate
        /// sequences.
        /// </summary>
        Task UpdateAsync(Guid partId, PatchScanTemplate detail, IEnumerable<ProductHierarchyFilter> productFilters,
                         IEnumerable<int> patchGroupIds, CancellationToken cancellationToken);

        #endregion
    }
}
