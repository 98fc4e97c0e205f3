/*
 * Wraps a VMware.Vim host system view together with the inventory model and client that found it.
 * Host facts such as hardware, product, network, DNS and power state are exposed as properties
 * that mostly fall back to null, empty strings or Unknown when the view or a nested section is
 * missing. Virtual machines, datastores, the cluster and the host IP address are looked up lazily
 * and cached in fields, and Flush clears all of these except the cluster and refreshes the view.
 * Entering maintenance mode runs in a fixed order: refresh, wait on
 * HostSystemTask.WaitForActiveTasksAsync, check which powered-on machines block it, shut down or
 * suspend them, then call the host, optionally with a background DRS fault monitor. Other
 * operations cover exit, reboot, view refresh while rebooting, and a host daemon check that
 * reconnects once after lost authentication.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Virtual.Vim.Properties;
using VMware.Vim;
using Task = System.Threading.Tasks.Task;
using VirtualMachine = MELRERO.Virtual.Vim.VirtualMachine;
using VirtualNicSpec = VMware.Vim.HostVirtualNicSpec;

namespace MELRERO.Virtual.Vim
{
    /// <summary>
    /// Represents a host system object.
    /// </summary>
    public sealed class HostSystem
    {
        #region Private Constants

        // Wait time in seconds while entering or exiting maintenance mode.
        private const int MaintenanceModeWaitTimeSeconds = 1200;
        /// <summary>
        /// Port group name that GetVirtualNicSpec uses to pick the management NIC; it is matched
        /// ordinally and case-insensitively, so "Management Network" also matches.
        /// </summary>
        private const string ManagementNicGroup = "management network";

        // The amount of time in milliseconds that a caller is willing to wait for active tasks to complete.
        private const int WaitForTasksToCompleteInMilliSeconds = 120000;

        #endregion Private Constants

        #region Private Fields

        // A private instance of system host object.
        private readonly VMware.Vim.HostSystem _hostSystem;

        // A private instance of inventory model.
        private readonly VirtualInventoryModel _model;

        // A private instance of VimClient.
        private readonly VimClient _vimClient;

        // A private instance of Cluster.
        private Cluster _cluster;

        // A private instance of read-only dataStore list.
        private IReadOnlyList<DataStore> _dataStores;
        /// <summary>
        /// Set by both constructors; the Name property reads the view's summary name only if this
        /// is still null, and then keeps that value.
        /// </summary>
        private string _name;

        // A private instance of read-only virtual machine list.
        private IReadOnlyList<VirtualMachine> _virtualMachines;

        // A private instance of virtual network interface controller IP internet address.
        private System.Net.IPAddress _virtualNicIPAddress;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Builds a name-only instance with no view, model or client. Properties that guard against
        /// a missing view then return null, empty strings, -1 or Unknown, while members that use
        /// the view directly need the other constructor.
        /// </summary>
        internal HostSystem(string name)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            _name = name;
        }

        /// <summary>
        /// Chains to the name constructor with host.Name, so the cached name starts as the view's
        /// Name rather than the summary name that the Name property would otherwise read.
        /// </summary>
        internal HostSystem(VirtualInventoryModel model, VMware.Vim.HostSystem host, VimClient vimClient) : this(host.Name)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNull(host, nameof(host));
            Argument.NotNull(vimClient, nameof(vimClient));

            _model = model;
            _hostSystem = host;
            _vimClient = vimClient;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Null when there is no view; otherwise the runtime boot time as last fetched, so call
        /// UpdateViewData first for a current value.
        /// </summary>
        public DateTime? BootTime
        {
            get
            {
                if (_hostSystem == null)
                {
                    Trace.Out().Warning("Host system not found.");
                    return null;
                }

                return _hostSystem.Runtime.BootTime;
            }
        }

        /// <summary>
        /// Null when no inventory model was supplied.
        /// </summary>
        public Credential Credential => _model?.Credential;

        /// <summary>
        /// Reads the gateway from the route configuration of the host network info, and returns an
        /// empty string, not null, when either level is missing.
        /// </summary>
        public string DefaultGateway
        {
            get
            {
                var hostNetworkInfo = GetNetworkInfo();

                if (hostNetworkInfo == null)
                {
                    Trace.Out().Warning("Host network information not found.");
                    return string.Empty;
                }

                var ipRouteConfig = hostNetworkInfo.IpRouteConfig;
                return ipRouteConfig != null
                    ? ipRouteConfig.DefaultGateway
                    : string.Empty;
            }
        }

        public string DomainName
        {
            get
            {
                var dnsConfig = GetDnsConfig();
                return dnsConfig != null
                    ? dnsConfig.DomainName
                    : string.Empty;
            }
        }

        /// <summary>
        /// False when there is no view, as are the other capability flags below that check
        /// _hostSystem.
        /// </summary>
        public bool FaultToleranceEnabled => _hostSystem != null && _hostSystem.Summary.Config.FaultToleranceEnabled;

        internal VMware.Vim.HostSystem Host => _hostSystem;

        /// <summary>
        /// Prefers the DNS host name; when the DNS config is missing or its host name is null,
        /// empty or whitespace, it falls back to Name.
        /// </summary>
        public string HostName
        {
            get
            {
                var dnsConfig = GetDnsConfig();
                return !string.IsNullOrWhiteSpace(dnsConfig?.HostName)
                    ? dnsConfig.HostName
                    : Name;
            }
        }

        /// <summary>
        /// -1 signals that no inventory model was supplied.
        /// </summary>
        public int InventoryPort => _model?.WebServicePort ?? -1;

        public string InventoryServerName
        {
            get
            {
                if (_model != null)
                {
                    return _model.ServerName;
                }

                return string.Empty;
            }
        }

        public VirtualServerType InventoryServerType => _model?.VirtualServerType ?? VirtualServerType.Unknown;

        public string InventoryTitle
        {
            get
            {
                if (_model != null)
                {
                    return _model.Title;
                }

                return string.Empty;
            }
        }

        public string InventoryVersion
        {
            get
            {
                if (_model != null)
                {
                    return _model.Version;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Resolves the host IP once and caches it in _virtualNicIPAddress, the same field
        /// VirtualNicIPAddress uses, so whichever property is read first fixes the value both
        /// return until Flush clears it. A null result does not count as a cache hit and is
        /// resolved again on the next read.
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                if (_virtualNicIPAddress == null)
                {
                    // With no virtual NIC spec, it falls back to the first console NIC of the
                    // network info, which may also give null.
                    var virtualNic = GetVirtualNicSpec();
                    if (virtualNic == null)
                    {
                        _virtualNicIPAddress = GetHostIpAddress();
                        Trace.Out().Warning("Host network information not found.");
                        return _virtualNicIPAddress;
                    }

                    // When console NICs exist, the first one with a spec wins; otherwise the
                    // chosen virtual NIC's IP config is used, and both branches fall back to
                    // GetHostIpAddress when that config is missing.
                    if (Host.Config?.Network?.ConsoleVnic != null)
                    {
                        var hostVirtualNic = Host.Config.Network.ConsoleVnic.FirstOrDefault();
                        if (hostVirtualNic?.Spec != null)
                        {
                            _virtualNicIPAddress = IPAddressTryParse(hostVirtualNic.Spec.Ip.IpAddress);
                            return _virtualNicIPAddress;
                        }

                        var ipConfig = virtualNic.Ip;
                        _virtualNicIPAddress = ipConfig == null ? GetHostIpAddress() : IPAddressTryParse(ipConfig.IpAddress);
                    }
                    else
                    {
                        var ipConfig = virtualNic.Ip;
                        _virtualNicIPAddress = ipConfig == null ? GetHostIpAddress() : IPAddressTryParse(ipConfig.IpAddress);
                    }
                }

                return _virtualNicIPAddress;
            }
        }

        /// <summary>
        /// Null when the view, its config or its network info is missing.
        /// </summary>
        public bool? IPv6Enabled => GetNetworkInfo()?.IpV6Enabled;

        public bool MaintenanceMode => _hostSystem != null && _hostSystem.Runtime.InMaintenanceMode;

        public bool MaintenanceModeSupported => _hostSystem != null && _hostSystem.Capability.MaintenanceModeSupported;

        /// <summary>
        /// Null when the management server IP is absent or does not parse as an address.
        /// </summary>
        public IPAddress ManagementServerIPAddress => IPAddressTryParse(_hostSystem.Summary.ManagementServerIp);

        /// <summary>
        /// Converts bytes to MB, rounds to the nearest whole MB, then rounds up to a multiple of 4.
        /// Example: 17179000000 bytes is about 16383.17 MB, which rounds to 16383, and RoundUp
        /// gives ((16383 + 3) / 4) * 4 = 16384.
        /// </summary>
        public int? MemorySize
        {
            get
            {
                var hostHardwareSummary = _hostSystem?.Summary.Hardware;

                return hostHardwareSummary != null
                    //// Memory size is returned in bytes, converting it to MB by dividing it by '1024 ^ 2'.
                    ? RoundUp((int)Math.Round(hostHardwareSummary.MemorySize / Math.Pow(1024, 2)), 4)
                    : (int?)null;
            }
        }

        public string Name
        {
            // Lazily reads the summary name only when no name was set.
            get { return _name ?? (_name = _hostSystem.Summary.Config.Name); }
        }

        public int? NumberOfCpuCores
        {
            get
            {
                var hostHardwareSummary = _hostSystem?.Summary.Hardware;

                return hostHardwareSummary != null
                    ? hostHardwareSummary.NumCpuCores
                    : (int?)null;
            }
        }

        public int? NumberOfVirtualMachines
        {
            get
            {
                var virtualMachineArray = _hostSystem?.Vm;

                return virtualMachineArray != null
                    ? virtualMachineArray.Length
                    : (int?)null;
            }
        }

        /// <summary>
        /// Casting to a nullable enum lets a missing view yield null, which ?? then turns into
        /// Unknown.
        /// </summary>
        public HostSystemPowerState PowerState => (HostSystemPowerState?)_hostSystem?.Runtime.PowerState ?? HostSystemPowerState.Unknown;

        public int? ProcessorSpeed
        {
            get
            {
                var hostHardwareSummary = _hostSystem?.Summary.Hardware;

                return hostHardwareSummary != null
                    ? hostHardwareSummary.CpuMhz
                    : (int?)null;
            }
        }

        /// <summary>
        /// These product fields come from the full config, while ProductVersion reads the summary
        /// config; each falls back to an empty string at the first missing level.
        /// </summary>
        public string ProductFullName => _hostSystem?.Config?.Product?.FullName ?? string.Empty;

        public string ProductLineId => _hostSystem?.Config?.Product?.ProductLineId ?? string.Empty;

        public string ProductName => _hostSystem?.Config?.Product?.Name ?? string.Empty;

        public string ProductVersion => _hostSystem?.Summary?.Config?.Product?.Version ?? string.Empty;

        public bool RebootSupported => _hostSystem != null && _hostSystem.Capability.RebootSupported;

        /// <summary>
        /// Guid.Empty when there is no view; VimClientException -20 when the hardware summary is
        /// missing; Guid.Parse throws FormatException if the reported UUID is not a valid GUID
        /// string. FindCluster compares this value against each cluster hypervisor, so it is parsed
        /// again on every comparison.
        /// </summary>
        public Guid Uuid
        {
            get
            {
                if (_hostSystem == null)
                {
                    return Guid.Empty;
                }

                var hostHardwareSummary = _hostSystem.Summary.Hardware;
                if (hostHardwareSummary == null)
                {
                    throw new VimClientException(-20, _hostSystem.Name, Resources.HostSystemUuidError);
                }

                return Guid.Parse(hostHardwareSummary.Uuid);
            }
        }

        /// <summary>
        /// Shares the cache with IPAddress but has no fallback: with no NIC spec or no IP config it
        /// returns null and caches nothing. If IPAddress was read first, this returns that cached
        /// value instead.
        /// </summary>
        public IPAddress VirtualNicIPAddress
        {
            get
            {
                if (_virtualNicIPAddress == null)
                {
                    var virtualNicSpec = GetVirtualNicSpec();
                    if (virtualNicSpec == null)
                    {
                        Trace.Out().Warning("Host virtual network interface controller specification not found.");
                        return _virtualNicIPAddress;
                    }

                    var ipConfig = virtualNicSpec.Ip;
                    _virtualNicIPAddress = ipConfig == null ? null : IPAddressTryParse(ipConfig.IpAddress);
                }

                return _virtualNicIPAddress;
            }
        }

        /// <summary>
        /// Returns the host's switch array through an IList cast, which makes no copy and is
        /// fixed-size, so Add or Remove on it throws NotSupportedException; a missing view gives a
        /// new empty list.
        /// </summary>
        [CLSCompliant(false)]
        public IList<HostVirtualSwitch> VirtualSwitches
            => _hostSystem != null ? (IList<HostVirtualSwitch>)_hostSystem.Config.Network.Vswitch : new List<HostVirtualSwitch>(0);

        public bool VMotionEnabled => _hostSystem != null && _hostSystem.Summary.Config.VmotionEnabled;

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Decides whether the host may enter maintenance mode and which powered-on machines stand
        /// in the way. The view is refreshed first, so a host already in maintenance short-circuits
        /// to success with no machine list. Caches are then flushed so the machine list is fetched
        /// fresh. With DRS requested and enabled on the cluster, the powered-on machines are
        /// narrowed by the cluster's filter; otherwise every powered-on machine counts. A non-empty
        /// list with NoAction fails with PoweredOnMachines and carries the list; every other
        /// outcome succeeds with it.
        /// </summary>
        public MaintenanceModeResult CheckMaintenanceModeCriteria(MaintenanceModeOptions options)
        {
            Argument.NotNull(options, nameof(options));

            UpdateViewData();
            if (MaintenanceMode)
            {
                return new MaintenanceModeResult(true);
            }

            Flush();

            IList<VirtualMachine> virtualMachinesToMigrate;
            if (options.UseDrs && IsDrsEnabled())
            {
                virtualMachinesToMigrate = FindCluster().FindVirtualMachinesWithFullyAutomatedDrsDisabled(FindVirtualMachines().Where(machine => machine.PowerState == VMPowerState.PoweredOn));
            }
            else
            {
                virtualMachinesToMigrate = FindVirtualMachines().Where(machine => machine.PowerState == VMPowerState.PoweredOn).ToList();
            }

            if (virtualMachinesToMigrate.Count != 0 && options.NonMigratePowerAction == VmPowerOption.NoAction)
            {
                Trace.Out().Error(Resources.ErrorPoweredOnVirtualMachines);
                return new MaintenanceModeResult(false, new ResultStatus(ResultStatusCode.PoweredOnMachines, Resources.ErrorPoweredOnVirtualMachines), virtualMachinesToMigrate);
            }

            return new MaintenanceModeResult(true, virtualMachinesToMigrate);
        }

        /// <summary>
        /// Runs the full entry sequence and reports the outcome in a MaintenanceModeResult rather
        /// than throwing for expected faults. The order is: refresh and return success if already
        /// in maintenance; wait for active tasks; recheck the criteria; shut down or suspend
        /// blocking machines; then call the host, with a DRS fault monitor when DRS is used. Each
        /// failing step returns at once with its status, so later steps never run after an earlier
        /// failure.
        /// </summary>
        public async Task<MaintenanceModeResult> EnterMaintenanceModeAsync(MaintenanceModeOptions options)
        {
            Argument.NotNull(options, nameof(options));

            UpdateViewData();
            if (MaintenanceMode)
            {
                return new MaintenanceModeResult(true);
            }

            // Waits with the 120000 ms limit; a status other than Success is returned as a failed
            // result before any machine is touched.
            var hostSystemTask = await HostSystemTask.WaitForActiveTasksAsync(this, WaitForTasksToCompleteInMilliSeconds).ConfigureAwait(false);
            if (hostSystemTask.Status != ResultStatusCode.Success)
            {
                return new MaintenanceModeResult(false, hostSystemTask);
            }

            // CheckMaintenanceModeCriteria refreshes the view and flushes caches again, so the
            // machine list reflects the state after the wait.
            var maintenanceModeResult = CheckMaintenanceModeCriteria(options);
            if (!maintenanceModeResult.Success)
            {
                return maintenanceModeResult;
            }

            IEnumerable<VirtualMachine> virtualMachinesToMigrate = maintenanceModeResult.VirtualMachines;
            if (virtualMachinesToMigrate.Any())
            {
                try
                {
                    // True only when the caller chose not to use DRS but the cluster has DRS
                    // enabled; the value is passed to each shutdown or suspend call.
                    var waitForShutdown = !options.UseDrs && IsDrsEnabled();

                    // A ConcurrentBag is used because Parallel.ForEach adds from several threads
                    // at once, and a plain List is not safe for concurrent Add.
                    var pendingOperations = new ConcurrentBag<Task>();

                    // Only Shutdown and Suspend start operations; for any other option nothing is
                    // added and the empty bag skips the wait. NoAction cannot reach here with
                    // machines, because the criteria check already failed that case.
                    if (options.NonMigratePowerAction == VmPowerOption.Shutdown)
                    {
                        Parallel.ForEach(virtualMachinesToMigrate, virtualMachine => pendingOperations.Add(virtualMachine.ShutdownGuestAsync(waitForShutdown)));
                    }
                    else if (options.NonMigratePowerAction == VmPowerOption.Suspend)
                    {
                        Parallel.ForEach(virtualMachinesToMigrate, virtualMachine => pendingOperations.Add(virtualMachine.SuspendGuestAsync(waitForShutdown)));
                    }

                    // Awaiting WhenAll rethrows a failure from any shutdown or suspend task, and
                    // the catch below turns it into PowerDownMachines.
                    if (!pendingOperations.IsEmpty)
                    {
                        // Wait for shutdown or suspend operation to complete in parallel.
                        await Task.WhenAll(pendingOperations.ToArray()).ConfigureAwait(false);
                    }
                }
                catch (Exception error)
                {
                    // Any exception from starting or awaiting the power operations ends the call
                    // with Success false and PowerDownMachines, and the host is never asked to
                    // enter maintenance mode.
                    Trace.Out().Error(error);

                    maintenanceModeResult.Success = false;
                    maintenanceModeResult.AddResultStatus(new ResultStatus(ResultStatusCode.PowerDownMachines, Resources.ErrorPowerOff));
                    return maintenanceModeResult;
                }
            }

            // The token source stops the DRS monitor once the host call finishes or fails.
            using (var tokenSource = new CancellationTokenSource())
            {
                Task monitorTask = null;
                try
                {
                    // Start monitor task for DRS faults.
                    if (options.UseDrs && IsDrsEnabled())
                    {
                        // The monitor polls cluster DRS faults on a pool thread and writes into
                        // this same result object, so statuses it adds appear alongside those set
                        // here.
                        monitorTask = Task.Run(() => MonitorDrsFaults(new MonitorArgs(tokenSource.Token, options.DrsFaultPowerAction, maintenanceModeResult)), tokenSource.Token);
                    }

                    // The start time lets a Timedout fault be classed as early or full-length.
                    var startTime = DateTime.Now;
                    try
                    {
                        // Blocking SOAP call with a 1200 s timeout; options.MigrateAll is passed
                        // as the second argument and no spec is given.
                        _hostSystem.EnterMaintenanceMode(MaintenanceModeWaitTimeSeconds, options.MigrateAll, null);
                    }
                    catch (VimException soapException)
                    {
                        // Fault types are tested in turn and the first match decides the status;
                        // the RuntimeFault branch and the final fallback record the same code with
                        // the fault's message.
                        if (soapException.MethodFault is InvalidState)
                        {
                            // A concurrent maintenance-mode or shutdown operation is in progress.
                            Trace.Out().Error(Resources.ErrorInvalidStateForMaintenanceMode);
                            maintenanceModeResult.Success = false;
                            maintenanceModeResult.AddResultStatus(new ResultStatus(ResultStatusCode.EnterMaintenanceModeFailure, Resources.ErrorInvalidStateForMaintenanceMode));
                            return maintenanceModeResult;
                        }

                        if (soapException.MethodFault is RequestCanceled)
                        {
                            // User cancellation occurred, return failure.
                            Trace.Out().Error(Resources.ErrorMaintenanceModeCanceled);
                            maintenanceModeResult.Success = false;
                            maintenanceModeResult.AddResultStatus(new ResultStatus(ResultStatusCode.EnterMaintenanceModeFailure, Resources.ErrorMaintenanceModeCanceled));
                            return maintenanceModeResult;
                        }

                        if (soapException.MethodFault is Timedout)
                        {
                            // Task timed-out.
                            Trace.Out().Error(Resources.ErrorTimeoutExceededEnteringMaintenanceMode);
                            var timeSpan = DateTime.Now - startTime;
                            // Example: a Timedout fault after 300 s is under 1200, so the code is
                            // EnterMaintenanceModeEarlyTimeout; after 1200 s or more it is
                            // EnterMaintenanceModeFailure.
                            var statusCode = timeSpan.TotalSeconds < MaintenanceModeWaitTimeSeconds ? ResultStatusCode.EnterMaintenanceModeEarlyTimeout : ResultStatusCode.EnterMaintenanceModeFailure;
                            maintenanceModeResult.AddResultStatus(new ResultStatus(statusCode, Resources.ErrorTimeoutExceededEnteringMaintenanceMode));
                            maintenanceModeResult.Success = false;
                            return maintenanceModeResult;
                        }

                        // RuntimeFault
                        if (soapException.MethodFault is RuntimeFault)
                        {
                            Trace.Out().Error(soapException.Message);
                            maintenanceModeResult.Success = false;
                            maintenanceModeResult.AddResultStatus(new ResultStatus(ResultStatusCode.EnterMaintenanceModeFailure, soapException.Message));
                            return maintenanceModeResult;
                        }

                        Trace.Out().Error(soapException.Message);
                        maintenanceModeResult.Success = false;
                        maintenanceModeResult.AddResultStatus(new ResultStatus(ResultStatusCode.EnterMaintenanceModeFailure, soapException.Message));
                        return maintenanceModeResult;
                    }

                    // The code reaches this line only when the enter call returned without a fault.
                    maintenanceModeResult.Success = true;
                    maintenanceModeResult.AddResultStatus(new ResultStatus(ResultStatusCode.Success));
                }
                finally
                {
                    // The token is cancelled only when a monitor was started; this runs on every
                    // exit from the try, including the early returns in the catch.
                    if (monitorTask != null)
                    {
                        tokenSource.Cancel();
                    }
                }

                if (monitorTask != null)
                {
                    // Awaiting lets the monitor finish its current loop before the result is
                    // returned, and rethrows any exception the monitor raised.
                    await monitorTask.ConfigureAwait(false);
                }

                return maintenanceModeResult;
            }
        }

        /// <summary>
        /// Returns true when the host is out of maintenance mode or the exit call succeeded.
        /// Returns false when the power state is Unknown or the call raised a VimException. The
        /// view is refreshed first, so both checks use current runtime data.
        /// </summary>
        public bool ExitMaintenanceMode()
        {
            UpdateViewData();

            // In case of unknown power state, it is still possible that host will power on eventually.
            // In this case, do not fail the operation but give a chance to try.
            if (PowerState == HostSystemPowerState.Unknown)
            {
                return false;
            }

            // Hypervisor is not in maintenance mode.
            if (!MaintenanceMode)
            {
                return true;
            }

            try
            {
                _hostSystem.ExitMaintenanceMode(/*Timeout*/0);
                return true;
            }
            catch (VimException exception)
            {
                Trace.Out().Error(exception);
            }

            return false;
        }

        /// <summary>
        /// Sums AvailableDiskSpaceMB across the host's datastores. A VimException while listing
        /// them is logged as a warning and gives null; a host with no datastores gives 0, since Sum
        /// of an empty sequence is 0.
        /// </summary>
        public long? FindAvailableDiskSpace()
        {
            IReadOnlyList<DataStore> dataStores = null;
            try
            {
                dataStores = FindDataStores();
            }
            catch (VimException exception)
            {
                Trace.Out().Warning("{0}: {1}", _name, exception.Message);
            }

            return dataStores?.Sum(store => store.AvailableDiskSpaceMB);
        }

        /// <summary>
        /// Searches the client's clusters for one whose hypervisor list holds a host with this
        /// Uuid. A cluster that is found stays cached for the life of the object, and Flush does
        /// not clear it; a null result is not cached, so the search repeats on the next call.
        /// </summary>
        public Cluster FindCluster()
        {
            if (_cluster != null)
            {
                return _cluster;
            }

            var clusters = _vimClient.FindClusters(_model);
            _cluster = clusters.FirstOrDefault(cluster => cluster.Hypervisors.Any(clusterHypervisor => Uuid == clusterHypervisor.Uuid));
            return _cluster;
        }

        /// <summary>
        /// Caches the datastore list on the first call. A missing view and an InvalidRequest fault
        /// both yield null from the inner method, which becomes a cached empty array, so later
        /// calls do not retry until Flush.
        /// </summary>
        public IReadOnlyList<DataStore> FindDataStores()
        {
            return _dataStores ?? (_dataStores = FindDatastores()?
                //// Convert List<ViewBase> to DataStore array
                .Select(view => new DataStore((Datastore)view))
                .AsReadOnlyList()
                //// or create a default empty DataStore array.
                ?? Array.Empty<DataStore>());

            // Inner method to retrieve datastores from the host.
            // If datastores are not associated with the host, it will return null.
            List<ViewBase> FindDatastores()
            {
                if (_hostSystem == null)
                {
                    return null;
                }

                try
                {
                    return _hostSystem.Client.GetViews(_hostSystem.Datastore, null);
                }
                catch (VimException exception)
                {
                    const string NoDataStoresErrorMessage = "The target hypervisor '{0}' does not have any datastore.";
                    const string UnexpectedErrorMessage = "Unexpected error while retrieving datastores for hypervisor '{0}'.";

                    if (exception.MethodFault is InvalidRequest)
                    {
                        Trace.Out().Warning(NoDataStoresErrorMessage, VirtualNicIPAddress);

                        // This situation is possible when a hypervisor does not have any datastores.
                        return null;
                    }

                    Trace.Out().Error(exception, UnexpectedErrorMessage, VirtualNicIPAddress);
                    // Any other fault is rethrown as VimClientException -26 with the original as
                    // the inner exception, and nothing is cached.
                    throw new VimClientException(-26, _hostSystem.Name, exception.Message, exception);
                }
            }
        }

        /// <summary>
        /// Delegates to the client on each call; nothing is cached here.
        /// </summary>
        public VirtualCenter FindVirtualCenter() => _vimClient.FindVirtualCenter();

        /// <summary>
        /// Returns the cached machine list or builds it from the view's VM references. Building
        /// calls Flush first, which also clears the datastore and IP caches and refreshes the view.
        /// A null Vm array or an InvalidRequest fault leaves the list empty, and that empty list is
        /// cached. The views are passed to the model's AddPaths to produce the wrapped machines.
        /// </summary>
        public IReadOnlyList<VirtualMachine> FindVirtualMachines()
        {
            if (_virtualMachines != null)
            {
                return _virtualMachines;
            }

            List<ViewBase> viewList = null;
            if (_hostSystem.Vm != null)
            {
                const string NoVirtualMachinesErrorMessage = "The target hypervisor '{0}' does not have any virtual machines.";
                const string UnexpectedErrorMessage = "Unexpected error while retrieving virtual machines for hypervisor '{0}'.";

                try
                {
                    // Flush cached data and re-create views
                    Flush();

                    // Retrieve views for virtual machines.
                    viewList = _hostSystem.Client.GetViews(_hostSystem.Vm, null);
                }
                catch (VimException exception)
                {
                    if (exception.MethodFault is InvalidRequest)
                    {
                        // This situation is possible when a hypervisor does not have any registered virtual machines.
                        Trace.Out().Warning(NoVirtualMachinesErrorMessage, _hostSystem.Name);
                    }
                    else
                    {
                        Trace.Out().Error(exception, UnexpectedErrorMessage, _hostSystem.Name);
                        // Any other fault is wrapped as VimClientException -28, and nothing is
                        // cached.
                        throw new VimClientException(-28, _hostSystem.Name, exception.Message, exception);
                    }
                }
            }

            // Convert List<ViewBase> to VirtualMachine array
            _virtualMachines = viewList != null
                ? _model.AddPaths(viewList.Select(view => (VMware.Vim.VirtualMachine)view)).AsReadOnlyList()
                : /*or create a default empty VirtualMachine array*/ Array.Empty<VirtualMachine>();

            return _virtualMachines;
        }

        /// <summary>
        /// Clears the machine, IP and datastore caches but not the cluster, then refreshes the
        /// view, so the next lazy reads rebuild from fresh data. A view is required.
        /// </summary>
        public void Flush()
        {
            _virtualMachines = null;
            _virtualNicIPAddress = null;
            _dataStores = null;
            _hostSystem.UpdateViewData();
        }

        public byte[] GetCertificateThumbprint() => _model?.GetCertificateThumbprint();

        /// <summary>
        /// False when FindCluster finds no cluster containing this host.
        /// </summary>
        public bool IsDrsEnabled()
        {
            var cluster = FindCluster();
            return cluster != null && cluster.DrsEnabled;
        }

        /// <summary>
        /// Requests a non-forced reboot; a VimException is rethrown as HostPatchException -25 with
        /// the original as the inner exception.
        /// </summary>
        public void Reboot()
        {
            try
            {
                _hostSystem.RebootHost(/*force*/false);
            }
            catch (VimException exception)
            {
                throw new HostPatchException(-25, _hostSystem.Name, Resources.InternalErrorRebootingHost, exception);
            }
        }

        /// <summary>
        /// Refreshes the view of a host that may be unreachable. SOAP faults and network errors
        /// give false instead of throwing, so a caller can poll; only a missing view throws, with
        /// VimClientException -19.
        /// </summary>
        public bool RefreshViewDataOfRebootingHostSystem()
        {
            if (_hostSystem == null)
            {
                throw new VimClientException(-19, Resources.HostSystemNotInitialized);
            }

            try
            {
                _hostSystem.UpdateViewData();
                return true;
            }
            catch (VimException)
            {
                return false;
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike Flush, this refreshes the view without clearing the cached lists; it throws
        /// VimClientException -19 when no view exists.
        /// </summary>
        public void UpdateViewData()
        {
            if (_hostSystem == null)
            {
                throw new VimClientException(-19, Resources.HostSystemNotInitialized);
            }

            _hostSystem.UpdateViewData();
        }

        /// <summary>
        /// Calls RefreshServices on the host's service system as a probe, and success means the
        /// daemon answered. A NotAuthenticated fault triggers one reconnect through the model and
        /// returns its outcome; other VimExceptions and WebExceptions return false. The token is
        /// used only for the reconnect.
        /// </summary>
        public async Task<bool> VerifyHostDaemonConnectionAsync(CancellationToken cancellationToken)
        {
            //// Attempting to verify target machine host daemon connection.
            //// Note: Host daemon may be not in ready state (i.e. network service being restarted), therefore we will allow some time to retry as necessary.
            try
            {
                var serviceSystem = (HostServiceSystem)_hostSystem.Client.GetView(_hostSystem.ConfigManager.ServiceSystem, null);
                serviceSystem.RefreshServices();
            }
            catch (VimException exception)
            {
                if (exception.MethodFault is NotAuthenticated)
                {
                    Trace.Out().Information("Connection to host was lost");
                    return await ReconnectAsync(cancellationToken).ConfigureAwait(false);
                }

                Trace.Out().Error(exception);
                return false;
            }
            catch (WebException webException)
            {
                Trace.Out().Error(webException);
                return false;
            }

            return true;
        }

        #endregion Public Methods

        #region Private Methods

        private HostDnsConfig GetDnsConfig() => GetNetworkInfo()?.DnsConfig;

        /// <summary>
        /// IP of the first console NIC's spec, or null when the network info, console NIC array,
        /// spec or IP config is missing or the address does not parse.
        /// </summary>
        private IPAddress GetHostIpAddress()
        {
            var virtualNic = GetNetworkInfo()?.ConsoleVnic?.First();
            if (virtualNic?.Spec?.Ip != null)
            {
                return IPAddressTryParse(virtualNic.Spec.Ip.IpAddress);
            }

            return null;
        }

        /// <summary>
        /// Each network helper starts here; the result is null when the view, its config or its
        /// network section is missing.
        /// </summary>
        private HostNetworkInfo GetNetworkInfo() => _hostSystem?.Config?.Network;

        private HostVirtualNic[] GetVirtualNics() => GetNetworkInfo()?.Vnic;

        /// <summary>
        /// Picks the NIC on the management port group, or else the first NIC, and returns its spec;
        /// null when the NIC array is missing or empty.
        /// </summary>
        private VirtualNicSpec GetVirtualNicSpec()
        {
            var hostVirtualNics = GetVirtualNics();

            if (hostVirtualNics == null)
            {
                Trace.Out().Warning("Host virtual network interface controllers not found.");
                return null;
            }

            var hostVirtualNic = hostVirtualNics.FirstOrDefault(vnic => vnic.Portgroup.Equals(ManagementNicGroup, StringComparison.OrdinalIgnoreCase))
                ?? hostVirtualNics.FirstOrDefault();

            if (hostVirtualNic == null)
            {
                return null;
            }

            return hostVirtualNic.Spec;
        }

        /// <summary>
        /// Converts the specified string, which encodes an IP address, to an System.Net.IPAddress instance.
        /// </summary>
        /// <param name="ipAddress">A string that encodes an IP address, for example, 192.168.1.1.</param>
        /// <returns>
        /// An System.Net.IPAddress instance with the address of the target host or null if s contains a bad IP
        /// address, if s is a null reference, or if s is string.Empty.
        /// </returns>
        private static IPAddress IPAddressTryParse(string ipAddress)
        {
            // Null input and any unparsable text both give null rather than throwing.
            return ipAddress != null && IPAddress.TryParse(ipAddress, out var iPAddress) ? iPAddress : null;
        }

        /// <summary>
        /// Background loop for EnterMaintenanceModeAsync that reads the cluster's DRS faults every
        /// 10 s until the token is cancelled. Each faulting machine name is reported once per run
        /// as an EnterMaintenanceModeFailure status. If that machine is in the cached list and the
        /// option is Shutdown or Suspend, it is added to the result and the power operation is
        /// started without being awaited.
        /// </summary>
        private void MonitorDrsFaults(MonitorArgs args)
        {
            var wait = TimeSpan.FromSeconds(10);
            // Holds the names already reported, so repeated faults for the same machine across
            // polls add no further status.
            var faultableVirtualMachines = new List<string>();
            while (!args.Token.IsCancellationRequested)
            {
                foreach (var fault in FindCluster().DrsFaults())
                {
                    // HostSystem shutdown can be initiated by DRS.
                    // Virtual machine can leave inventory while shutting down - possible NullReference below.
                    if (faultableVirtualMachines.FirstOrDefault(virtualMachineName => virtualMachineName == fault.VirtualMachineName)
                        != null)
                    {
                        continue;
                    }

                    faultableVirtualMachines.Add(fault.VirtualMachineName);

                    // Default message does not include the name of the virtual machine, append it.
                    string error = string.Format(CultureInfo.CurrentCulture, "{0} : {1}", fault.VirtualMachineName, fault.Message);
                    args.MaintenanceModeResult.AddResultStatus(new ResultStatus(ResultStatusCode.EnterMaintenanceModeFailure, error));

                    // Looks the machine up by exact name in _virtualMachines as last cached by
                    // FindVirtualMachines.
                    VirtualMachine virtualMachine = _virtualMachines.FirstOrDefault(machine => machine.Name == fault.VirtualMachineName);
                    if (virtualMachine != null)
                    {
                        if (args.PowerOption == VmPowerOption.Shutdown)
                        {
                            args.MaintenanceModeResult.AddVirtualMachine(virtualMachine);

                            //// ReSharper disable once RedundantTaskResultObject
                            virtualMachine.ShutdownGuestAsync();
                        }
                        else if (args.PowerOption == VmPowerOption.Suspend)
                        {
                            args.MaintenanceModeResult.AddVirtualMachine(virtualMachine);

                            //// ReSharper disable once RedundantTaskResultObject
                            virtualMachine.SuspendGuestAsync();
                        }
                    }
                }

                // Checked again after the scan, so a cancel that arrives during it exits without
                // sleeping.
                if (args.Token.IsCancellationRequested)
                {
                    return;
                }

                // The sleep ignores the token, so a cancel during it is seen only when the 10 s
                // pass, and the awaiting caller can wait that long.
                Thread.Sleep(wait);
            }
        }

        /// <summary>
        /// True after a successful model connect; WebException and VirtualServerConnectionException
        /// give false, and other exceptions propagate to the caller.
        /// </summary>
        private async Task<bool> ReconnectAsync(CancellationToken cancellationToken)
        {
            try
            {
                await _model.ConnectAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (WebException)
            {
                return false;
            }
            catch (VirtualServerConnectionException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rounds num up to the next multiple, and gives 0 for a zero multiple. Example:
        /// RoundUp(10, 4) is (13 / 4) * 4 = 12, while RoundUp(12, 4) stays 12.
        /// </summary>
        private static int RoundUp(int num, int multiple) => multiple == 0 ? 0 : ((num + multiple - 1) / multiple) * multiple;

        #endregion Private Methods
    }
}
