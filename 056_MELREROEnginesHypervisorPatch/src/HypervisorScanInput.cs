using System;
using MELRERO.Core;
using MELRERO.Engines.HypervisorPatch.Data;
using MELRERO.Virtual.Vim;

namespace MELRERO.Engines.HypervisorPatch
{
    using Catalog = MELRERO.Engines.HypervisorPatch.Data.Catalog;

    /// <summary>
    /// Defines a scan
    /// </summary>
    public sealed class HypervisorScanInput
    {
        /// <summary>
        /// The proxy is fixed at construction and exposed only internally; callers outside this
        /// assembly cannot reach the host connection through a scan input.
        /// </summary>
        private readonly HostProxy _hostProxy;
        private readonly HostSystem _hostSystem;
        private readonly VirtualInventoryModel _inventoryModel;
        private readonly Uri _metadataUri;
        /// <summary>
        /// The catalog is the one mutable field, so it can be supplied after construction; every
        /// other input is set once and never changes.
        /// </summary>
        private Catalog _catalog;

        /// <summary>
        /// Initializes a new instance of the <see cref="HypervisorScanInput"/> class.
        /// </summary>
        /// <param name="inventoryModel">Virtualization environment containing hosts and attached data</param>
        /// <param name="metadataUri">URI of metadata catalog</param>
        /// <param name="catalog">Product catalog</param>
        /// <param name="hostSystem">target host</param>
        /// <param name="hostProxy"></param>
        /// <exception cref="System.ArgumentNullException">inventoryModel</exception>
        /// <exception cref="System.ArgumentNullException">metadataUri</exception>
        /// <exception cref="System.ArgumentNullException">hostSystem</exception>
        public HypervisorScanInput(VirtualInventoryModel inventoryModel, Uri metadataUri, Catalog catalog, HostSystem hostSystem, HostProxy hostProxy)
        {
            // Only the inventory model, metadata URI and host are checked; catalog and hostProxy
            // may be null, so readers of Catalog and HostProxy must allow for that.
            Argument.NotNull(inventoryModel, "inventoryModel");
            Argument.NotNull(metadataUri, "metadataUri");
            Argument.NotNull(hostSystem, "hostSystem");
            _inventoryModel = inventoryModel;
            _metadataUri = metadataUri;
            _hostSystem = hostSystem;
            _catalog = catalog;
            _hostProxy = hostProxy;
        }

        /// <summary>
        /// Gets the product catalog.
        /// </summary>
        /// <value>Product catalog.</value>
        public Catalog Catalog
        {
            // The setter accepts null as well, so a catalog assigned earlier can be cleared again.
            get { return _catalog; }
            set { _catalog = value; }
        }

        /// <summary>
        /// Gets the underlying <see cref="HostProxy"/>, which may be used to stage and or install MELRERO Pack files.
        /// </summary>
        /// <value>The proxy.</value>
        internal HostProxy HostProxy
        {
            get { return _hostProxy; }
        }

        /// <summary>
        /// Gets the <see cref="HostSystem"/> against which to scan.
        /// </summary>
        /// <value>The host system against which the scan was executed.</value>
        public HostSystem HostSystem
        {
            get { return _hostSystem; }
        }

        /// <summary>
        /// Gets the URI of the metadata catalog.
        /// </summary>
        /// <value>URI of metadata catalog.</value>
        public Uri MetadataUri
        {
            get { return _metadataUri; }
        }

        /// <summary>
        /// Gets the virtualization environment containing hosts and attached data.
        /// </summary>
        /// <value>Virtualization environment containing hosts and attached data.</value>
        public VirtualInventoryModel VirtualInventoryModel
        {
            get { return _inventoryModel; }
        }
    }
}
