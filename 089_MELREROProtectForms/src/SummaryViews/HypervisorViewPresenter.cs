/*
 * Gathers the data behind a hypervisor summary view and turns user actions into published messages
 * or modal dialogs. CreateAsync starts the patch-scan lookup and the server resolution together,
 * awaits both, and loads hosted images and host systems only when the server reports a connection;
 * otherwise those lists are empty. The presenter owns the resulting inventory result and releases
 * it in Dispose, after which Resolver returns null. The scan result in _result is replaced by
 * FindBulletinsAsync(true) and RefreshHypervisorScanResultAsync, and is read by the bulletin and
 * count queries. Power and tools actions first match the cached machines against the live
 * inventory model, then publish a MachineActionMessage.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Virtual;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using MELRERO.Virtual.Vim;
namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed class HypervisorViewPresenter : IDisposable
    {
        private readonly IReadOnlyCollection<CachedVirtualMachine> _hostedImages;
        private readonly IReadOnlyCollection<HostSystem> _hostSystems;
        private readonly Hypervisor _hypervisor;
        private readonly HypervisorFacade _hypervisorFacade;
        /// <summary>
        /// Cached by FindHostSystem once a host has been found.
        /// </summary>
        private HostSystem? _hostSystem;
        private FindVirtualInventoryResult? _inventoryResult;
        /// <summary>
        /// Replaced on reload or refresh, so HypervisorScanResult reflects the latest lookup.
        /// </summary>
        private HypervisorResult? _result;

        private HypervisorViewPresenter(
            HypervisorFacade hypervisorFacade,
            Hypervisor hypervisor,
            HypervisorResult? result,
            FindVirtualInventoryResult? inventoryResult,
            IReadOnlyCollection<HostSystem> hostSystems,
            IReadOnlyCollection<CachedVirtualMachine> hostedImages)
        {
            _hypervisorFacade = hypervisorFacade;
            _hypervisor = hypervisor;
            _result = result;
            _inventoryResult = inventoryResult;
            _hostSystems = hostSystems;
            _hostedImages = hostedImages;
        }

        internal Hypervisor Hypervisor => _hypervisor;
        internal HypervisorResult? HypervisorScanResult => _result;
        internal int Id => _hypervisor.Id;
        /// <summary>
        /// Null whenever Resolver is null, that is, with no connected inventory result.
        /// </summary>
        private VirtualInventoryModel? InfrastructureModel => Resolver?.InventoryModel;

        internal VirtualInventoryResolver? Resolver
        {
            get
            {
                // A missing or disconnected inventory result yields null, which ShowSummaryDialog
                // reports as the hypervisor being offline.
                if (_inventoryResult == null || !_inventoryResult.Connected)
                {
                    return null;
                }

                return _inventoryResult.Server;
            }
        }

        public void Dispose()
        {
            // Nulling the field makes a second Dispose call do nothing and makes Resolver return
            // null from then on.
            if (_inventoryResult != null)
            {
                _inventoryResult.Dispose();
                _inventoryResult = null;
            }
        }

        internal static async Task<HypervisorViewPresenter> CreateAsync(HypervisorFacade hypervisorFacade)
        {
            Argument.NotNull(hypervisorFacade, nameof(hypervisorFacade));

            var hypervisor = hypervisorFacade.Hypervisor;

            // Both tasks are started before anything is awaited, so the scan lookup and the server
            // resolution run concurrently.
            var hypervisorScanResult = HypervisorPatchController.FindHypervisorResultAsync(hypervisor.Id, CancellationToken.None)
                .AddOnFaulted(StateEventAggregator.Default);

            var serverRefresh = VirtualServerController.ResolveAndFindHostedVirtualMachinesAsync(hypervisorFacade, StateEventAggregator.Default)
                .AddOnFaulted(StateEventAggregator.Default);

            // ConfigureAwait(false) lets the rest of this method resume off the UI thread; the
            // code after it builds the presenter without touching any control.
            await Task.WhenAll(hypervisorScanResult, serverRefresh)
                .ConfigureAwait(false);

            // Server.Hosts and FindHostedImagesAsync are used only in this branch, where the
            // server is connected.
            if (serverRefresh.Result.Connected)
            {
                IReadOnlyList<CachedVirtualMachine> hostedImages = await serverRefresh.Result.Server.FindHostedImagesAsync(CancellationToken.None)
                    .ConfigureAwait(false);

                return new HypervisorViewPresenter(
                    hypervisorFacade,
                    hypervisor,
                    hypervisorScanResult.Result,
                    serverRefresh.Result,
                    serverRefresh.Result.Server.Hosts,
                    hostedImages);
            }

            // The disconnected inventory result is still kept, so Scan and Resolver can check
            // Connected later.
            return new HypervisorViewPresenter(
                hypervisorFacade,
                hypervisor,
                hypervisorScanResult.Result,
                serverRefresh.Result,
                Array.Empty<HostSystem>(),
                Array.Empty<CachedVirtualMachine>());
        }

        internal static void DisplayDeployDialog(
            IWin32Window? parent,
            IReadOnlyCollection<DetectedHypervisorBulletinItem> installable,
            HostSystemItem host,
            IReadOnlyCollection<DetectedHypervisorBulletinItem> allBulletins,
            IReadOnlyCollection<CachedVirtualMachine> machines,
            VirtualInventoryResolver? model,
            bool allMissing)
        {
            // With at least one installable bulletin the review dialog opens; with none, an
            // information box explains why.
            if (installable.Count > 0)
            {
                ShowSummaryDialog(parent, host, installable, machines, model,allMissing);
            }
            else
            {
                ShowErrorDialog(parent, host, allBulletins);
            }
        }

        /// <summary>
        /// Builds a new presenter from the same facade, rerunning both lookups; this instance is
        /// left undisposed.
        /// </summary>
        internal Task<HypervisorViewPresenter> DuplicateAsync() => CreateAsync(_hypervisorFacade);

        internal async Task<bool> ExistsAsync()
        {
            // The hypervisor is looked up by its name and the current user's SID.
            Hypervisor? hv = await RepositoryFactory.Current.CreateInstance<IHypervisorRepository>()
                .FindAsync(_hypervisorFacade.Hypervisor.Name, EnvironmentExtensions.GetUserSid(), CancellationToken.None)
                .ConfigureAwait(false);

            if (hv == null)
            {
                // When the hypervisor no longer exists, the view navigates to the default main
                // view and asks for a background inventory refresh before returning false.
                StateEventAggregator.Publish(new NavigateToDefaultMainViewMessage());
                StateEventAggregator.Publish(new BackgroundRefreshVirtualInventoryMessage());

                return false;
            }

            return true;
        }

        internal async Task<IReadOnlyList<DetectedHypervisorBulletinItem>>
            FindBulletinsAsync(bool reload)
        {
            if (reload)
            {
                // ConfigureAwait(true) resumes on the captured context, so _result is assigned
                // there.
                HypervisorResult? result = await HypervisorPatchController.FindHypervisorResultAsync(
                        _hypervisor.Id, CancellationToken.None).AddOnFaulted(StateEventAggregator.Default)
                    .ConfigureAwait(true);
                _result = result;
            }

            // With no scan result the list is empty rather than null.
            return HypervisorScanResult == null
                ? Array.Empty<DetectedHypervisorBulletinItem>()
                : HypervisorPatchController.MapToItems(HypervisorScanResult);
        }

        internal HostSystem? FindHostSystem()
        {
            if (_hostSystem != null)
            {
                return _hostSystem;
            }

            // Prefers the host whose Name equals the hypervisor name with a case-sensitive
            // comparison, otherwise the first host: with hosts "a" and "b", hypervisor "b" gives
            // "b" and hypervisor "c" gives "a". With no hosts the result is null and is recomputed
            // on each call.
            _hostSystem = _hostSystems.FirstOrDefault(h => h.Name == _hypervisor.Name) ??
                          _hostSystems.FirstOrDefault();

            return _hostSystem;
        }

        internal IReadOnlyList<VirtualMachine> FindLatestVirtualMachineState(
            IEnumerable<CachedVirtualMachine> virtualMachines)
        {
            try
            {
                // Keeps each live machine whose InventoryPath matches a cached machine's path,
                // ignoring case, so callers act on current machine objects.
                return InfrastructureModel!
                    .FindAllVirtualMachines()
                    .Where(vm => virtualMachines.Any(source => string.Equals(vm.InventoryPath, source.InventoryPath, StringComparison.OrdinalIgnoreCase)))
                    .ToArray();
            }
            catch (InvalidOperationException ioe)
            {
                // An InvalidOperationException is logged and an empty array is returned instead.
                Trace.Out().Error(ioe);
            }

            return Array.Empty<VirtualMachine>();
        }

        internal Task<IReadOnlyList<VirtualServer>> FindOwningVirtualServersAsync(
            CancellationToken cancellationToken) => VirtualServerController
            .FindOwningVirtualServersAsync(new []{new HostSystemItem(_hypervisor)}, StateEventAggregator.Default, cancellationToken);

        /// <summary>
        /// A bulletin counts as the latest when ReplacedBy is null or empty.
        /// </summary>
        internal static bool IsLatestBulletin(DetectedHypervisorBulletinItem bulletin) =>
            string.IsNullOrEmpty(bulletin.ReplacedBy);

        /// <summary>
        /// Determines the number of missing nonreplaced and non-installed bulletins that exist.
        /// </summary>
        /// <returns>
        /// The number of missing bulletins that have not been superseded by another bulletin and have not
        /// yet been installed, or <c>null</c> if the <see cref="HypervisorScanResult"/> is <c>null</c>.
        /// </returns>
        internal int? MissingUpdateCount()
            => HypervisorScanResult?.DetectedBulletins.Count(static db => db is { IsInstalled: false, IsReplaced: false });

        internal void PowerOff(IReadOnlyCollection<CachedVirtualMachine> virtualMachines)
        {
            // Cached machines missing from the live model are dropped; the message is published
            // even when the list is empty.
            IReadOnlyCollection<VirtualMachine> vms = FindLatestVirtualMachineState(virtualMachines);
            StateEventAggregator.Publish(new MachineActionMessage(vms, MachineAction.PowerOff));
        }

        internal void PowerOn(IReadOnlyCollection<CachedVirtualMachine> virtualMachines)
        {
            IReadOnlyCollection<VirtualMachine> vms = FindLatestVirtualMachineState(virtualMachines);
            StateEventAggregator.Publish(new MachineActionMessage(vms, MachineAction.PowerOn));
        }

        internal async Task RefreshHypervisorScanResultAsync(CancellationToken cancellationToken)
        {
            // Same lookup as FindBulletinsAsync(true), but it honours the caller's cancellation
            // token.
            HypervisorResult? result = await HypervisorPatchController.FindHypervisorResultAsync(
                    _hypervisor.Id, cancellationToken).AddOnFaulted(StateEventAggregator.Default)
                .ConfigureAwait(true);
            _result = result;
        }

        internal void Scan()
        {
            // Scanning needs a connected inventory result, because the message carries its server.
            if (_inventoryResult is { Connected: true })
            {
                StateEventAggregator.Publish(
                    new RequestHypervisorPatchScanMessage(new[] { _hypervisor }, _hypervisor.HostSystemName, _inventoryResult.Server));
            }
            else
            {
                // With no connection nothing is published; the host system name is logged.
                Trace.Out().Error("Server connection is not alive for '{0}'; not scanning.", 
                                _hypervisor.HostSystemName);
            }
        }

        internal CachedVirtualMachine[] SelectVirtualImages() => 
            _hostedImages
                .Where(hi => string.Equals(hi.EsxServerName, _hypervisor.HostSystemName, StringComparison.OrdinalIgnoreCase))
                .Distinct().ToArray();

        /// <summary>
        /// Forwards unchanged to DisplayDeployDialog.
        /// </summary>
        internal static void ShowDeployDialog(
            IWin32Window? parent,
            IReadOnlyCollection<DetectedHypervisorBulletinItem> installable,
            HostSystemItem host,
            IReadOnlyCollection<DetectedHypervisorBulletinItem> allBulletins,
            IReadOnlyCollection<CachedVirtualMachine> machines,
            VirtualInventoryResolver? model,
            bool allMissing) => DisplayDeployDialog(parent, installable, host, allBulletins, machines, model, allMissing);

        internal static void ShowErrorDialog(
            IWin32Window? parent,
            HostSystemItem host,
            IReadOnlyCollection<DetectedHypervisorBulletinItem> allBulletins)
        {
            // No bulletins at all gives the no-scan message when the host version is among the
            // supported product versions, and otherwise the unsupported-version message with the
            // host name and version. Bulletins that exist but are not installable give the
            // no-missing-patches message.
            string message = allBulletins.Count == 0 ? 
                HypervisorPatchController.FindSupportedHypervisors().Select(static sh => new Version(sh.ProductVersion)).ToHashSet().Contains(host.Hypervisor.Version!)  ?
                    FormResources.NoScanHypervisorPatchDeploy :
                    string.Format(CultureInfo.CurrentCulture, FormResources.UnsupportedHypervisorXVersionY, host.EsxHostName, host.Version) :
                FormResources.NoMissingPatchesHypervisorPatchDeploy;

            STMessageBox.ShowInformation(parent, FormResources.ApplyLatestPatches, message);
        }

        internal static void ShowSummaryDialog(
            IWin32Window? parent,
            HostSystemItem host,
            IReadOnlyCollection<DetectedHypervisorBulletinItem> bulletins,
            IReadOnlyCollection<CachedVirtualMachine> machines,
            VirtualInventoryResolver? model,
            bool allMissing)
        {
            try
            {
                // A null resolver means no connected server, so an error is shown and no review
                // form is opened.
                if (model == null)
                {
                    STMessageBox.ShowError(parent,
                                           string.Format(CultureInfo.CurrentCulture,
                                                         FormResources.HypervisorNotOnline_1,
                                                         host.EsxHostName), FormResources.TaskHypervisorPatchDeploy);
                    return;
                }
                // The using block disposes the form once the modal dialog closes.
                using (var form = HypervisorBulletinDeploymentReviewSummary.Create(host, machines, bulletins, allMissing, model))
                {
                    form.ShowDialog(parent);
                }
            }
            catch (VimClientException vce)
            {
                // A VimClientException while the form is created or shown is logged and reported
                // as a failure to read the configuration; other exceptions propagate.
                Trace.Out().Error(vce);
                STMessageBox.ShowError(parent,
                                       string.Format(CultureInfo.CurrentCulture,
                                                     FormResources.UnableToRetrieveHypervisorConfigurationFromTheServer_1,
                                                     host.EsxHostName), FormResources.TaskHypervisorPatchDeploy);
            }
        }

        internal void UpgradeTools(IReadOnlyCollection<CachedVirtualMachine> virtualMachines)
        {
            // Same matching step as PowerOn and PowerOff, with the UpgradeTools action.
            IReadOnlyCollection<VirtualMachine> vms = FindLatestVirtualMachineState(virtualMachines);
            StateEventAggregator.Publish(new MachineActionMessage(vms, MachineAction.UpgradeTools));
        }
    }
}
