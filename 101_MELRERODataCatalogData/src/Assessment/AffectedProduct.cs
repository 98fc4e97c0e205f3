using System;
using System.Collections.Generic;

namespace MELRERO.Data.CatalogData.Assessment
{
    /// <summary>
    /// Defines an affected product in the product catalog.
    /// </summary>
    public sealed class AffectedProduct
    {
        #region Fields
        /// <summary>
        /// Stored as given, with no copy and no null check.
        /// </summary>
        private readonly IReadOnlyCollection<Guid> _applicableProductLevelUids;
        private readonly Guid _productUid;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AffectedProduct"/> class.
        /// </summary>
        /// <param name="productUid">The product uid.</param>
        /// <param name="applicableProductLevelUids">The product level uids.</param>
        public AffectedProduct(Guid productUid, IReadOnlyCollection<Guid> applicableProductLevelUids)
        {
            _productUid = productUid;
            _applicableProductLevelUids = applicableProductLevelUids;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the collection of applicable service packs for the product.
        /// </summary>
        public IReadOnlyCollection<Guid> ApplicableProductLevelIds => _applicableProductLevelUids;

        /// <summary>
        /// Gets the affected product guid.
        /// </summary>
        public Guid ProductUid => _productUid;
        #endregion
    }

    /// <summary>
    /// Pairs a product id with a service pack id and uses Tuple's value equality and hashing, so
    /// equal id pairs make equal keys.
    /// </summary>
    internal sealed class AffectedProductKey : Tuple<Guid, Guid>
    {
        internal AffectedProductKey(Guid productId, Guid servicePackId)
            : base(productId, servicePackId)
        {
        }
    }
}
