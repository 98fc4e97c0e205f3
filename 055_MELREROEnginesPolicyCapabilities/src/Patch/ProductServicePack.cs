using MELRERO.Core;
using System;
using MELRERO.Engines.Policy.Capabilities.Properties;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Represents product service pack options.
    /// </summary>
    public sealed class ProductServicePack
    {
        private readonly int _approvedOrdinal;
        private readonly string _approvedServicePackName;
        private readonly int _productId;
        private readonly bool _useLatest;

        /// <summary>
        /// Initializes a new instance of the ProductServicePack class.
        /// </summary>
        /// <param name="productId">Product id.</param>
        /// <param name="useLatest">Whether or not to use to the latest service pack.</param>
        public ProductServicePack(int productId, bool useLatest)
        {
            _productId = productId;
            // -1 marks that no specific service pack was approved, so WriteTo leaves out the
            // ordinal and name, and the name stays null.
            _approvedOrdinal = -1;
            _useLatest = useLatest;
        }

        /// <summary>
        /// Initializes a new instance of the ProductServicePack class.
        /// </summary>
        /// <param name="productId">Product id.</param>
        /// <param name="approvedOrdinal">Approved service pack file id.</param>
        /// <param name="approvedServicePackName">Approved service pack file name.</param>
        /// <param name="useLatest">Whether or not to use to the latest service pack.</param>
        public ProductServicePack(int productId, int approvedOrdinal, string approvedServicePackName, bool useLatest)
        {
            // -1 is allowed here and means no specific approval, but the name must still be given.
            if (approvedOrdinal < -1)
                throw new ArgumentOutOfRangeException(nameof(approvedOrdinal), approvedOrdinal,
                    Resources.InvalidApprovedOrdinal);

            Argument.NotNullOrEmpty(approvedServicePackName, nameof(approvedServicePackName));
            _productId = productId;
            _approvedOrdinal = approvedOrdinal;
            _approvedServicePackName = approvedServicePackName;
            _useLatest = useLatest;
        }

        /// <summary>
        /// Gets the agents approved service pack file id.
        /// </summary>
        public int ApprovedOrdinal => _approvedOrdinal;

        /// <summary>
        /// Gets the approved service pack file name.
        /// </summary>
        public string ApprovedServicePackName => _approvedServicePackName;

        /// <summary>
        /// Gets the product id.
        /// </summary>
        public int ProductId => _productId;

        /// <summary>
        /// Gets a value that indicates whether or not to use the latest service pack.
        /// </summary>
        public bool UseLatest => _useLatest;
    }
}
