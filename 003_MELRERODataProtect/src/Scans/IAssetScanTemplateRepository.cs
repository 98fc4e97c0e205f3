/*
 * Offers read-only lookups of asset scan templates by Guid, by int id, by a set of Guids, by user,
 * or as a page filtered by user and name, plus queries for what depends on a template.
 */
using MELRERO.Data.Protect.Policies;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Scans
{
    public interface IAssetScanTemplateRepository : IRepository
    {
        #region Methods

        Task<AssetScanTemplate> FindAsync(Guid id, CancellationToken cancellationToken);

        Task<AssetScanTemplate> FindAsync(int templateId,
            CancellationToken cancellationToken);

        /// <summary>
        /// count and startIndex are nullable paging arguments, given alongside the user and
        /// template name filters.
        /// </summary>
        Task<IReadOnlyList<AssetScanTemplate>> FindAsync(int? count, int? startIndex, string currentUser, string templateName, CancellationToken cancellationToken);

        Task<IReadOnlyList<AssetScanTemplate>> FindAsync(IReadOnlyCollection<Guid> ids,
           CancellationToken cancellationToken);

        Task<IReadOnlyList<AssetScanTemplate>> FindAsync(string currentUser,
            CancellationToken cancellationToken);

        /// <summary>
        /// Lists the named entities tied to a template, for checking before it is deleted.
        /// </summary>
        Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(
            int assetScanTemplateId, CancellationToken cancellationToken);

        Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int templateId,
            CancellationToken cancellationToken);

        #endregion
    }
}
