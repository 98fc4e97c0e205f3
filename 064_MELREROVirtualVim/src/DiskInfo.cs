namespace MELRERO.Virtual.Vim
{
    using global::VMware.Vim;

    /// <summary>
    ///     Holds information about disk space and usage for a virtual machine disk volume; one object instance
    ///     is created for each volume that exists on the guest operating system.
    /// </summary>
    public sealed class DiskInfo
    {
        #region Non-Public Members

        /// <summary>
        /// Not null-checked; properties dereference it directly.
        /// </summary>
        private readonly GuestDiskInfo _diskInfo;

        #endregion

        #region Constructors

        internal DiskInfo(GuestDiskInfo diskInfo)
        {
            _diskInfo = diskInfo;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the total amount of allocated space, in kilobytes, for the volume.
        /// </summary>
        public long AllocatedSpace
        {
            get
            {
                // A missing capacity reads as 0 KB.
                return _diskInfo.Capacity ?? 0;
            }
        }

        /// <summary>
        ///     Gets the amount of free space, in kilobytes, available on the volume.
        /// </summary>
        public long FreeSpace
        {
            get
            {
                // A missing free space reads as 0 KB, which looks the same as a full volume.
                return _diskInfo.FreeSpace ?? 0;
            }
        }

        /// <summary>
        ///     Gets the path where the volume is mounted or for VMs on Windows OS,
        ///     the volume letter or UNC path.
        /// </summary>
        public string Path
        {
            get
            {
                return _diskInfo.DiskPath;
            }
        }

        #endregion
    }
}
