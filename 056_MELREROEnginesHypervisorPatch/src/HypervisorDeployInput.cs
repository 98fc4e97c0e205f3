/*
 * Carries the settings for deploying patches to one host, together with the host, its proxy, the
 * inventory model and that host's scan result. The constructor fixes those four references and
 * sets defaults: no host restart, no VM shutdown, DRS off, ProcessAllMissing off, VMs restarted
 * and test mode 0. Callers adjust the public properties before passing the object on, while the
 * internal getters give code in the same assembly the host objects that outside callers cannot
 * reach.
 */
using MELRERO.Core;
using System.Collections.Generic;
using MELRERO.Virtual.Vim;

namespace MELRERO.Engines.HypervisorPatch
{
    public sealed class HypervisorDeployInput
    {
        /// <summary>
        /// These four references are set once in the constructor and exposed only through internal
        /// getters.
        /// </summary>
        private readonly HostProxy _hostProxy;
        private readonly HostSystem _hostSystem;
        private readonly VirtualInventoryModel _inventoryModel;
        private readonly HostScanResult _scanResults;
        private bool _allowHostRestart;
        private bool _allowVirtualMachineShutdown;
        /// <summary>
        /// Null until set; the constructor supplies no default location.
        /// </summary>
        private string _baseDownloadLocation;
        /// <summary>
        /// Null until set; the constructor supplies no default list.
        /// </summary>
        private IEnumerable<string> _bulletinIds;
        private VmPowerOption _drsFaultAction;

        private bool _migratePoweredOffVirtualMachines;
        private VmPowerOption _nonMigrateAction;
        private bool _processAllMissing;
        private bool _restartVirtualMachines;
        /// <summary>
        /// An int rather than a flag, starting at 0; its values are not interpreted in this class.
        /// </summary>
        private int _testMode;
        private bool _useDrs;

        public HypervisorDeployInput(VirtualInventoryModel inventoryModel, HostSystem hostSystem, HostProxy hostProxy, HostScanResult scanResults)
        {
            // hostProxy is stored without a null check, unlike the other three references.
            Argument.NotNull(inventoryModel, "inventoryModel");
            Argument.NotNull(hostSystem, "hostSystem");
            Argument.NotNull(scanResults, "scanResults");

            _inventoryModel = inventoryModel;
            _hostSystem = hostSystem;
            _hostProxy = hostProxy;
            _scanResults = scanResults;

            _allowHostRestart = false;
            _allowVirtualMachineShutdown = false;
            _processAllMissing = false;
            _restartVirtualMachines = true;
            _useDrs = false;
            _migratePoweredOffVirtualMachines = false;
            // These two power options default to MigrateToAnotherHost and Suspend even though DRS
            // starts off, so they are ready if UseDrs is switched on.
            _drsFaultAction = VmPowerOption.MigrateToAnotherHost;
            _nonMigrateAction = VmPowerOption.Suspend;
            _testMode = 0;
        }

        public bool AllowHostRestart
        {
            get { return _allowHostRestart; }
            set { _allowHostRestart = value; }
        }

        public bool AllowVirtualMachineShutdown
        {
            get { return _allowVirtualMachineShutdown; }
            set { _allowVirtualMachineShutdown = value; }
        }

        public string BaseDownloadLocation
        {
            get { return _baseDownloadLocation; }
            set { _baseDownloadLocation = value; }
        }

        public IEnumerable<string> BulletinIds
        {
            get { return _bulletinIds; }
            set { _bulletinIds = value; }
        }

        public VmPowerOption DrsFaultAction
        {
            get { return _drsFaultAction; }
            set { _drsFaultAction = value; }
        }

        internal HostProxy HostProxy
        {
            get { return _hostProxy; }
        }

        internal HostSystem HostSystem
        {
            get { return _hostSystem; }
        }

        internal VirtualInventoryModel InventoryModel
        {
            get { return _inventoryModel; }
        }

        public bool MigratePoweredOffVirtualMachines
        {
            get { return _migratePoweredOffVirtualMachines; }
            set { _migratePoweredOffVirtualMachines = value; }
        }

        public VmPowerOption NonMigrateAction
        {
            get { return _nonMigrateAction; }
            set { _nonMigrateAction = value; }
        }

        public bool ProcessAllMissing
        {
            get { return _processAllMissing; }
            set { _processAllMissing = value; }
        }

        public bool RestartVirtualMachines
        {
            get { return _restartVirtualMachines; }
            set { _restartVirtualMachines = value; }
        }

        internal HostScanResult ScanResults
        {
            get { return _scanResults; }
        }

        public int TestMode
        {
            get { return _testMode; }
            set { _testMode = value; }
        }

        public bool UseDrs
        {
            get { return _useDrs; }
            set { _useDrs = value; }
        }
    }
}
