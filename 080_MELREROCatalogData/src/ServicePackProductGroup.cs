namespace MELRERO.CatalogData
{
    using Core.Collections.Generic;
    using Data.CatalogData;
    using Data.CatalogData.Assessment;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Convenience type to represent a product and associated service pack group.
    /// </summary>
    [DebuggerDisplay("Name = {ProductAlias}")]
    public sealed class ServicePackProductGroup
    {
        private readonly IReadOnlyCollection<DeployableProduct> _associatedProducts;
        private readonly DeployableProduct _product;
        private readonly ProductVersion _productVersion;

        /// <summary>
        /// No argument checks are done here; ProductAlias and ServicePacks throw if the version or
        /// product is null.
        /// </summary>
        internal ServicePackProductGroup(ProductVersion productVersion, DeployableProduct product, IReadOnlyCollection<DeployableProduct> associatedProducts)
        {
            _productVersion = productVersion;
            _product = product;
            _associatedProducts = associatedProducts;
        }

        /// <summary>
        /// Gets all deployable catalog products associated with this service pack group, including
        /// not-persisted products.
        /// </summary>
        public IReadOnlyCollection<DeployableProduct> AssociatedProducts
        {
            get { return _associatedProducts; }
        }

        /// <summary>
        /// Gets the deployable product which represents this service pack group.
        /// </summary>
        public DeployableProduct Product
        {
            get { return _product; }
        }

        /// <summary>
        /// Gets the product alias which corresponds to the name of the main product.
        /// </summary>
        public string ProductAlias
        {
            // The alias comes from the product version, not from the representative product's own
            // name.
            get { return _productVersion.Alias; }
        }

        /// <summary>
        /// Gets the specific version for the given product version (i.e. 2003, 2003 R2 and so on)
        /// </summary>
        public ProductVersion ProductVersion
        {
            get { return _productVersion; }
        }

        /// <summary>
        /// Gets all available service packs for the given product.
        /// </summary>
        /// <value>A read-only collection of service pack entities.</value>
        public IReadOnlyCollection<ServicePackEntity> ServicePacks
        {
            // The service packs are those of the representative product only, not the union across
            // all associated products.
            get { return _product.CatalogProduct.ServicePacks.AsReadOnlyCollection(); }
        }
    }
}
