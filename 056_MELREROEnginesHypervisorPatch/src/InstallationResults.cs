using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Engines.HypervisorPatch.Data;
using MELRERO.Virtual.Vim;

namespace MELRERO.Engines.HypervisorPatch
{
    /// <summary>
    /// Contains the results from a patch installation;
    /// </summary>
    public sealed class InstallationResults
    {
        private readonly List<BundleToInstall> _bundles;
        private readonly List<HypervisorError> _errorsAndWarnings;
        private readonly List<VirtualMachine> _machinesShutdown;
        /// <summary>
        /// Nothing in this class sets this flag; it stays false until set through its property.
        /// </summary>
        private bool _hostDaemonRestartRequired;

        private bool _maintenanceModeRequired;
        private long _packedSize;
        private bool _rebootRequired;

        private bool _rescanRequired;

        internal InstallationResults()
        {
            _bundles = new List<BundleToInstall>();
            _errorsAndWarnings = new List<HypervisorError>();
            _machinesShutdown = new List<VirtualMachine>();
            _maintenanceModeRequired = false;
            _rebootRequired = false;
            // A rescan is assumed needed until the installation clears the flag; maintenance mode
            // and reboot start off false instead.
            _rescanRequired = true;
        }

        /// <summary>
        /// Gets the bundles installed.
        /// </summary>
        /// <value>The bundles.</value>
        public IEnumerable<BundleToInstall> Bundles
        {
            // The live list is returned, so results added later through AddBundle appear to anyone
            // still holding this sequence.
            get { return _bundles; }
        }

        /// <summary>
        /// Gets error and warnings, excluding fatal errors.
        /// </summary>
        /// <value>Errors encountered during the installation.</value>
        public IReadOnlyList<HypervisorError> Errors
        {
            get
            {
                // Entries coded ErrorsOccurredWhileInstalling or ErrorsOccurredWhileStaging are
                // treated as fatal summaries and left out here. ErrorsAndWarnings still holds
                // them, so the two counts can differ. A new array is built on each call, so later
                // additions do not show up in a list already returned.
                return _errorsAndWarnings.Where(err => err.Code != HypervisorOperationStatusCode.ErrorsOccurredWhileInstalling &&
                                                       err.Code != HypervisorOperationStatusCode.ErrorsOccurredWhileStaging).ToArray();
            }
        }

        /// <summary>
        /// Gets the errors and warnings encountered during the the operation.
        /// </summary>
        /// <value>The errors and warnings.</value>
        public IEnumerable<HypervisorError> ErrorsAndWarnings
        {
            // Unlike Errors, this returns every entry, fatal ones included, in the order they were
            // added.
            get { return _errorsAndWarnings; }
        }

        /// <summary>
        /// Gets a value indicating whether [host daemon restart required].
        /// </summary>
        /// <value><c>true</c> if [host daemon restart required]; otherwise, <c>false</c>.</value>
        internal bool HostDaemonRestartRequired
        {
            get { return _hostDaemonRestartRequired; }
            set { _hostDaemonRestartRequired = value; }
        }

        /// <summary>
        /// Gets the machines which were powered off before the installation started.
        /// </summary>
        /// <value>Virtual machines which were shutdown before the installation started.</value>
        internal IEnumerable<VirtualMachine> MachinesShutdown
        {
            // This sequence is replaced wholesale by SetMachinesToShutdown, so a caller
            // enumerating it during that call gets a collection-modified exception.
            get { return _machinesShutdown; }
        }

        /// <summary>
        /// Gets a value indicating whether [maintenance mode required].
        /// </summary>
        /// <value><c>true</c> if [maintenance mode required]; otherwise, <c>false</c>.</value>
        internal bool MaintenanceModeRequired
        {
            get { return _maintenanceModeRequired; }
            set { _maintenanceModeRequired = value; }
        }

        /// <summary>
        /// Gets or sets the size of the packed.
        /// </summary>
        /// <value>The size of the packed.</value>
        internal long PackedSize
        {
            get { return _packedSize; }
            set { _packedSize = value; }
        }

        /// <summary>
        /// Indicates that a reboot is required to complete the operation.
        /// </summary>
        internal bool RebootRequired
        {
            get { return _rebootRequired; }
            set { _rebootRequired = value; }
        }

        /// <summary>
        /// Indicates that a rescan is required to determine bulletins which are not installed.
        /// </summary>
        public bool RescanRequired
        {
            get { return _rescanRequired; }
            set { _rescanRequired = value; }
        }

        internal void AddBundle(BundleToInstall bundle)
        {
            Argument.NotNull(bundle, "bundle");
            _bundles.Add(bundle);
        }

        internal void AddError(HypervisorError hypervisorError)
        {
            // Nulls are rejected so that the Errors filter can read Code without a null check.
            Argument.NotNull(hypervisorError, "hypervisorError");
            _errorsAndWarnings.Add(hypervisorError);
        }

        /// <summary>
        /// Sets the machines to shutdown.
        /// </summary>
        /// <param name="virtualMachines">Virtual machines.</param>
        internal void SetMachinesToShutdown(IEnumerable<VirtualMachine> virtualMachines)
        {
            Argument.NotNull(virtualMachines, "virtualMachines");
            // The list is cleared before adding so each call replaces the earlier set rather than
            // adding to it. A null argument throws before the clear, leaving the old list intact.
            _machinesShutdown.Clear();
            _machinesShutdown.AddRange(virtualMachines);
        }
    }
}
