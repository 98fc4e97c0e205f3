/*
 * Holds the service pack, product and patch rows linked to a set of result documents. SelectAsync
 * loads them on a connection the caller has already opened. It runs two queries in turn: the first
 * returns service-pack-to-product links with their products and service packs, and the second
 * returns patch-to-product links with their patches. The five lists are stored and exposed as
 * loaded, for the export model to build product levels from.
 */
using System;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.ServicePacks.DbAccess;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Patches.Results
{
    internal sealed class PatchProductLevelModel
    {
        private readonly IList<LinkPatchProductAccessor> _linkPatchProductLevelAccessors;
        private readonly IList<LinkSPProductAccessor> _linkSpProductAccessors;
        private readonly IList<PatchesAccessor> _patchAccessors;
        private readonly IList<ProductsAccessor> _productsAccessors;
        private readonly IList<ServicePacksAccessor> _servicePacksAccessors;

        /// <summary>
        /// Private, so instances come only from SelectAsync; the lists are kept by reference.
        /// </summary>
        private PatchProductLevelModel(
            IList<LinkSPProductAccessor> linkSpProductAccessors,
            IList<ProductsAccessor> productsAccessors,
            IList<ServicePacksAccessor> servicePacksAccessors,
            IList<LinkPatchProductAccessor> linkPatchProductLevelAccessors,
            IList<PatchesAccessor> patchAccessors)
        {
            _linkSpProductAccessors = linkSpProductAccessors;
            _productsAccessors = productsAccessors;
            _servicePacksAccessors = servicePacksAccessors;
            _linkPatchProductLevelAccessors = linkPatchProductLevelAccessors;
            _patchAccessors = patchAccessors;
        }

        /// <summary>
        /// Exposes the stored list itself, so any change made through it is seen by every reader of
        /// this model.
        /// </summary>
        internal IList<LinkPatchProductAccessor> LinkPatchProductLevelAccessors
        {
            get { return _linkPatchProductLevelAccessors; }
        }

        internal IList<LinkSPProductAccessor> LinkSpProductAccessors
        {
            get { return _linkSpProductAccessors; }
        }

        internal IList<PatchesAccessor> PatchAccessors
        {
            get { return _patchAccessors; }
        }

        internal IList<ProductsAccessor> ProductAccessors
        {
            get { return _productsAccessors; }
        }

        internal IList<ServicePacksAccessor> ServicePacksAccessors
        {
            get { return _servicePacksAccessors; }
        }

        /// <summary>
        /// Expects conn to be open already and neither opens nor disposes it. Both queries use the
        /// same documentIds, one after the other.
        /// </summary>
        internal static async Task<PatchProductLevelModel> SelectAsync(Connection conn, UidCollection documentIds, CancellationToken cancellationToken)
        {
            // First query: service-pack-to-product links, with their products and service packs.
            var linkSPProductPersistManager = new LinkSPProductPersistManager(conn);

            (var linkSPProducts, var products, var servicePacks) =
                    await linkSPProductPersistManager.SelectByDocumentIdsAsync(documentIds, cancellationToken).ConfigureAwait(false);

            // Second query: patch-to-product links and the patches.
            var linkPatchProductPersistManager = new LinkPatchProductPersistManager(conn);
            (var linkPatchProducts, var patches) =
                    await linkPatchProductPersistManager.SelectByDocumentIdsAsync(documentIds, cancellationToken).ConfigureAwait(false);

            // The constructor takes the lists in a different order from the order the queries
            // return them, so arguments must be matched by name here.
            return new PatchProductLevelModel(linkSPProducts, products, servicePacks, linkPatchProducts, patches);
        }
    }
}
