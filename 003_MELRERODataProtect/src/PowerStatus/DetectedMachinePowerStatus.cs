namespace MELRERO.Data.Protect.PowerStatus
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Data.Protect.Machines.VirtualMachines;
    using MELRERO.Data.Protect.PowerStatus.DbAccess;
    using MELRERO.Engines;

    /// <summary>
    /// Represents power status of machines found by a MachineInfo scan.
    /// </summary>
    public sealed class DetectedMachinePowerStatus
    {
        /// <summary>
        /// Values are read lazily from the accessor row; nothing is copied when the object is
        /// built.
        /// </summary>
        private readonly DetectedMachinePowerStatusAccessor _accessor;
        private readonly VirtualMachineModel _virtualMachineModel;

        private DetectedMachinePowerStatus(DetectedMachinePowerStatusAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Used only when the row has a virtual machine id; otherwise VirtualMachine stays null.
        /// </summary>
        private DetectedMachinePowerStatus(DetectedMachinePowerStatusAccessor accessor, VirtualMachineModel virtualMachineModel)
            : this(accessor)
        {
            _virtualMachineModel = virtualMachineModel;
        }

        /// <summary>
        /// Gets the error message returned by a machine info scan when it was unsuccessful or not complete.
        /// </summary>
        public string ErrorMessage { get { return this._accessor.ErrorMessage; } }

        /// <summary>
        /// Gets the error number returned by a machine info scan when it was unsuccessful or not complete.
        /// </summary>
        public Int16? ErrorNumber { get { return this._accessor.ErrorNumber; } }

        /// <summary>
        /// Gets the IP address of the machine.
        /// </summary>
        public System.Net.IPAddress IPAddress 
        {
            // The stored bytes have length 4 for IPv4 or 16 for IPv6; a null column gives a null
            // address.
            get
            {
                if (this._accessor.IpAddress != null)
                {
                    return new System.Net.IPAddress(this._accessor.IpAddress);
                }
                return null;
            }
        }
        
        /// <summary>
        /// Gets the domain/workgroup of the machine.
        /// </summary>
        public String MachineDomain { get { return this._accessor.Domain; } }

        /// <summary>
        /// Gets the name of the Machine Group to which the machine belongs.
        /// </summary>
        public String MachineGroup { get { return this._accessor.MachineGroup; } }

        /// <summary>
        /// Gets the display name of the machine. This could be the domain name or the IP address.
        /// </summary>
        public String MachineName { get { return this._accessor.Name; } }

        /// <summary>
        /// Gets the managed machine identifier associated with the machine info scan.
        /// </summary>
        public Int32? ManagedMachineId { get { return this._accessor.ManagedMachineId; } }

        /// <summary>
        /// Gets the OS type of the machine.
        /// </summary>
        public OSType OSType { get { return (OSType)this._accessor.OsType; } }

        /// <summary>
        /// Gets the power status of the machine.
        /// </summary>
        public PowerState PowerStatus { get { return (PowerState)this._accessor.PowerState; } }
        
        /// <summary>
        /// Gets the machine-local time on which the machine info scan operated. This represents the time on the machine itself. Note that Smart may be located in a different timezone than its fleet.
        /// </summary>
        public DateTime SampleTime { get { return this._accessor.SampleTime; } }

        /// <summary>
        /// Gets the virtual machine model, typically if the hypervisor or virtual machine management provider was used.
        /// </summary>
        public VirtualMachineModel VirtualMachine { get { return this._virtualMachineModel; } }

        /// <summary>
        /// Every VirtualMachineId in the machine rows must have a matching virtual machine, or the
        /// dictionary lookup throws KeyNotFoundException.
        /// </summary>
        internal static DetectedMachinePowerStatus[] Bind(IList<DetectedMachinePowerStatusAccessor> accessors, IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualMachineAccessor> virtualMachineAccessors, IList<MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess.VirtualServerAccessor> virtualServerAccessors)
        {
            // ToDictionary throws on duplicate virtual machine ids, so each id must appear only
            // once.
            var virtualMachineDictionary = MELRERO.Data.Protect.Machines.VirtualMachines.VirtualMachineModel.Bind(virtualMachineAccessors, virtualServerAccessors).ToDictionary(vm => vm.Id);
            // Output order and count match the accessor list exactly, one result per row.
            return accessors.Select(accessor => !accessor.VirtualMachineId.HasValue ? new DetectedMachinePowerStatus(accessor) : new DetectedMachinePowerStatus(accessor, virtualMachineDictionary[accessor.VirtualMachineId.Value])).ToArray();
        }
    }
}
