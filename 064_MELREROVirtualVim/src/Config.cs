namespace MELRERO.Virtual.Vim
{
    using System.Linq;
    using VMware.Vim;

    /// <summary>
    ///     Provides access to various configuration settings for a machine instance, including its
    ///     hardware, files, and some other miscellaneous aspects.
    /// </summary>
    public sealed class Config
    {
        #region Non-Public Members

        /// <summary>
        /// No null check on construction; every property dereferences this object.
        /// </summary>
        private readonly VirtualMachineConfigInfo _configInfo;

        #endregion

        #region Constructors

        internal Config(VirtualMachineConfigInfo configInfo)
        {
            _configInfo = configInfo;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the number of CPUs allocated to this virtual machine.
        /// </summary>
        /// <value>
        ///     An integral number representing the number of CPUs allocated to the virtual machine from the
        ///     configuration; unless something is wrong with the configuration, the value should not be
        ///     any less than 1.
        /// </value>
        public int CpuCount
        {
            get
            {
                // Read directly from hardware; any value below 1 would point to a broken
                // configuration.
                return _configInfo.Hardware.NumCPU;
            }
        }

        /// <summary>
        ///     Gets the configured limit on the CPU utilization by this virtual machine in megahertz.
        /// </summary>
        /// <value>
        ///     An integral value representing the current <see cref="VirtualMachine.Limit"/> property value
        ///     belonging to the <see cref="VirtualMachine.CpuAllocation"/> property, if and only if a value for
        ///     the <see cref="VirtualMachine.CpuAllocation"/> property exists in the current virtual machine
        ///     configuration; otherwise, zero (0).
        /// </value>
        public long CpuLimit
        {
            get
            {
                // A missing CpuAllocation reads as 0, so callers cannot tell "no allocation" from
                // a limit of 0.
                return _configInfo.CpuAllocation?.Limit ?? 0;
            }
        }

        /// <summary>
        ///     Gets the image version of the virtual machine.
        /// </summary>
        /// <value>
        ///     The version number assigned to the image; may be <see langword="null"/>.
        /// </value>
        public string ImageVersion
        {
            get
            {
                return _configInfo.Version;
            }
        }

        /// <summary>
        ///     Gets the directory path where log files are stored for the virtual machine.
        /// </summary>
        /// <value>
        ///     An absolute directory path, relative to the root of the ESX hypervisor host; guaranteed
        ///     not to be <see langword="null"/> by the host if unset, but may be <see cref="string.Empty"/>.
        /// </value>
        public string LogDirectory
        {
            get
            {
                return _configInfo.Files.LogDirectory;
            }
        }

        /// <summary>
        ///     Gets the amount of memory, in MB, allocated to the virtual machine.
        /// </summary>
        public int MemoryAllocated
        {
            get
            {
                return _configInfo.Hardware.MemoryMB;
            }
        }

        /// <summary>
        ///     Gets the current memory utilization limit of this virtual machine in MB, as per its configuration.
        /// </summary>
        /// <value>
        ///     An integral value representing the current <see cref="VirtualMachine.Limit"/> property value
        ///     belonging to the <see cref="VirtualMachine.MemoryAllocation"/> property, if and only if a value for
        ///     the <see cref="VirtualMachine.MemoryAllocation"/> property exists in the current virtual machine
        ///     configuration; otherwise, zero (0).
        /// </value>
        /// <remarks>
        ///     If an ESX host machine ever exceeds 17592186044416L MB (or about 16777216.0 TB) of RAM or its distant
        ///     earth-bound successor, we will all likely be long past wonky ass 32-bit values.
        /// </remarks>
        public long MemoryLimit
        {
            get
            {
                // Limit is a long, so values above int range are kept; a missing allocation reads
                // as 0.
                return _configInfo.MemoryAllocation?.Limit ?? 0;
            }
        }

        /// <summary>
        ///     Gets the optional user notes regarding this virtual machine.
        /// </summary>
        /// <value>
        ///     Any optional text typed into the virtual applicance service interface with regard to the machine;
        ///     may be <see langword="null"/>.
        /// </value>
        public string Notes
        {
            get
            {
                return _configInfo.Annotation;
            }
        }

        /// <summary>
        ///     Gets the operating system reported to have been assigned for this virtual machine instance.
        /// </summary>
        /// <value>
        ///     The name of the operating system, as reported or assumed from the guest agent, host system
        ///     configuration, or some other source; may be <see langword="null"/>.
        /// </value>
        public string ReportedOS
        {
            get
            {
                return _configInfo.GuestFullName;
            }
        }

        /// <summary>
        ///     Gets the directory where snapshot files are located.
        /// </summary>
        /// <value>
        ///     An absolute directory path, relative to the root of the ESX hypervisor host; guaranteed
        ///     not to be <see langword="null"/> by the host if unset, but may be <see cref="string.Empty"/>.
        /// </value>
        public string SnapshotDirectory
        {
            get
            {
                return _configInfo.Files.SnapshotDirectory;
            }
        }

        /// <summary>
        ///     Gets the directory in which suspend state files are kept.
        /// </summary>
        /// <value>
        ///     An absolute directory path, relative to the root of the ESX hypervisor host; guaranteed
        ///     not to be <see langword="null"/> by the host if unset, but may be <see cref="string.Empty"/>.
        /// </value>
        public string SuspendDirectory
        {
            get
            {
                return _configInfo.Files.SuspendDirectory;
            }
        }

        /// <summary>
        ///     Gets a value indicating if this configuration represents a template.
        /// </summary>
        /// <value>
        ///     <see langword="true"/> if the configuration represents a virtual machine template; otherwise,
        ///     <see langword="false"/>.
        /// </value>
        public bool Template
        {
            get
            {
                return _configInfo.Template;
            }
        }

        /// <summary>
        ///     Gets a value indicating if VMware Tools is installed on the guest or not.
        /// </summary>
        /// <value>
        ///     <see langword="true"/> if the guest has VMware Tools installed; otherwise, <see langword="false"/>.
        /// </value>
        public bool ToolsInstalled
        {
            get
            {
                // True only when Tools info exists and ToolsVersion has a value; a reported
                // version of 0 still counts as installed.
                return _configInfo.Tools?.ToolsVersion.HasValue ?? false;
            }
        }

        /// <summary>
        ///     Gets the version of VMware Tools installed on the guest.
        /// </summary>
        public int ToolsVersion
        {
            get
            {
                // Returns 0 when Tools info or its version is missing, so 0 also means "not
                // installed".
                return _configInfo.Tools?.ToolsVersion ?? 0;
            }
        }

        /// <summary>
        ///     Gets the amount of total available space in KB across all available volumes on the guest.
        /// </summary>
        public long TotalDiskSpaceKB
        {
            get
            {
                // Sums capacity over VirtualDisk devices only; two disks of 1048576 KB give
                // 2097152 KB. Other device types are skipped.
                return _configInfo.Hardware.Device.OfType<VirtualDisk>().Sum(virtualDisk => virtualDisk.CapacityInKB);
            }
        }

        /// <summary>
        ///     Gets a custom string holding a unique user identifier assigned to this virtual machine instance.
        /// </summary>
        /// <value>
        ///     A string representing an arbitrary user significant identifier presumably given to the virtual
        ///     machine whose configuration this instance represents; <see langword="null"/>.
        /// </value>
        public string Uuid
        {
            get
            {
                return _configInfo.Uuid;
            }
        }

        /// <summary>
        ///     Gets the path to the virtual machine's config file.
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the path to the .vmx file.
        /// </value>
        public string VmxPath
        {
            get
            {
                return _configInfo.Files.VmPathName;
            }
        }

        #endregion
    }
}
