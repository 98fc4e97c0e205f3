/*
 * Collects the outcome of a maintenance-mode operation: a mutable success flag, an ordered list of
 * ResultStatus entries and a set of virtual machines. Every public constructor ends in either the
 * private constructor or the three-argument one, so the caller's sequences are copied into new
 * collections owned by this object. Statuses and machines can be appended later. Machines are kept
 * in a HashSet, so adding one already present, by the type's equality, has no effect.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Virtual.Vim
{
    public sealed class MaintenanceModeResult
    {
        private readonly List<ResultStatus>     _statuses;
        private readonly HashSet<VirtualMachine> _virtualMachines;
        private bool                _success;

        public MaintenanceModeResult(bool success)
            : this(success, new List<ResultStatus>(), new List<VirtualMachine>())
        {
        }

        public MaintenanceModeResult(bool success, ResultStatus resultStatus)
            : this(success, resultStatus, new List<VirtualMachine>())
        {
        }

        public MaintenanceModeResult(bool success, ResultStatus resultStatus, IEnumerable<VirtualMachine> virtualMachines)
        {
            Argument.NotNull(resultStatus, "resultStatus");
            Argument.NotNull(virtualMachines, "virtualMachines");

            _success           = success;
            // The list starts with the given status, so Statuses holds exactly one entry until
            // AddResultStatus is called.
            _statuses          = new List<ResultStatus>() { resultStatus };
            _virtualMachines   = new HashSet<VirtualMachine>(virtualMachines);
        }

        public MaintenanceModeResult(bool success, IEnumerable<VirtualMachine> virtualMachines)
            : this(success, new List<ResultStatus>(), virtualMachines)
        {
        }

        private MaintenanceModeResult(bool success, IEnumerable<ResultStatus> resultStatuses, IEnumerable<VirtualMachine> virtualMachines)
        {
            Argument.NotNull(virtualMachines, "virtualMachines");
            Argument.NotNull(resultStatuses, "resultStatuses");

            _success = success;
            _statuses = resultStatuses.ToList();
            _virtualMachines = new HashSet<VirtualMachine>(virtualMachines);
        }

        public IReadOnlyList<ResultStatus> Statuses
        {
            // Returns the live list behind a read-only type, so the view reflects any later
            // AddResultStatus calls.
            get { return _statuses; }
        }

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public IEnumerable<VirtualMachine> VirtualMachines
        {
            // Returns the set itself, so enumeration follows HashSet order rather than the order
            // in which machines were added.
            get { return _virtualMachines; }
        }

        public void AddResultStatus(ResultStatus resultStatus)
        {
            Argument.NotNull(resultStatus, "resultStatus");
            _statuses.Add(resultStatus);
        }

        public void AddVirtualMachine(VirtualMachine virtualMachine)
        {
            Argument.NotNull(virtualMachine, "virtualMachine");
            _virtualMachines.Add(virtualMachine);
        }
    }
}
