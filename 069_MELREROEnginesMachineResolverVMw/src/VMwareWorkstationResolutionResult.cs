/*
 * Wraps the result of resolving a workstation virtual machine: the base result receives the
 * machine's RealMachine and any error, while the workstation machine itself stays available
 * through its own property.
 */
using System;

namespace MELRERO.Engines.MachineResolver.VMware
{
    /// <summary>
    /// Represents the result of the workstation virtual machine resolution.
    /// </summary>
    public sealed class VMwareWorkstationResolutionResult :
        MachineResolutionResult
    {
        private readonly VMwareWorkstationMachine _workstationMachine;

        /// <summary>
        /// Success case, which chains to the two-argument constructor with no error.
        /// </summary>
        public VMwareWorkstationResolutionResult(
            VMwareWorkstationMachine workstationMachine) :
            this(workstationMachine, null)
        {
            _workstationMachine = workstationMachine;
        }

        /// <summary>
        /// A null machine is accepted, and the base then receives a null real machine, so an
        /// error-only result can be built.
        /// </summary>
        public VMwareWorkstationResolutionResult(
            VMwareWorkstationMachine workstationMachine,
            Exception workstationMachineError) :
            base(workstationMachine == null ? null : workstationMachine.RealMachine,
                workstationMachineError)
        {
            _workstationMachine = workstationMachine;
        }

        public VMwareWorkstationMachine WorkstationMachine
        {
            get { return _workstationMachine; }
        }
    }
}
