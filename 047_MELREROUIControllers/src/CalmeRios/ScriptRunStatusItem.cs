/*
 * Records one machine's status during a script run, stamped with the run's GUID and the local time
 * of creation. The status text comes from a status message or from an exception, and is empty when
 * that argument is null. Group name, discovery filter name and display name are read once from the
 * machine when the item is built. Domain, address, path and virtual machine details are read from
 * the machine on every access.
 */
using MELRERO.Core;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Data.Protect.Machines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Services.Interfaces.Engines.PowerShell;

namespace MELRERO.UI.Controllers.CalmeRios
{
    public sealed class ScriptRunStatusItem : UniqueObject
    {
        private readonly string _discoveryName;
        private readonly StatusMachine _machine;
        private readonly string _machineGroupName;
        private readonly string _machineName;
        private readonly System.Guid _runUid;
        private readonly string _status;
        private readonly System.DateTime _updated;

        public ScriptRunStatusItem(System.Guid runUid, StatusMachine machine, ScriptStatusMessage data)
            : this(runUid, machine, data != null ? data.Message : string.Empty)
        {
        }

        public ScriptRunStatusItem(System.Guid runUid, StatusMachine machine, System.Exception exception)
            : this(runUid, machine, FindErrorMessage(exception))
        {
        }

        /// <summary>
        /// Both public constructors lead here, so a null machine is rejected whichever one is used.
        /// </summary>
        private ScriptRunStatusItem(System.Guid runUid, StatusMachine machine, string status)
        {
            Argument.NotNull(machine, nameof(machine));
            _runUid = runUid;
            _machine = machine;
            _status = status;
            _updated = System.DateTime.Now;
            // A missing MachineGroupType property yields 0. That value is cast to
            // ManagedGroupDefault and passed with the stored group name to ToMachineGroupName.
            var managedGroupDefault = (ManagedGroupDefault)machine.ExtendedProperties.SelectValue("MachineGroupType", 0);
            _machineGroupName = machine.ExtendedProperties.SelectValue("MachineGroupName", string.Empty).ToMachineGroupName(managedGroupDefault);
            var machineName = machine.MachineName;
            if (System.Net.IPAddress.TryParse(machineName, out _) && !string.IsNullOrEmpty(machine.FullyQualifiedDomainName))
            {
                _machineName = machine.FullyQualifiedDomainName;
            }
            else
            {
                _machineName = machineName;
            }
            _discoveryName = machine.ExtendedProperties.SelectValue("DiscoveryFilterName", string.Empty);
        }

        public string DiscoveryName => _discoveryName;

        public string Domain => Machine.DomainName;

        public string DomainName => Machine.DomainName;

        public string FullyQualifiedDomainName => Machine.FullyQualifiedDomainName;

        public System.Net.IPAddress IPAddress => Machine.IPAddress;

        public StatusMachine Machine => _machine;

        public string MachineGroup => _machineGroupName;

        public string MachineName => _machineName;

        public string Path => Machine.InventoryPath;

        public System.Guid RunUid => _runUid;

        public string Status => _status;

        public System.DateTime TimeUpdated => _updated;

        public string VirtualMachineName => Machine.VirtualMachineName;

        public string VirtualServerName => Machine.VirtualServerName;

        private static string FindErrorMessage(System.Exception exception)
        {
            if (exception == null)
            {
                return string.Empty;
            }

            var resolutionException = exception as ResolutionException;
            // Resolution failures show their localized message; any other exception shows its
            // plain Message.
            return resolutionException == null ? exception.Message : resolutionException.ToLocalizedMessage();
        }
    }
}
