namespace MELRERO.Virtual.Vim
{
    using System.Collections.Generic;
    using VMware.Vim;

    /// <summary>
    ///     Defines an <see cref="Guest"/>, or wrapper which encapsulates details pertaining to a
    ///     VMware ESXi System Guest, a representation of the guest operating system that is running
    ///     per the virtual machine.
    /// </summary>
    public sealed class Guest
    {
        #region Non-Public Members

        private readonly GuestInfo              _guestInfo;
        /// <summary>
        /// Built once in the constructor; later changes to the guest disks are not reflected.
        /// </summary>
        private readonly List<DiskInfo>         _disks      = new List<DiskInfo>();

        #endregion

        #region Constructors

        internal Guest(GuestInfo guestInfo)
        {
            _guestInfo = guestInfo;

            // A guest without disk info, such as one without Tools reporting, leaves Disks empty
            // rather than null.
            if (_guestInfo.Disk != null) {
                foreach (GuestDiskInfo info in _guestInfo.Disk) {
                    _disks.Add(new DiskInfo(info));
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets a collection of volume/disk information found for the guest operating system.
        /// </summary>
        public IEnumerable<DiskInfo> Disks
        {
            get
            {
                return _disks;
            }
        }

        /// <summary>
        ///     Gets the value of the fully qualified domain name of this machine.
        /// </summary>
        public string DnsHostName
        {
            get
            {
                return _guestInfo.HostName;
            }
        }

        /// <summary>
        ///     Gets the IP address(es) of the guest operating system as retrieved by the guest operating system.
        /// </summary>
        public string IP
        {
            get
            {
                // The guest's primary address as one string; may be null when the guest reports
                // none.
                return _guestInfo.IpAddress;
            }
        }

        /// <summary>
        ///     Gets the full name of the guest operating system, as opposed to it being an obfuscated registry string
        ///     or whatever else might be used to identify the operating system.
        /// </summary>
        public string OSName
        {
            get
            {
                return _guestInfo.GuestFullName;
            }
        }

        #endregion
    }
}
