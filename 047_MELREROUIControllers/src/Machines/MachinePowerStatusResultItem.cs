/*
 * Presents one detected machine power-status result as a display row, reading most values straight
 * from the detected record. The sample time is converted to local time once at construction, an
 * error number of 0 is reported as null, and the OS type and power state are turned into localized
 * text. The virtual machine fields come back null when the record carries no virtual machine.
 */
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.PowerStatus;
using MELRERO.Engines;
using MELRERO.UI.Controllers.Properties;
using System;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class MachinePowerStatusResultItem : UniqueObject
    {
        private readonly System.Net.IPAddress _ipAddress;
        private readonly DetectedMachinePowerStatus _machine;
        private readonly DateTime _timeVerified;

        internal MachinePowerStatusResultItem(DetectedMachinePowerStatus machine)
        {
            Argument.NotNull(machine, nameof(machine));
            _machine = machine;
            // DateTime.ToLocalTime leaves a value whose Kind is Local unchanged and treats an
            // Unspecified value as UTC, so the result depends on how SampleTime is populated.
            _timeVerified = _machine.SampleTime.ToLocalTime();
            _ipAddress = _machine.IPAddress;
        }

        public string Domain => _machine.MachineDomain;

        public string ErrorMessage => _machine.ErrorMessage;

        /// <summary>
        /// Zero means no error, so only a nonzero number reaches the caller; for example 0 becomes
        /// null and 5 stays 5.
        /// </summary>
        public short? ErrorNumber => _machine.ErrorNumber == 0
                                         ? null
                                         : _machine.ErrorNumber;

        public System.Net.IPAddress IPAddress => _ipAddress;

        public string MachineGroup => _machine.MachineGroup;

        public string MachineName => _machine.MachineName;

        public int? ManagedMachineId => _machine.ManagedMachineId;

        public string OperatingSystemType => DataLocalizedResourceExtensions.ToOsTypeDisplayName(OperatingSystemTypeValue);

        public OSType OperatingSystemTypeValue => _machine.OSType;

        /// <summary>
        /// Gets the inventory path of the virtual machine.
        /// </summary>
        public string Path => _machine.VirtualMachine?.Path;

        public string PowerStatus
        {
            get
            {
                // Anything other than Offline or Online, including values not listed here, is
                // shown as detected with an error.
                switch (PowerStatusValue)
                {
                    case PowerState.Offline:
                        return Resources.Offline;
                    case PowerState.Online:
                        return Resources.Online;
                    default:
                        return Resources.DetectedWithError;
                }
            }
        }

        public PowerState PowerStatusValue => _machine.PowerStatus;

        public DateTime TimeVerified => _timeVerified;

        public string VirtualMachineName => _machine.VirtualMachine?.Name;

        /// <summary>
        /// The null-conditional chain returns null when either the virtual machine or its virtual
        /// server is absent, instead of throwing.
        /// </summary>
        public string VirtualServerName => _machine.VirtualMachine?.VirtualServer?.Name;
    }
}
