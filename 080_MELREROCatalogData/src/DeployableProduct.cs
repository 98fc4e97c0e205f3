namespace MELRERO.CatalogData
{
    using Data.CatalogData.Assessment;
    using Data.Protect.Patches;
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Represents a 
    /// <see cref="Product"/> that may be assessed or remediated.
    /// </summary>
    [DebuggerDisplay("{ProductName}, Database ID = {Id}")]
    public sealed class DeployableProduct : IEquatable<DeployableProduct>
    {
        /// <summary>
        /// The database id is stored only for callers; equality and hashing ignore it.
        /// </summary>
        private readonly int _id;
        private readonly ProductWithServicePacks _catalogProduct;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeployableProduct"/> class.
        /// </summary>
        /// <param name="id">The database identifier.</param>
        /// <param name="catalogProduct">The catalog product.</param>
        internal DeployableProduct(int id, ProductWithServicePacks catalogProduct)
        {
            _id = id;
            _catalogProduct = catalogProduct;
        }

        /// <summary>
        /// Gets the catalog product.
        /// </summary>
        /// <value>The catalog product.</value>
        internal ProductWithServicePacks CatalogProduct
        {
            get { return _catalogProduct; }
        }

        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The database identifier.</value>
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets the name of the product.
        /// </summary>
        /// <value>The name of the product.</value>
        public string ProductName
        {
            get { return _catalogProduct.ProductName; }
        }

        /// <summary>
        /// Gets the product unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public Guid ProductUid
        {
            get { return _catalogProduct.Uid; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as DeployableProduct);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Hashing uses only the catalog product Uid, matching Equals, so two instances with
            // different database ids but the same Uid collide and compare equal.
            return _catalogProduct.Uid.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.Boolean"/> value indicating whether
        /// a specified value is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="DeployableProduct"/> to compare to this instance.</param>
        /// <returns>
        /// A <see cref="System.Boolean"/> value indicating whether a specified value is
        /// equal to this instance.
        /// </returns>
        public bool Equals(DeployableProduct other)
        {
            // The reference check also returns true when both are the same instance; a null other
            // gives false. Equality relies on the catalog product never being null.
            return ReferenceEquals(this, other) || (other != null && _catalogProduct.Uid == other._catalogProduct.Uid);
        }
    }
}
