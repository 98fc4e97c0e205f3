/*
 * Builds the summary view state for one vCenter server. CreateAsync starts three lookups at once:
 * the server's virtual inventory, the stored hypervisor patch scan results, and a DNS lookup of
 * its address. It then builds a presenter that also keeps a per-host list with each host's last
 * scan date. Callers read connection state and inventory through Resolver. Power, tools upgrade
 * and patch scan requests are only published as messages through StateEventAggregator. The
 * presenter owns the inventory result; after Dispose, Resolver returns null and FailedToConnect is
 * true.
 */
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Virtual;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using MELRERO.Virtual.Vim;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed class VCenterViewPresenter : IDisposable
    {
        #region Constructors (2) 

        /// <summary>
        /// Reached only through CreateAsync. The IP address is not null-checked; CreateAsync passes
        /// IPAddress.None when the lookup fails. The host list is built once from the scan results
        /// given here, so it keeps these scan dates even after FindBulletinsAsync reloads the
        /// results.
        /// </summary>
        private VCenterViewPresenter(
            VCenterFacade serverFacade,
            FindVirtualInventoryResult inventoryResult,
            IReadOnlyList<HypervisorResult> hypervisorScanResults,
            IPAddress ipAddress)
        {
            Argument.NotNull(serverFacade, nameof(serverFacade));
            Argument.NotNull(inventoryResult, nameof(inventoryResult));
            Argument.NotNull(hypervisorScanResults, nameof(hypervisorScanResults));

            _serverFacade = serverFacade;
            _hostSystemItems = SelectHostSystemItemList(serverFacade, hypervisorScanResults);
            _inventoryResult = inventoryResult;
            _hypervisorScanResults = hypervisorScanResults;
            _ipAddress = ipAddress;
        }

        #endregion Constructors 

        #region Properties (8) 

        /// <summary>
        /// True when the inventory result is missing, has been disposed, or did not connect.
        /// </summary>
        internal bool FailedToConnect => Resolver == null;

        internal IReadOnlyList<HypervisorResult> HypervisorScanResults => _hypervisorScanResults;

        internal int Id => _serverFacade.VCenter.Id;

        private VirtualInventoryModel InfrastructureModel => Resolver?.InventoryModel;

        internal IPAddress IPAddress => _ipAddress;

        internal IReadOnlyCollection<HostSystemItem> ManagedHosts => _hostSystemItems;

        internal string Name => _serverFacade.Name;

        /// <summary>
        /// Comparing with true covers both a null result and Connected being false.
        /// </summary>
        internal VirtualInventoryResolver Resolver =>
            _inventoryResult?.Connected != true ? null : _inventoryResult.Server;

        /// <summary>
        /// Returns an empty string rather than null when there is no connected inventory.
        /// </summary>
        internal string VCenterProductVersion
            => InfrastructureModel?.FullProductVersion ?? string.Empty;

        #endregion Properties 

        #region Fields (4)

        private readonly IReadOnlyList<HostSystemItem> _hostSystemItems;
        private readonly IPAddress _ipAddress;
        private readonly VCenterFacade _serverFacade;
        /// <summary>
        /// Not readonly: FindBulletinsAsync with reload replaces the scan results, and Dispose
        /// clears the inventory result.
        /// </summary>
        private IReadOnlyList<HypervisorResult> _hypervisorScanResults;
        private FindVirtualInventoryResult _inventoryResult;

        #endregion Fields 

        #region Methods (17) 

        // Public Methods (6) 

        public void Dispose()
        {
            // Clearing the field makes a second Dispose call do nothing.
            if (_inventoryResult != null)
            {
                _inventoryResult.Dispose();
                _inventoryResult = null;
            }
        }

        internal static async Task<VCenterViewPresenter> CreateAsync(VCenterFacade serverFacade)
        {
            // The three tasks are all started before anything is awaited, so the inventory, scan
            // and DNS lookups run concurrently.
            Task<FindVirtualInventoryResult> serverRefresh =
                VirtualServerController.ResolveAndFindHostedVirtualMachinesAsync(serverFacade, StateEventAggregator.Default);

            Task<IReadOnlyList<HypervisorResult>> hypervisorScanResults =
                FindScanResultsAsync(serverFacade, CancellationToken.None).AddOnFaulted(StateEventAggregator.Default);

            Task<IPAddress> ipAddress = FindIpAddressAsync(serverFacade.Name);

            // If any of the three tasks faults, this await throws and no presenter is created.
            await Task.WhenAll(hypervisorScanResults, ipAddress, serverRefresh)
                .ConfigureAwait(continueOnCapturedContext: false);

            // Reading Result does not block here, because WhenAll has already completed all three
            // tasks.
            return new VCenterViewPresenter(serverFacade, serverRefresh.Result, hypervisorScanResults.Result, ipAddress.Result);
        }

        /// <summary>
        /// Runs every lookup again, so the new presenter owns its own inventory result, separate
        /// from this one's.
        /// </summary>
        internal Task<VCenterViewPresenter> DuplicateAsync() => CreateAsync(_serverFacade);

        internal async Task<bool> ExistsAsync()
        {
            IVCenterServerRepository repository = RepositoryFactory.Current.CreateInstance<IVCenterServerRepository>();

            // The lookup is keyed by the vCenter name together with the current user's SID.
            VCenterServer server =
                await repository.FindAsync(_serverFacade.VCenter.Name, EnvironmentExtensions.GetUserSid(), CancellationToken.None)
                    .ConfigureAwait(continueOnCapturedContext: false);

            if (server == null)
            {
                // Someone has removed the virtual center from the database, return to default view for all:
                StateEventAggregator.Publish(new NavigateToDefaultMainViewMessage());
                // Besides navigating away, a background inventory refresh is requested so other
                // views drop the removed server.
                StateEventAggregator.Publish(new BackgroundRefreshVirtualInventoryMessage());

                return false;
            }

            return true;
        }

        /// <summary>
        /// Static overload that queries bulletins for a single hypervisor id, independent of any
        /// presenter state.
        /// </summary>
        internal static Task<IReadOnlyList<DetectedHypervisorBulletinItem>> FindBulletinsAsync(int hypervisorId, CancellationToken cancellationToken = default)
            => HypervisorPatchController.FindDetectedBulletinItemsAsync(hypervisorId, cancellationToken);

        internal async Task<IReadOnlyList<DetectedHypervisorBulletinItem>> FindBulletinsAsync(bool reload = false)
        {
            // With reload, scan results are fetched again for every managed hypervisor and stored,
            // so later calls without reload return the refreshed set.
            if (reload)
            {
                // Refresh server scan results in case they changed while we were not looking
                IReadOnlyList<HypervisorResult> scanResult =
                    await HypervisorPatchController.FindHypervisorResultsAsync(
                        _serverFacade.ManagedHypervisors.Select(hv => hv.Hypervisor.Id).ToArray(),
                        CancellationToken.None).AddOnFaulted(StateEventAggregator.Default).ConfigureAwait(continueOnCapturedContext: false);

                _hypervisorScanResults = scanResult;
            }

            // Returns an empty array when no scan results are held.
            if (HypervisorScanResults == null) return Array.Empty<DetectedHypervisorBulletinItem>();

            List<DetectedHypervisorBulletinItem> result = new List<DetectedHypervisorBulletinItem>();

            // Items from all hypervisors are concatenated in scan-result order without removing
            // duplicates.
            foreach (HypervisorResult hypervisorResult in HypervisorScanResults)
            {
                result.AddRange(HypervisorPatchController.MapToItems(hypervisorResult));
            }

            return result;
        }

        /// <summary>
        /// Select virtual machines by name from the <see cref="InfrastructureModel"/> ensuring we have the latest 
        /// details. This is needed because <see cref="InfrastructureModel"/> is only refreshed when the user browses
        /// the summary view.
        /// </summary>
        internal IReadOnlyList<VirtualMachine> FindLatestVirtualMachineState(IEnumerable<CachedVirtualMachine> virtualMachines)
        {
            // Cached machines are matched against the current inventory by inventory path,
            // ignoring case. For example, a cached "/DC/vm/Web01" matches an inventory entry
            // "/dc/VM/web01". Cached machines with no match in the inventory are left out of the
            // result. Each inventory machine is compared with every source, so the cost grows with
            // the product of both counts.
            try
            {
                // FirstOrDefault isn't case insensitive, we process the retrieved entities in memory
                return InfrastructureModel.FindAllVirtualMachines().Where(vm =>
                    virtualMachines.Any(source =>
                        string.Equals(vm.InventoryPath, source.InventoryPath, StringComparison.OrdinalIgnoreCase)))
                        .ToArray();
            }
            catch (InvalidOperationException e)
            {
                // An InvalidOperationException is logged rather than thrown, and the caller gets
                // an empty array.
                Trace.Out().Error(e);
            }

            return Array.Empty<VirtualMachine>();
        }

        internal static Task<IReadOnlyList<VirtualServer>> FindOwningVirtualServersAsync(
            IReadOnlyCollection<HostSystemItem> hosts, CancellationToken cancellationToken = default)
            => VirtualServerController.FindOwningVirtualServersAsync(hosts, StateEventAggregator.Default, cancellationToken);

        /// <summary>
        /// The message carries the fresh inventory objects, not the cached ones. Machines no longer
        /// in the inventory are therefore left out of the power action.
        /// </summary>
        internal void PowerOff(IReadOnlyCollection<CachedVirtualMachine> virtualMachines)
            => StateEventAggregator.Publish(new MachineActionMessage(FindLatestVirtualMachineState(virtualMachines), MachineAction.PowerOff));

        internal void PowerOn(IReadOnlyCollection<CachedVirtualMachine> virtualMachines)
            => StateEventAggregator.Publish(new MachineActionMessage(FindLatestVirtualMachineState(virtualMachines), MachineAction.PowerOn));

        internal void Scan(IReadOnlyCollection<HostSystemItem> hostItems)
        {
            // Sends the hypervisors of the chosen hosts together with the server name and the
            // inventory resolver, so the scan handler can reach the server.
            StateEventAggregator.Publish(new RequestHypervisorPatchScanMessage(
                hostItems.Select(h => h.Hypervisor).ToList(), _serverFacade.Name, _inventoryResult.Server));
        }

        /// <summary>
        /// Returns an array containing unique <see cref="CachedVirtualMachine"/> references for all virtual machine
        /// configurations and snapshots alike, where duplicate results are removed.
        /// </summary>
        internal async Task<IReadOnlyList<CachedVirtualMachine>> SelectDistinctVirtualImagesAsync()
        {
            // ConfigureAwait(true) resumes on the captured context. Distinct uses
            // CachedVirtualMachine's default equality comparer, so that type decides what counts
            // as a duplicate.
            IReadOnlyList<CachedVirtualMachine> result = await FindHostedImagesAsync().ConfigureAwait(continueOnCapturedContext: true);

            return result.Distinct().ToArray();
        }

        /// <summary>
        /// Returns virtual machine references for all configurations and snapshots alike, that belong to given hosts.
        /// </summary>
        internal async Task<IReadOnlyList<CachedVirtualMachine>> SelectVirtualImagesAsync(IReadOnlyCollection<HostSystemItem> hosts)
        {
            // ToHashSet uses the default ordinal, case-sensitive string comparison. For example, a
            // host named "esx01" keeps a machine on "esx01" but not one whose EsxServerName is
            // "ESX01".
            HashSet<string> hostNames = hosts.Select(h => h.EsxHostName).ToHashSet();

            IReadOnlyList<CachedVirtualMachine> vmAndSnapshots =
                await FindHostedImagesAsync().ConfigureAwait(true);

            return vmAndSnapshots.Where(machine => hostNames.Contains(machine.EsxServerName)).ToArray();
        }

        internal void UpgradeTools(IReadOnlyCollection<CachedVirtualMachine> virtualMachines)
            => StateEventAggregator.Publish(new MachineActionMessage(FindLatestVirtualMachineState(virtualMachines), MachineAction.UpgradeTools));

        // Private Methods (5)

        private Task<IReadOnlyList<CachedVirtualMachine>> FindHostedImagesAsync()
        {
            // When there is no connected inventory, an already completed empty list is returned
            // and the server is never queried.
            return !(_inventoryResult?.Connected ?? false)
                ? BusinessObjects.ThreadingExtensions.EmptyList<CachedVirtualMachine>()
                : _inventoryResult.Server.FindHostedImagesAsync(CancellationToken.None);
        }

        private static async Task<IPAddress> FindIpAddressAsync(string name)
        {
            try
            {
                // Host may not be in DNS!
                IPAddress[] result = await Dns.GetHostAddressesAsync(name).ConfigureAwait(false);

                // Only the first resolved address is used. An empty answer or a SocketException
                // falls through to IPAddress.None.
                if (result.Length != 0) return result[0];
            }
            catch (SocketException e)
            {
                Trace.Out().Error("{0}: {1}", name, e.Message);
            }

            return IPAddress.None;
        }

        private static Task<IReadOnlyList<HypervisorResult>> FindScanResultsAsync(
            VCenterFacade serverFacade,
            CancellationToken cancellationToken)
        {
            // Requests results for the ids of every hypervisor the vCenter manages.
            return HypervisorPatchController.FindHypervisorResultsAsync(
                serverFacade.ManagedHypervisors.Select(hv => hv.Hypervisor.Id).ToArray(),
                cancellationToken);
        }

        private static IReadOnlyList<HostSystemItem> SelectHostSystemItemList(VCenterFacade server,
            IReadOnlyList<HypervisorResult> hypervisorScanResults)
        {
            return server.ManagedHypervisors.Select(facade =>
            {
                Hypervisor hypervisor = facade.Hypervisor;

                // The first scan result with a matching hypervisor id supplies the date, converted
                // to local time. The date stays null when that host has no scan result.
                var dateTime =
                    hypervisorScanResults.FirstOrDefault(h => h.HypervisorId == facade.Hypervisor.Id)
                        ?.ScanDate.ToLocalTime();

                return new HostSystemItem(hypervisor, dateTime);
            }).AsReadOnlyList();
        }

        #endregion Methods
    }
}
