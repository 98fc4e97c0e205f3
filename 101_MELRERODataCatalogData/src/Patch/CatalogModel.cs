/*
 * Two contracts for the patch catalog. ICatalogPatchModel is the read side, giving bulletins,
 * patches, products, CVEs, IAVA data and the deployment model, most of them looked up by id or
 * uid. ICatalogUpdateRepository is the write side: it stores a definition model and reports the
 * stored catalog version, the definition ages and any incomplete definitions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.Data.CatalogData.Patch
{
    public interface ICatalogPatchModel
    {
        Version ContentVersion { get; }

        string CveLinkFormat { get; }

        System.Collections.Generic.IReadOnlyCollection<Cve> Cves { get; }

        IDeploymentCatalogModel Deployment { get; }

        System.Collections.Generic.IReadOnlyCollection<ProductWithServicePacks> DetectableProductsWithServicePacks { get; }

        IavaModel IavaModel { get; }

        /// <summary>
        /// A bulletin can be found either by its bulletin id or by a patch uid.
        /// </summary>
        Bulletin FindBulletin(String bulletinId);

        Bulletin FindBulletin(Guid patchUid);

        System.Collections.Generic.IReadOnlyCollection<Cve> FindCveIdsByPatchId(Guid patchUid);

        System.Collections.Generic.IReadOnlyCollection<DetectableProduct> FindDetectableProducts();

        PatchMetadata FindPatch(Guid patchUid);

        ProductWithServicePacks FindProduct(Guid productUid);

        System.Collections.Generic.IReadOnlyCollection<PatchMetadata> SelectAllPatches();
    }

    /// <summary>
    /// Shares its name with the Nix repository interface, so the namespace decides which one is
    /// meant.
    /// </summary>
    public interface ICatalogUpdateRepository : IRepository
    {
        Task AddOrUpdateAsync(CatalogDefinitionModel definitionModel, CancellationToken cancellationToken);

        Task<CatalogVersion> FindCatalogVersionAsync(CancellationToken cancellationToken);

        Task<DefinitionAge> FindDefinitionAgesAsync(CancellationToken cancellationToken);

        Task<IncompleteDefinitionModel> FindIncompleteDefinitionsAsync(CancellationToken cancellationToken);
    }
}
