/*
 * Wraps one scanned-machine row and derives display and status values from it, such as the machine
 * type, the success flags and the virtual machine name. Bind turns a list of rows into summaries
 * in the same order, and the private constructor is reached only through it.
 */
namespace MELRERO.Data.Protect.Scans
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.Data.Protect.Scans.DbAccess;
    using MELRERO.Engines;

    public sealed class ScanMachineSummary
    {
        private readonly ScanMachineSummaryAccessor _accessor;
        /// <summary>
        /// Built once in the constructor. It stays null when the stored address is null.
        /// </summary>
        private readonly IPAddress _ipAddress;

        private ScanMachineSummary(ScanMachineSummaryAccessor scanMachineSummaryAccessor)
        {
            _accessor = scanMachineSummaryAccessor;

            if (_accessor.IpAddress != null)
            {
                _ipAddress = new IPAddress(_accessor.IpAddress);
            }
        }

        public String DomainName => _accessor.SmachDomainName;
        public Int32 Id => _accessor.SmachID;
        public IPAddress IPAddress => _ipAddress;
        public string MachineGroupName => _accessor.MachineGroupName;
        public int? MachineId => _accessor.SmachmmKey;

        /// <summary>
        /// True only for the two offline hosted machine types.
        /// </summary>
        public Boolean MachineIsHostedSystem
            => this.MachineType == MachineType.OfflineHostedImage ||
               this.MachineType == MachineType.OfflineHostedTemplate;

        public MachineType MachineType => Machine.MapMachineType(_accessor.SmachMachineType);
        public String Name => _accessor.SmachName;
        public Guid? NixOSId => _accessor.NixOSId;
        public String OperatingSystem => _accessor.OsName;
        public DateTime? OperatingSystemEndOfLife => _accessor.OsEndOfLife;
        public int? OperatingSystemLanguageId => _accessor.OsLanguageId;
        public string OperatingSystemServicePack => _accessor.OsServicePack;
        /// <summary>
        /// The stored number is cast to OSType without a range check.
        /// </summary>
        public OSType OSType => (OSType) _accessor.OsType;
        public string ReasonNotFound => _accessor.SmachNotFoundReason;
        public short ReasonNotFoundErrorNumber => _accessor.SmachNotFoundReasonErrorNum;
        public int ScanId => _accessor.SmachScanID;

        /// <summary>
        /// Both success flags need error number zero and differ only in whether a managed machine
        /// id is present. A row with a nonzero error number is neither.
        /// </summary>
        public Boolean SuccessfullyScanned
            => this.MachineId.HasValue && this.ReasonNotFoundErrorNumber == 0;

        public Boolean SuccessfullyScannedButDeleted
            => this.MachineId.HasValue == false && this.ReasonNotFoundErrorNumber == 0;

        /// <summary>
        /// Takes the text after the last slash or backslash, so host/vms\web01 gives web01. A path
        /// ending in a separator gives an empty string.
        /// </summary>
        public string VirtualMachineName
            => _accessor.VirtualMachinePath == null
                ? null
                : _accessor.VirtualMachinePath.Split(new[] {'/', '\\'}).Last();

        public String VirtualMachinePath => _accessor.VirtualMachinePath;
        public String VirtualServerName => _accessor.VirtualServerName;

        /// <summary>
        /// Uses the current culture, and a null MachineId prints as an empty value.
        /// </summary>
        public override String ToString()
            => String.Format(
                CultureInfo.CurrentCulture,
                "Name: {0}, ScanMachineId: {1}, ManagedMachineID: {2}",
                this.Name,
                this.Id,
                this.MachineId);

        /// <summary>
        /// Creates one summary per accessor, keeping the input order.
        /// </summary>
        internal static ScanMachineSummary[] Bind(
            IList<ScanMachineSummaryAccessor> accessors)
            => accessors.Select(
                    (ScanMachineSummaryAccessor accessor) => new ScanMachineSummary(accessor))
                .ToArray();
    }
}
