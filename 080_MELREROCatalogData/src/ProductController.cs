namespace MELRERO.CatalogData
{
    using BusinessObjects;
    using Data;
    using Data.Protect.Patches;
    using Data.CatalogData.Assessment;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides methods for manipulating products, such as querying the database.
    /// </summary>
    public static class ProductController
    {
        /// <summary>
        /// Gets the product identifier from products in the database.
        /// </summary>
        /// <param name="product">An instance of <see cref="ProductWithServicePacks"/> to lookup.</param>
        /// <returns>Task representing the operation.  Returns an instance of <see cref="Product"/> on success, or <c>null</c> on failure.</returns>
        public static Task<Product> GetProductIdFromProductsAsync(ProductWithServicePacks product)
        {
            // The lookup goes by product name, not Uid, so products whose names differ from the
            // database entry are not found. The query runs through RunOnDefaultAsync.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IProductRepository>().FindByNameAsync(product.ProductName, CancellationToken.None));
        }

        /// <summary>
        /// Select all products, both persisted and not, from the database.
        /// </summary>
        public static Task<IReadOnlyList<Product>> SelectAllProductsAsync()
        {
            // A new repository instance is created on each call; the query cannot be cancelled.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IProductRepository>().FindAllAsync(CancellationToken.None));
        }
    }
}
