namespace MELRERO.CatalogData
{
    using Core;
    using Data.CatalogData;
    using Data.CatalogData.Assessment;
    using Data.Protect.Patches;
    using MELRERO.Core.Collections.Generic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Convenience type that organizes detectable products and service pack information.
    /// </summary>
    public sealed class ServicePackGroupModel
    {
        private readonly ILookup<Guid, DeploymentServicePack> _deployableById;
        private readonly ServicePackProductGroup[] _groups;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServicePackGroupModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="availableProducts">The available products.</param>
        internal ServicePackGroupModel(WindowsPatchCatalog model, IReadOnlyCollection<Product> availableProducts)
        {
            // The lookup is keyed by Uid, so several deployable packs can share a key, and
            // Contains is false for unknown keys rather than throwing.
            _deployableById = model.Deployment.SelectAllDeployableServicePacks().ToLookup(dsp => dsp.Uid);
            var allDeployable = FindDeployable(model, availableProducts);
            // Groups are built from the filtered, sorted deployable products, so their order
            // follows logical product-name order.
            _groups = BuildGroups(model, allDeployable);
        }

        /// <summary>
        /// Gets a lookup in which keys are products with service packs that may be
        /// deployed.
        /// </summary>
        /// <value>An <see cref="ILookup{TKey, TValue}"/> indexed by Guid.</value>
        public ILookup<Guid, DeploymentServicePack> DeployableById
        {
            get { return _deployableById; }
        }

        /// <summary>
        /// Gets the service pack product groups built from the deployable products.
        /// </summary>
        public IReadOnlyList<ServicePackProductGroup> Groups
        {
            get { return _groups; }
        }

        /// <summary>
        /// Retrieves a read-only list of service pack groups based on deployable conditions.
        /// </summary>
        /// <returns>A read-only collection of deployable service pack product groups.</returns>
        public IReadOnlyList<ServicePackGroup> GetDeployableServicePackGroups()
        {
            // Groups with no deployable non-GOLD packs are left out, so the result can be empty
            // even when Groups is not.
            return _groups.Select(group => new ServicePackGroup(group, DeployableById)).Where(group => group.HasDownloadableServicePacks).ToArray();
        }

        private static ServicePackProductGroup[] BuildGroups(WindowsPatchCatalog model, DeployableProduct[] allDeployable)
        {
            var packagingGroups = new List<ServicePackProductGroup>();

            // Products are grouped by VersionId; products with no VersionId all end up together in
            // one null-keyed group.
            foreach (var group in allDeployable.GroupBy(product => product.CatalogProduct.VersionId))
            {
                var groupedProducts = group.ToArray();
                // A null VersionId is looked up as 0 through GetValueOrDefault.
                var productVersion = model.FindProductVersion(groupedProducts[0].CatalogProduct.VersionId.GetValueOrDefault());
                DeployableProduct representativeProduct = null;

                foreach (var groupedProduct in groupedProducts)
                {
                    // The shortest product name represents the group; on a tie the first one wins,
                    // which is the logical-sort order. For example "Office 2003" is chosen over
                    // "Office 2003 Professional".
                    if (representativeProduct == null || groupedProduct.ProductName.Length < representativeProduct.ProductName.Length)
                    {
                        representativeProduct = groupedProduct;
                    }
                }

                packagingGroups.Add(new ServicePackProductGroup(productVersion, representativeProduct, groupedProducts));
            }

            return packagingGroups.ToArray();
        }

        private static DeployableProduct[] FindDeployable(WindowsPatchCatalog model, IEnumerable<Product> availableProducts)
        {
            return model.SelectAllDetectableProducts()
                .Join(
                    availableProducts,
                    detectable => detectable.Uid,
                    persisted => persisted.Uid ?? Guid.Empty,
                    (detectable, persisted) => new DeployableProduct(persisted.Id, detectable))
                .AsReadOnlyList()
                .Where(dp => dp.CatalogProduct.ServicePacks.Count > 1 && !string.Equals(dp.CatalogProduct.ServicePacks.OrderByDescending(sp => sp.Ordinal).First().Name, "GOLD", StringComparison.OrdinalIgnoreCase))
                .OrderBy(p => p.CatalogProduct.ProductName, LogicalStringComparer.Default)
                .ToArray();
        }
    }
}
