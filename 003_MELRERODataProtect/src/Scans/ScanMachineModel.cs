using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Protect.PowerStatus;
using MELRERO.Data.Services.Machines;
using System.Net;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// Representation of a scanned machine found during a scan.
    /// </summary>
    public sealed class ScanMachineModel
    {
        private readonly IPAddress _ipAddress;
        private readonly Platform _platform;
        private readonly ScanMachinesAccessor _scanMachinesAccessor;
        private readonly VirtualMachineModel _virtualMachineModel;

        /// <summary>
        /// The scanned machine's fully qualified domain name.
        /// </summary>
        public string Domain
        {
            get { return _scanMachinesAccessor.SmachDomainName; }
        }


        /// <summary>
        /// The scanned machine's group name.
        /// </summary>
        public string GroupName
        {
            get { return _scanMachinesAccessor.GroupName; }
        }


        /// <summary>
        /// The scanned machine's IP address.
        /// </summary>
        public IPAddress IPAddress
        {
            get { return _ipAddress; }
        }


        /// <summary>
        /// Whether or not there was a Protect agent installed on the machine at the time of the scan.
        /// </summary>
        public bool IsAgent
        {
            get { return _scanMachinesAccessor.IsAgent; }
        }


        /// <summary>
        /// The type of the scanned machine.
        /// </summary>
        public MachineType MachineType
        {
            get { return (MachineType) _scanMachinesAccessor.SmachMachineType; }
        }


        /// <summary>
        /// The ID of the corresponding Protect ManagedMachine for this scanned machine.
        /// </summary>
        public int? ManagedMachineId
        {
            get { return _scanMachinesAccessor.SmachmmKey; }
        }


        /// <summary>
        /// The name of the scanned machine.
        /// </summary>
        public string Name
        {
            get { return _scanMachinesAccessor.SmachName; }
        }


        /// <summary>
        /// The virtual machine's id.
        /// </summary>
        public System.Guid? NixOSId
        {
            get { return _scanMachinesAccessor.NixOSId; }
        }


        /// <summary>
        /// The reason that Protect was unable to scan the machine.
        /// </summary>
        public string NotFoundReason
        {
            get { return _scanMachinesAccessor.SmachNotFoundReason; }
        }


        /// <summary>
        /// An error code for the reason that Protect was unable to scan the machine.
        /// </summary>
        public short NotFoundReasonError
        {
            get { return _scanMachinesAccessor.SmachNotFoundReasonErrorNum; }
        }


        /// <summary>
        /// The ID of the scanned machine's operating system as defined in Protect.
        /// </summary>
        public int? OsId
        {
            get { return _scanMachinesAccessor.SmachOSID; }
        }


        /// <summary>
        /// The scanned machine's <see cref="Platform"/>.
        /// </summary>
        public Platform Platform
        {
            get { return _platform; }
        }


        /// <summary>
        /// The scanned machine's power state at the time of the scan.
        /// </summary>
        public PowerState PowerState
        {
            get { return (PowerState) _scanMachinesAccessor.PowerState; }
        }


        /// <summary>
        /// The date that the machine was scanned.
        /// </summary>
        public System.DateTime ScanDate
        {
            get { return _scanMachinesAccessor.SmachScanDate; }
        }


        /// <summary>
        /// The ID of the scan in which the machine was scanned.
        /// </summary>
        public int ScanId
        {
            get { return _scanMachinesAccessor.SmachScanID; }
        }


        /// <summary>
        /// The internal ID of this <see cref="ScanMachineModel"/>.
        /// </summary>
        public int ScanMachineId
        {
            get { return _scanMachinesAccessor.SmachID; }
        }


        /// <summary>
        /// The type of server if this machine was a server.
        /// </summary>
        public int? ServerType
        {
            get { return _scanMachinesAccessor.SmachServerType; }
        }


        /// <summary>
        /// Null when the scanned machine had no virtual machine id.
        /// </summary>
        public VirtualMachineModel VirtualMachineModel
        {
            get { return _virtualMachineModel; }
        }

        /// <summary>
        /// Builds the model without virtual machine details; the IP address is set only when the
        /// accessor supplies address bytes, so IPAddress is null otherwise.
        /// </summary>
        private ScanMachineModel(ScanMachinesAccessor scanMachineAccessor, Platform platform)
        {
            _scanMachinesAccessor = scanMachineAccessor;
            _platform = platform;

            if (_scanMachinesAccessor.IpAddress != null)
            {
                // The IPAddress constructor takes the raw bytes and accepts 4 bytes for IPv4 or 16
                // for IPv6; any other length throws ArgumentException.
                _ipAddress = new IPAddress(scanMachineAccessor.IpAddress);
            }
        }

        /// <summary>
        /// Used when the scanned machine has a virtual machine id; the base constructor runs first,
        /// so the address rules are the same.
        /// </summary>
        private ScanMachineModel(ScanMachinesAccessor scanMachineAccessor, Platform platform, VirtualMachineModel virtualMachineModel)
            : this(scanMachineAccessor, platform)
        {
            _virtualMachineModel = virtualMachineModel;
        }        

        /// <summary>
        /// Joins scanned machine rows to their platforms and virtual machines by id. Every
        /// PlatformId and every non-null VirtualMachineId must have a matching entry, or the
        /// dictionary lookup throws KeyNotFoundException.
        /// </summary>
        internal static ScanMachineModel[] Bind(IList<ScanMachinesAccessor> scanMachinesAccessors, 
            IList<VirtualMachineAccessor> virtualMachineAccessors,
            IList<VirtualServerAccessor> virtualServerAccessors, 
            IReadOnlyList<Platform> platforms)
        {
            // Keyed by virtual machine id; ToDictionary throws if the bound models contain the
            // same id twice.
            var virtualMachineDictionary = VirtualMachineModel.Bind(
                virtualMachineAccessors,
                virtualServerAccessors).ToDictionary(vm => vm.Id);
            
            // Distinct removes repeated platforms before keying by Id, but two unequal platforms
            // with the same Id would still make ToDictionary throw.
            var platformDictionary = platforms.Distinct().ToDictionary(i => i.Id);

            // Output order follows the input scan machine rows, one model per row; an empty input
            // yields an empty array.
            return scanMachinesAccessors.Select(scanMachinesAccessor =>
                scanMachinesAccessor.VirtualMachineId.HasValue
                    ? new ScanMachineModel(scanMachinesAccessor, platformDictionary[scanMachinesAccessor.PlatformId],
                        virtualMachineDictionary[scanMachinesAccessor.VirtualMachineId.Value])
                    : new ScanMachineModel(scanMachinesAccessor, platformDictionary[scanMachinesAccessor.PlatformId]))
                .ToArray();
        }
    }
}
