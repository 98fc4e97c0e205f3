using System;
using System.Diagnostics;

namespace MELRERO.Data.CatalogData.Assessment
{
    /// <summary>
    /// Defines a detectable product in the product catalog.
    /// </summary>
    [DebuggerDisplay("{BuildDisplayName()}")]
    public sealed class DetectableProduct
    {
        #region Fields

        /// <summary>
        /// All values are stored as given, with no validation.
        /// </summary>
        private readonly bool _custom;
        private readonly DateTime? _endOfLife;
        private readonly string _endOfLifeInformation;
        private readonly string _productName;
        private readonly string _servicePack;
        private readonly Guid _servicePackUid;
        private readonly Guid _uid;
        private readonly int? _vendorId;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectableProduct"/> class.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <param name="productName">Name of the product.</param>
        /// <param name="servicePack">The service pack.</param>
        /// <param name="servicePackUid">The service pack uid.</param>
        /// <param name="custom">if set to <c>true</c> [custom].</param>
        /// <param name="vendorId">The vendor identifier.</param>
        /// <param name="endOfLife">When EOL is/was for the product or <c>null</c> if not known/not applicable.</param>
        /// <param name="endOfLifeInformation">Additional information about EOL.</param>
        public DetectableProduct(Guid uid, string productName, string servicePack, Guid servicePackUid, bool custom, int? vendorId, DateTime? endOfLife, string endOfLifeInformation)
        {
            _uid = uid;
            _productName = productName;
            _servicePack = servicePack;
            _servicePackUid = servicePackUid;
            _custom = custom;
            _vendorId = vendorId;
            _endOfLife = endOfLife;
            _endOfLifeInformation = endOfLifeInformation;
        }
        #endregion

        #region Properties
        #region Public

        /// <summary>
        /// Gets a value indicating whether this <see cref="DetectableProduct"/> is custom.
        /// </summary>
        /// <value><c>true</c> if custom; otherwise, <c>false</c>.</value>
        public bool Custom => _custom;

        /// <summary>
        /// Gets when EOL is/was for the product or <c>null</c> if not known/not applicable.
        /// </summary>
        public DateTime? EndOfLife => _endOfLife;

        /// <summary>
        /// Gets additional information about EOL.
        /// </summary>
        public string EndOfLifeInformation => _endOfLifeInformation;

        /// <summary>
        /// Gets the name of the product.
        /// </summary>
        public string ProductName => _productName;

        /// <summary>
        /// Gets the service pack.
        /// </summary>
        public string ServicePack => _servicePack;

        /// <summary>
        /// Gets the service pack uid.
        /// </summary>
        public Guid ServicePackUid => _servicePackUid;

        /// <summary>
        /// Gets the Guid.
        /// </summary>
        public Guid Uid => _uid;

        /// <summary>
        /// Gets the vendor id.
        /// </summary>
        public int? VendorId => _vendorId;
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Builds the name of the display.
        /// </summary>
        /// <returns>A String containing an end user friendly name for the product.</returns>
        public string BuildDisplayName()
        {
            // A null service pack joins as empty, giving the name with a trailing space.
            return _productName + " " + _servicePack;
        }
        #endregion
    }
}
