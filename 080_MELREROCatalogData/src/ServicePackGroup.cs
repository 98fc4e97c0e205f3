namespace MELRERO.CatalogData
{
    using Core;
    using Data.CatalogData;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A convenience type to organize a Service Pack Product Group and Deployable Service Packs.
    /// </summary>
    public sealed class ServicePackGroup : IEquatable<ServicePackGroup>
    {
        private readonly List<ServicePackEntity> _deployableServicePacks = new List<ServicePackEntity>();
        private readonly string _latestServicePack;
        private readonly ServicePackProductGroup _packagingGroup;
        private readonly string _productName;

        internal ServicePackGroup(ServicePackProductGroup packagingGroup, ILookup<Guid, DeploymentServicePack> deployableById)
        {
            // Both arguments are checked here because the field setup below dereferences them
            // straight away.
            Argument.NotNull(packagingGroup, "packagingGroup");
            Argument.NotNull(deployableById, "deployableById");

            _packagingGroup = packagingGroup;
            _productName = packagingGroup.ProductAlias;
            // First() throws when the group has no service packs, so every group passed in must
            // have at least one. The latest is the highest Ordinal, for example "SP3" with Ordinal
            // 3 over "SP1" with Ordinal 1.
            _latestServicePack = _packagingGroup.ServicePacks.OrderByDescending(entity => entity.Ordinal).First().Name;

            // Only packs listed in the deployable lookup are kept, and "GOLD" (any case) is always
            // dropped. They are sorted by logical string order, so "SP2" comes before "SP10".
            _deployableServicePacks.AddRange(_packagingGroup.ServicePacks.Where(sp => !string.Equals(sp.Name, "GOLD", StringComparison.OrdinalIgnoreCase) && deployableById.Contains(sp.Uid)).OrderBy(sp => sp.Name, LogicalStringComparer.Default));
        }

        /// <summary>
        /// Gets a read-only view of all service packs, both deployable and not, for the given product.
        /// </summary>
        public IReadOnlyCollection<ServicePackEntity> AllServicePacks
        {
            get { return _packagingGroup.ServicePacks; }
        }

        /// <summary>
        /// Gets a read-only view of all service packs that are deployable which fall within this 
        /// service pack's suport cycle.
        /// </summary>
        public IReadOnlyList<ServicePackEntity> DeployableServicePacks
        {
            get { return _deployableServicePacks; }
        }

        /// <summary>
        /// Returns a <see cref="bool"/> value indicating whether this
        /// <see cref="ServicePackGroup"/> has any downloadable service.
        /// </summary>
        public bool HasDownloadableServicePacks
        {
            get { return _deployableServicePacks.Count > 0; }
        }

        /// <summary>
        /// Gets the latest service pack for this product.
        /// </summary>
        /// <value>The latest service pack found for this product.</value>
        public string LatestServicePack
        {
            get { return _latestServicePack; }
        }

        /// <summary>
        /// Gets the packaging information related to this service pack group.
        /// </summary>
        /// <value>The service pask product group.</value>
        public ServicePackProductGroup PackagingGroup
        {
            get { return _packagingGroup; }
        }

        /// <summary>
        /// Gets the name of the product.
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
        }

        /// <summary>
        /// Gets the unique identifier of the product .
        /// </summary>
        /// <value>The unique identifier of the product.</value>
        public Guid ProductUid
        {
            get { return _packagingGroup.Product.ProductUid; }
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
            return Equals(obj as ServicePackGroup);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses the product Uid, the same key Equals compares, so equal groups always
            // hash alike.
            return ProductUid.GetHashCode();
        }

        /// <summary>
        /// Converts this instance to a <see cref="string"/> value that represents
        /// the service pack group.
        /// </summary>
        /// <returns>The name of the product.</returns>
        public override string ToString()
        {
            return _productName;
        }

        /// <summary> 
        /// Returns a <see cref="bool"/> value indicating whether
        /// a specified value is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="ServicePackGroup"/> to compare to this instance.</param>
        /// <returns>
        /// A <see cref="bool"/> value indicating whether a specified value is
        /// equal to this instance.
        /// </returns>
        public bool Equals(ServicePackGroup other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            else if (other == null)
            {
                return false;
            }

            // Two groups with the same product Uid are equal even if their deployable service pack
            // lists differ.
            return ProductUid == other.ProductUid;
        }
    }
}
