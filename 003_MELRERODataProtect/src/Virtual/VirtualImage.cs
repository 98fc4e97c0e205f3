/*
 * Holds one virtual machine or template on top of a VirtualImageAccessor row. The public
 * constructor builds an image from discovered values with Id -1 and no hypervisor. Before
 * PrepareInsert copies the hypervisor id into the row, ApplyHypervisor must be called with a
 * hypervisor whose host name matches. Bind uses the private constructor to rebuild images from
 * stored rows, each paired with its hypervisor by id. Power state, IP address and ESX server name
 * are kept in fields; the other properties read through the accessor, converting nulls and units.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Virtual.DbAccess;

namespace MELRERO.Data.Protect.Virtual
{
    public sealed class VirtualImage : IMutable
    {
        public VirtualImage(
            string esxServerName,
            string name,
            string uuid,
            string inventoryPath,
            string vmxPath,
            int? numberOfCpus,
            int? memoryMB,
            long? totalDiskSpace,
            string osName,
            string hostName,
            IPAddress ipAddress,
            VirtualMachineState lastKnownPowerState,
            bool isTemplate,
            int? toolsVersion,
            ToolsVersionStatus? toolsVersionStatus,
            ToolsRunningStatus? toolsRunningStatus)
        {
            // Only these four strings are checked. vmxPath, osName and hostName may be null or
            // empty.
            Argument.NotNullOrEmpty(esxServerName, nameof(esxServerName));
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNullOrEmpty(uuid, nameof(uuid));
            Argument.NotNullOrEmpty(inventoryPath, nameof(inventoryPath));

            _esxServerName = esxServerName;

            _accessor = new VirtualImageAccessor
            {
                Id = -1,
                Name = name,
                Uuid = uuid,
                VmxPath = vmxPath,
                InventoryPath = inventoryPath,
                NumberOfCPUs = numberOfCpus,
                MemoryMB = memoryMB,
                TotalDiskSpace = totalDiskSpace,
                OsName = osName,
                LastKnownPowerState = (byte)lastKnownPowerState,
                Hostname = hostName
            };

            // The address is stored as raw bytes: 4 for IPv4, 16 for IPv6. The private constructor
            // rebuilds it with new IPAddress(byte[]).
            if (ipAddress != null)
            {
                _accessor.IpAddress = ipAddress.GetAddressBytes();
            }

            _ipAddress = ipAddress;
            _powerState = lastKnownPowerState;
            _accessor.IsTemplate = isTemplate;
            // Null optional values are left unset so the accessor keeps its own defaults. The
            // status enums are stored as bytes.
            if (toolsVersion != null)
            {
                _accessor.ToolsVersion = toolsVersion.Value;
            }
            if (toolsVersionStatus != null)
            {
                _accessor.ToolsVersionStatus = (byte?)toolsVersionStatus;
            }
            if (toolsRunningStatus != null)
            {
                _accessor.ToolsStatus = (byte?)toolsRunningStatus;
            }
        }

        private VirtualImage(VirtualImageAccessor accessor, Hypervisor hypervisor)
        {
            _accessor = accessor;
            _hypervisor = hypervisor;
            // The server name comes from the hypervisor itself, so a later ApplyHypervisor with a
            // hypervisor of the same host name passes its check.
            _esxServerName = hypervisor.HostSystemName;
            _powerState = MapVirtualMachinePowerState(_accessor.LastKnownPowerState);
            _ipAddress = _accessor.IpAddress != null ? new IPAddress(_accessor.IpAddress) : null;
        }

        public string EsxServerName => _esxServerName;

        public string HostName => _accessor.Hostname;

        /// <summary>
        /// Requires a hypervisor, which is set by Bind or ApplyHypervisor. Before that, _hypervisor
        /// is null.
        /// </summary>
        public int HypervisorId => _hypervisor.Id;

        public int Id => _accessor.Id;

        public string InventoryPath => _accessor.InventoryPath;

        public IPAddress IPAddress => _ipAddress;

        public bool IsTemplate
        {
            get { return _accessor.IsTemplate; }
        }

        public VirtualMachineState LastKnownPowerState => _powerState;

        public int? MemoryMB => _accessor.MemoryMB;

        public string Name => _accessor.Name;

        public int? NumberOfCpus => _accessor.NumberOfCPUs;

        public string OSName => _accessor.OsName;

        /// <summary>
        /// A missing stored status reads as Unknown. Otherwise the stored byte is cast straight to
        /// the enum.
        /// </summary>
        public ToolsRunningStatus ToolsRunningStatus => _accessor.ToolsStatus == null ? ToolsRunningStatus.Unknown : (ToolsRunningStatus)_accessor.ToolsStatus.Value;

        public int ToolsVersion
        {
            // A missing version reads as 0.
            get { return _accessor.ToolsVersion ?? 0; }
        }

        public ToolsVersionStatus ToolsVersionStatus => _accessor.ToolsVersionStatus == null ? ToolsVersionStatus.Unknown : (ToolsVersionStatus)_accessor.ToolsVersionStatus.Value;

        /// <summary>
        /// Divides the stored value by 1024 with integer division. For example, 2,097,152 gives
        /// 2,048, 1,500 gives 1, and null stays null.
        /// </summary>
        public long? TotalDiskSpace
        {
            get
            {
                long? totalDiskSpaceInKilobytes = _accessor.TotalDiskSpace;
                long KilobytesPerMegabyte = 1L << 10;
                return totalDiskSpaceInKilobytes / KilobytesPerMegabyte;
            }
        }

        public string Uuid => _accessor.Uuid;

        public string VmxPath => _accessor.VmxPath;

        public void ApplyHypervisor(Hypervisor hypervisor)
        {
            Argument.NotNull(hypervisor, nameof(hypervisor));

            // Compares host names case-insensitively. On a mismatch it throws
            // InvalidOperationException naming both servers and leaves the current hypervisor
            // unchanged.
            if (!string.Equals(hypervisor.HostSystemName, _esxServerName, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.InvalidHypervisorDefinition_2,
                        _esxServerName,
                        hypervisor.HostSystemName));
            }

            _hypervisor = hypervisor;
        }

        public bool IsDirty => _accessor.IsDirty();

        /// <summary>
        /// ToDictionary throws if two hypervisors share an Id. The indexer throws
        /// KeyNotFoundException for an accessor whose HypervisorId is absent.
        /// </summary>
        internal static IList<VirtualImage> Bind(IEnumerable<VirtualImageAccessor> accessors,
            IEnumerable<Hypervisor> hypervisors)
        {
            var hypervisorsById = hypervisors.ToDictionary(hypervisor => hypervisor.Id);
            return accessors.Select(accessor => new VirtualImage(accessor, hypervisorsById[accessor.HypervisorId])).ToList();
        }

        /// <summary>
        /// Returns the wrapped accessor itself, not a copy, after copying the hypervisor id into
        /// it. A hypervisor must be set first.
        /// </summary>
        internal VirtualImageAccessor PrepareInsert()
        {
            _accessor.HypervisorId = _hypervisor.Id;
            return _accessor;
        }

        /// <summary>
        /// Byte 1 maps to PoweredOn and 2 to Suspended. Every other value, including 0, maps to
        /// PoweredOff.
        /// </summary>
        private static VirtualMachineState MapVirtualMachinePowerState(byte lastKnownPowerState)
        {
            VirtualMachineState state = VirtualMachineState.PoweredOff;
            switch (lastKnownPowerState)
            {
                case 1: state = VirtualMachineState.PoweredOn; break;
                case 2: state = VirtualMachineState.Suspended; break;
            }
            return state;
        }

        private readonly VirtualImageAccessor _accessor;
        private readonly string _esxServerName;
        private readonly IPAddress _ipAddress;
        private readonly VirtualMachineState _powerState;
        /// <summary>
        /// The only field that can change after construction, and only through ApplyHypervisor.
        /// </summary>
        private Hypervisor _hypervisor;
    }
}
