namespace MELRERO.Engines.HypervisorPatch.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents a hypervisor supported by a catalog
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes")]
    public sealed class SupportedHypervisor
    {
        private readonly string _locale;
        private readonly Uri _metadataUri;
        private readonly string _productLineId;
        private readonly string _productVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportedHypervisor" /> class.
        /// </summary>
        /// <param name="productLineId">The product line id.</param>
        /// <param name="productVersion">The product version.</param>
        /// <param name="locale">The locale.</param>
        /// <param name="metadataUri">The metadata URI.</param>
        public SupportedHypervisor(string productLineId, string productVersion, string locale, Uri metadataUri)
        {
            // Values are stored as given, with no validation, so any of them may be null.
            _productLineId = productLineId;
            _productVersion = productVersion;
            _locale = locale;
            _metadataUri = metadataUri;
        }

        /// <summary>
        /// Gets the locale.
        /// </summary>
        /// <value>The locale.</value>
        public string Locale
        {
            get { return _locale; }
        }

        /// <summary>
        /// Gets the metadata URI.
        /// </summary>
        /// <value>The metadata URI.</value>
        public Uri MetadataUri
        {
            get { return _metadataUri; }
        }

        /// <summary>
        /// Gets the product line id.
        /// </summary>
        /// <value>The product line id.</value>
        public string ProductLineId
        {
            get { return _productLineId; }
        }

        /// <summary>
        /// Gets the product version.
        /// </summary>
        /// <value>The product version.</value>
        public string ProductVersion
        {
            get { return _productVersion; }
        }
    }
}
