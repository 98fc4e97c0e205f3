namespace MELRERO.Virtual.Vim
{
    using System.Linq;
    using MELRERO.Core;
    using VMware.Vim;

    /// <summary>
    ///     Provides access to a folder defined for the VMware ESXi Server instance.
    /// </summary>
    public sealed class Folder
    {
        #region Non-Public Members

        private readonly global::VMware.Vim.Folder        _folder;
        /// <summary>
        /// None doubles as "not yet computed", so a folder with no recognized child types
        /// recomputes on every read.
        /// </summary>
        private          InventoryItemEntityTypes         _childTypes;

        #endregion

        #region Constructors

        internal Folder(global::VMware.Vim.Folder folder)
        {
            Argument.NotNull(folder, nameof(folder));
            _folder = folder;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets a value identifying the types of inventory items this folder can contain.
        /// </summary>
        /// <value>
        ///     One or more types of inventory items which can appear in this folder.
        /// </value>
        public InventoryItemEntityTypes ChildTypes
        {
            get
            {
                // Flags are computed once from ChildType and then cached.
                if (_childTypes == InventoryItemEntityTypes.None) {
                    // Matching is exact against the ChildType array entries; host and virtual machine entries ignore case.
                    if (_folder.ChildType.Contains(@"ComputeResource")) {
                        _childTypes |= InventoryItemEntityTypes.Cluster;
                    }

                    if (_folder.ChildType.Contains(@"Datacenter")) {
                        _childTypes |= InventoryItemEntityTypes.Datacenter;
                    }

                    if (_folder.ChildType.Contains(@"Folder")) {
                        _childTypes |= InventoryItemEntityTypes.Folder;
                    }

                    if (_folder.ChildType.Contains(@"Hostsystem", System.StringComparer.OrdinalIgnoreCase)) {
                        _childTypes |= InventoryItemEntityTypes.Hypervisor;
                    }

                    if (_folder.ChildType.Contains(@"Virtualmachine", System.StringComparer.OrdinalIgnoreCase)) {
                        _childTypes |= InventoryItemEntityTypes.VirtualMachine;
                    }
                }

                return _childTypes;
            }
        }

        /// <summary>
        ///     Gets the name of the folder.
        /// </summary>
        /// <value>
        ///     The managed object name of the folder inventory item.
        /// </value>
        public string Name
        {
            get
            {
                return _folder.Name;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Flushes the data cache which is otherwise used instead of pinging the ESX host on every
        ///     request for every property value.
        /// </summary>
        public void Flush()
        {
            // Refreshes the view data; ChildTypes stays cached and is not recomputed.
            _folder.UpdateViewData();
        }

        #endregion
    }
}
