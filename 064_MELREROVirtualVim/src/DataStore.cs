namespace MELRERO.Virtual.Vim
{
    using System;
    using global::VMware.Vim;

    /// <summary>
    ///     Represents a series of system-level properties around a VMware ESXi datastore.
    /// </summary>
    public sealed class DataStore
    {
        #region Private Members

        /// <summary>
        /// No null check on construction; every property dereferences this view.
        /// </summary>
        private readonly global::VMware.Vim.Datastore _dataStore;

        #endregion

        #region Constructors

        internal DataStore(global::VMware.Vim.Datastore dataStore)
        {
            _dataStore = dataStore;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets a value indicating if the datastore is presently accessible.
        /// </summary>
        /// <value>
        ///     <see langword="true"/> if the datastore is accessible; otherwise, <see langword="false"/>.
        /// </value>
        public bool Accessible
        {
            get
            {
                return _dataStore.Summary.Accessible;
            }
        }

        /// <summary>
        ///     Gets the amount of available space not otherwise reserved on the datastore.
        /// </summary>
        /// <value>
        ///     In MB, the total amount of free space on the datastore.
        /// </value>
        public int AvailableDiskSpaceMB
        {
            get
            {
                // Bytes to MB divides by 1024^2 and rounds; 1610612736 bytes gives 1536. The int
                // cast overflows past about 2 PB of free space.
                return (int)Math.Round(_dataStore.Summary.FreeSpace / Math.Pow(1024, 2.0));
            }
        }

        /// <summary>
        ///     Gets a string representing the datastore name.
        /// </summary>
        /// <value>
        ///     A string containing the name assigned to the datastore.
        /// </value>
        public string Name
        {
            get
            {
                return _dataStore.Summary.Name;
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
            // Refreshes the cached view data; property reads before this return the values from
            // the last fetch.
            _dataStore.UpdateViewData();
        }

        #endregion
    }
}
