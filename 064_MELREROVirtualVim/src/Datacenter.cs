namespace MELRERO.Virtual.Vim
{
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Core;
    using VMware.Vim;

    /// <summary>
    ///     Provides a wrapper class for accessing datacenter-level information from ESXi hosts.
    /// </summary>
    public sealed class Datacenter
    {
        #region Non-Public Members

        /// <summary>
        /// Only the SDK datacenter is kept; the model argument is checked but not stored.
        /// </summary>
        private readonly VMware.Vim.Datacenter          _datacenter;
        /// <summary>
        /// Cached on first read; later datastore changes are not seen by this instance.
        /// </summary>
        private          IEnumerable<DataStore>         _datastores;

        #endregion

        #region Constructors

        internal Datacenter(VMware.Vim.Datacenter datacenter, VirtualInventoryModel model)
        {
            Argument.NotNull(datacenter, nameof(datacenter));
            Argument.NotNull(model, nameof(model));
            _datacenter = datacenter;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the amount of free disk space in MB throughout all datastores in the datacenter.
        /// </summary>
        /// <value>
        ///     An integral value providing the accumulated total free disk space within all non-zero-sized datastores
        ///     in the datacenter, in MB.
        /// </value>
        public double AvailableDiskSpaceMB
        {
            get
            {
                // Sums the per-datastore MB values, which are each rounded already, so the total
                // can drift by up to 0.5 MB per datastore.
                return DataStores.Sum(datastore => datastore.AvailableDiskSpaceMB);
            }
        }

        /// <summary>
        ///     Gets a <see cref="IEnumerable{T}"/> representing the datastores that are attached to
        ///     this datacenter.
        /// </summary>
        public IEnumerable<DataStore> DataStores
        {
            get
            {
                // One GetViews call fetches all datastores; the list is materialized so the views
                // are not fetched again on each enumeration.
                return _datastores ?? (_datastores = _datacenter.Client.GetViews(_datacenter.Datastore, null)
                                                                .Select(view => new DataStore((global::VMware.Vim.Datastore)view)).ToList());
            }
        }

        /// <summary>
        ///     Gets the name assigned to the datacenter.
        /// </summary>
        public string Name
        {
            get
            {
                return _datacenter.Name;
            }
        }

        #endregion
    }
}
