/*
 * Builds a read-only model of one patch scan. BuildAsync loads the environment settings, the scan
 * detail, optionally the console and template names, the detected patches of each successfully
 * scanned machine and those machines' summaries, then passes them to the private constructor,
 * which derives container errors, unscanned machines, a local date and a display name. The
 * per-machine patch dictionary is the state the instance queries share: they gather cached patches
 * for the given machines, filter them and wrap them with the Windows patch catalog into
 * composites. Service pack filtering and the auto-deploy helpers are built on those queries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Resolution;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Services.Configuration;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using MELRERO.UI.Controllers.Patches;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Instances come only from BuildAsync because the constructor is private; a model built from a
    /// missing scan has a null scan detail and reports IsEmpty.
    /// </summary>
    public sealed class PatchScanViewModel
    {
        private readonly string _consoleName;
        private readonly IReadOnlyList<ContainerResolutionResultItem> _containerErrors;
        private readonly EnvironmentSettings _environmentSettings;
        /// <summary>
        /// Case-insensitive, so resolution messages that differ only in letter case are kept once.
        /// </summary>
        private readonly HashSet<string> _errors = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly DateTime? _localScanDate;
        private readonly string _name;
        /// <summary>
        /// Keys are the Machine objects created in BuildAsync; lookups use whatever equality
        /// Machine defines, so a machine not produced by this model finds no entry.
        /// </summary>
        private readonly Dictionary<Machine, IReadOnlyCollection<DetectedPatchDetail>> _patchesByMachine;
        private readonly ScanDetail _scanDetail;
        /// <summary>
        /// Only machines that had both a successful scan and a matching machine summary end up
        /// here, so this can be smaller than the number of successful scan summaries.
        /// </summary>
        private readonly IReadOnlyCollection<Machine> _scannedMachinesWithDetail;
        private readonly string _templateName;
        private readonly IReadOnlyList<ScanMachineSummary> _unscannedMachines;

        private PatchScanViewModel(
            ScanDetail scanDetail,
            string consoleName,
            string templateName,
            Dictionary<Machine, IReadOnlyCollection<DetectedPatchDetail>> patchesByMachine,
            EnvironmentSettings environmentSettings)
        {
            _scanDetail = scanDetail;
            _consoleName = consoleName;
            _templateName = templateName;
            // A null dictionary, passed for empty or unscanned results, becomes an empty one so
            // the instance queries never test for null.
            _patchesByMachine = patchesByMachine ?? new Dictionary<Machine, IReadOnlyCollection<DetectedPatchDetail>>();
            _scannedMachinesWithDetail = (patchesByMachine?.Keys.AsReadOnlyCollection()) ?? Array.Empty<Machine>();

            if (_scanDetail != null)
            {
                // Each resolution result is wrapped, and only those carrying a non-empty error
                // message are kept as container errors.
                _containerErrors = _scanDetail.ResolutionResults.Select(
                    ce => new ContainerResolutionResultItem(ce)).Where(
                    em => !String.IsNullOrEmpty(em.ErrorMessage)).AsReadOnlyList();
                _unscannedMachines = _scanDetail.ScanMachineSummaries.Where(
                    sm => !sm.SuccessfullyScanned).AsReadOnlyList();
                // Date is converted with ToLocalTime, so the displayed date is in local time; it
                // stays null only when there is no scan detail.
                _localScanDate = _scanDetail.Date.ToLocalTime();
            }
            else
            {
                _containerErrors = Array.Empty<ContainerResolutionResultItem>();
                _unscannedMachines = Array.Empty<ScanMachineSummary>();
            }

            // With a scan detail the local date is always set, so a non-empty scan name is used as
            // is and an empty one falls through to the generated name; with no scan detail the
            // name stays null.
            if (_scanDetail != null && (!string.IsNullOrEmpty(_scanDetail.Name) || !_localScanDate.HasValue))
            {
                _name = _scanDetail.Name;
            }
            else if (_localScanDate.HasValue)
            {
                // Generated name is date, long time, then the user part of the scan's user, e.g. a
                // user "CORP/admin" gives "<date> <time> - admin".
                _name = $"{_localScanDate.Value.ToShortDatePattern()} {_localScanDate.Value.ToLongTimeString()} - {FindUserName()}";
            }

            // The filter repeats the one applied above, so every message is non-empty; the set
            // only removes duplicates.
            foreach (var error in _containerErrors.Where(error => !String.IsNullOrEmpty(error.ErrorMessage)))
            {
                _errors.Add(error.ErrorMessage);
            }

            _environmentSettings = environmentSettings;
        }

        public string ConsoleName
        {
            get { return _consoleName; }
        }

        public int ContainerResolutionErrorCount
        {
            get { return _containerErrors.Count; }
        }

        public IReadOnlyCollection<ContainerResolutionResultItem> ContainerResolutionErrors
        {
            get { return _containerErrors; }
        }

        public DateTime? Date
        {
            get { return _localScanDate; }
        }

        public ISet<string> Errors
        {
            get { return _errors; }
        }

        public int Id
        {
            // Reads the scan detail directly, so it should be read only when IsEmpty is false; the
            // same holds for IsScanComplete, User, XmlDate and XmlVersion.
            get { return _scanDetail.Id; }
        }

        public bool IsEmpty
        {
            get { return _scanDetail == null; }
        }

        public bool IsScanComplete
        {
            get { return _scanDetail.IsComplete; }
        }

        public string Name
        {
            get { return _name; }
        }

        public long NotScannedMachineCount
        {
            get { return _unscannedMachines.Count; }
        }

        public long ScannedMachineCount
        {
            get { return _scannedMachinesWithDetail.Count; }
        }

        public IReadOnlyCollection<Machine> ScannedMachinesWithDetail
        {
            get { return _scannedMachinesWithDetail; }
        }

        public string TemplateName
        {
            get { return _templateName; }
        }

        /// <summary>
        /// Machines with a successful scan but no matching summary count in neither term, e.g. 10
        /// summaries, 7 successful, 1 without summary gives 6 + 3 = 9.
        /// </summary>
        public long TotalMachineCount
        {
            get { return ScannedMachineCount + NotScannedMachineCount; }
        }

        public string User
        {
            get { return _scanDetail.User; }
        }

        public DateTime? XmlDate
        {
            // Keeps null when the scan has no XML date, otherwise converts it to local time.
            get { return _scanDetail.XmlDate?.ToLocalTime(); }
        }

        public Version XmlVersion
        {
            get { return _scanDetail.XmlVersion; }
        }

        /// <summary>
        /// Loads and assembles the model; returns an empty model when the scan id is not found and
        /// a model without patch data when no machine was scanned successfully.
        /// </summary>
        public static async Task<PatchScanViewModel> BuildAsync(
            int scanId,
            bool includeScanInformation,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            var environmentSettings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
            var scanDetail = await ScanItemsController.FindScanDetailAsync(scanId, cancellationToken).ConfigureAwait(false);

            if (scanDetail == null)
            {
                // Empty model: null scan detail, empty names and no machines.
                return new PatchScanViewModel(null, String.Empty, String.Empty, null, environmentSettings);
            }

            var consoleName = String.Empty;
            var templateName = String.Empty;

            // Console and template lookups happen only when requested; the auto-deploy path passes
            // false and leaves both names empty.
            if (includeScanInformation)
            {
                Trace.Out().Verbose("include scan information");

                consoleName = await FindConsoleNameAsync(scanDetail, cancellationToken).ConfigureAwait(false);
                templateName = await FindTemplateNameAsync(scanDetail, cancellationToken).ConfigureAwait(false);
            }

            var scannedMachines = scanDetail.ScanMachineSummaries.Where(sm => sm.SuccessfullyScanned).AsReadOnlyList();
            if (scannedMachines.IsEmpty())
            {
                // No successful machines, so the Windows and Linux catalogs and machine summaries
                // are never loaded.
                return new PatchScanViewModel(scanDetail, consoleName, templateName, null, environmentSettings);
            }

            var wpCatalog = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            // A missing Windows catalog is only logged; the build continues with no detected
            // patches so machines still appear.
            if (wpCatalog == null)
            {
                Trace.Out().Verbose("Failed to load model; unable to find detected patches.");
            }

            // A lookup yields an empty sequence for an absent key, so the indexing below never
            // throws for a machine with no detected patches.
            var patchesByScanMachineId = wpCatalog == null
                ? Array.Empty<DetectedPatchDetail>().ToLookup(p => p.ScanMachineId)
                : (await RepositoryFactory.Current.CreateInstance<IDetectedPatchDetailRepository>()
                    .FindAsync(scannedMachines, wpCatalog, cancellationToken).ConfigureAwait(false)).ToLookup(p => p.ScanMachineId);

            // A null MachineId becomes 0, and the HashSet removes repeated ids before the
            // summaries are fetched.
            var machineSummaries = await MachineController.FindMachineSummariesAsync(scannedMachines.Select(sm => sm.MachineId.GetValueOrDefault()).ToHashSet(), cancellationToken).ConfigureAwait(false);

            // ToDictionary throws if two summaries share a ManagedMachineId.
            var machineSummariesById = machineSummaries.ToDictionary(m => m.ManagedMachineId);

            var patchesByMachine = new Dictionary<Machine, IReadOnlyCollection<DetectedPatchDetail>>();

            var linuxCatalog = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);

            foreach (var scanMachine in scannedMachines)
            {
                // Successful scan machines without a summary are skipped and get no entry in the
                // dictionary.
                if (!machineSummariesById.TryGetValue(scanMachine.MachineId.GetValueOrDefault(), out var machineSummary))
                {
                    continue;
                }

                var patches = patchesByScanMachineId[scanMachine.Id].AsReadOnlyCollection();
                // The same patch collection feeds Machine.Create and is stored as the value; if
                // two created machines compare equal, the later one overwrites the earlier entry.
                patchesByMachine[Machine.Create(scanMachine, patches, machineSummary, linuxCatalog)] = patches;
            }

            return new PatchScanViewModel(scanDetail, consoleName, templateName, patchesByMachine, environmentSettings);
        }

        public static async Task<IReadOnlyList<Machine>> BuildForAllMachinesWithMissingPatchesForAutoDeployAsync(
            Guid scanId,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Resolves the scan's integer id through the scan repository and delegates to the
            // integer overload.
            var scan = await RepositoryFactory.Current.CreateInstance<IScanRepository>().FindAsync(scanId, cancellationToken).ConfigureAwait(false);
            return await BuildForAllMachinesWithMissingPatchesForAutoDeployAsync(scan.Id, eventAggregator, cancellationToken).ConfigureAwait(false);
        }

        public static async Task<IReadOnlyList<Machine>> BuildForAllMachinesWithMissingPatchesForAutoDeployAsync(
            int scanId,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Builds without console or template names and keeps machines whose MissingPatchCount
            // is above zero, treating null as zero.
            return (await BuildAsync(scanId, false, eventAggregator, cancellationToken).ConfigureAwait(false)).ScannedMachinesWithDetail.Where(
                m => m.MissingPatchCount.GetValueOrDefault() > 0).AsReadOnlyList();
        }

        /// <summary>
        /// Returns the candidates for which at least one cached detected patch reports that the
        /// target service pack applies to it.
        /// </summary>
        public async Task<IReadOnlyList<Machine>> FilterMachinesByTargetServicePackAsync(
            InstallableServicePack targetServicePack,
            IReadOnlyCollection<Machine> candidateMachines,
            string downloadPath,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken = default)
        {
            Argument.NotNull(targetServicePack, "targetServicePack");
            Argument.NotNull(candidateMachines, "candidateMachines");

            // A service pack without an ordinal matches no machine.
            if (!targetServicePack.Ordinal.HasValue)
            {
                return Array.Empty<Machine>();
            }

            var validTargetMachines = new ConcurrentBag<Machine>();

            // Candidates are checked one after another; the bag is only a container, and ToArray
            // on a ConcurrentBag does not keep the candidate order.
            foreach (var candidate in candidateMachines)
            {
                await FindValidMachineAsync(targetServicePack, candidate, validTargetMachines, downloadPath, eventAggregator, cancellationToken).ConfigureAwait(false);
            }

            return validTargetMachines.ToArray();
        }

        public async Task<DetectedPatchDetailComposite> FindPatchAsync(
            IReadOnlyCollection<Machine> machines,
            string downloadPath,
            IKeyedType<DetectedPatchKey> patch,
            Func<DetectedPatchDetail, bool> selector,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken = default)
        {
            Argument.NotNull(machines, "machines");
            Argument.NotNull(patch, "patch");
            Argument.NotNull(selector, "selector");

            // Builds composites for all cached patches of the machines that pass the selector,
            // then returns the first whose UniqueId equals the requested patch's, or null.
            var patches = await ThreadingExtensions.RunOnDefaultAsync(
                    () => SelectDetectedPatchesForMachinesAsync(machines, downloadPath, selector, eventAggregator, cancellationToken))
                .ConfigureAwait(false);
            return patches.FirstOrDefault(p => p.UniqueId.Equals(patch.UniqueId));
        }

        public Task<IReadOnlyCollection<DetectedPatchDetailComposite>> SelectDetectedPatchesForMachinesAsync(
            IReadOnlyCollection<Machine> machines,
            string downloadPath,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken = default)
        {
            // The selector accepts every detected patch, so all cached patches of the machines are
            // returned as composites.
            return ThreadingExtensions.RunOnDefaultAsync(
                () => SelectDetectedPatchesForMachinesAsync(machines, downloadPath, dpdc => true, eventAggregator, cancellationToken));
        }

        public async Task<IReadOnlyList<DetectedPatchDetailComposite>> SelectProductLevelInfoByNameAsync(
            IReadOnlyCollection<Machine> machines,
            string productName,
            string downloadPath,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken = default)
        {
            var patches = await SelectDetectedPatchesForMachinesAsync(machines, downloadPath, eventAggregator, cancellationToken).ConfigureAwait(false);
            // Product names are compared ignoring case; no match gives an empty list.
            return patches.Where(patch => string.Equals(patch.ProductName, productName, StringComparison.OrdinalIgnoreCase)).AsReadOnlyList();
        }

        public IReadOnlyList<UnscannedMachine> SelectUnscannedMachinesWithDetail()
        {
            // Every unscanned machine gets the connection method from the console settings loaded
            // in BuildAsync.
            return _unscannedMachines.Select(sm => new UnscannedMachine(sm, _environmentSettings.ConsoleSettings.ConnectionMethod)).ToArray();
        }

        private static async Task<string> FindConsoleNameAsync(
            ScanDetail scanDetail,
            CancellationToken cancellationToken)
        {
            var consoleManager = await ConsoleController.SelectConsoleIdentitiesAsync(cancellationToken).ConfigureAwait(false);
            // A null identity list or no identity with the scan's console id both yield an empty
            // string.
            var console = consoleManager?.FirstOrDefault(c => c.Id == scanDetail.ConsoleId);
            return console == null ? String.Empty : console.Name;
        }

        private static async Task<string> FindTemplateNameAsync(
            ScanDetail scanDetail,
            CancellationToken cancellationToken)
        {
            // Without a template id no lookup is made; a template that is not found also yields an
            // empty string.
            var template = scanDetail?.TemplateId == null
                ? null
                : await PatchScanTemplateController.FindAsync(scanDetail.TemplateId.Value, cancellationToken).ConfigureAwait(false);
            return template?.ToScanTemplateName() ?? String.Empty;
        }

        private string FindUserName()
        {
            if (String.IsNullOrEmpty(_scanDetail?.User))
            {
                return String.Empty;
            }

            // Drops everything up to and including the first slash and trims the rest; a user with
            // no slash is returned unchanged.
            var index = _scanDetail.User.IndexOf("/", StringComparison.OrdinalIgnoreCase);
            return index > -1 ? _scanDetail.User.Substring(index + 1).Trim() : _scanDetail.User;
        }

        private async Task FindValidMachineAsync(
            InstallableServicePack targetServicePack,
            Machine machine,
            ConcurrentBag<Machine> validTargetMachines,
            string downloadPath,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Queries this one machine's cached patches and takes the first that the service pack
            // applies to; the machine is added only if such a patch exists.
            var patch = (await SelectDetectedPatchesForMachinesAsync(
                new[] { machine }, downloadPath, eventAggregator, cancellationToken).ConfigureAwait(false)).FirstOrDefault(
                    patch => patch.DoesServicePackApplyToPatch(targetServicePack));
            if (patch != null)
            {
                validTargetMachines.Add(machine);
            }
        }

        /// <summary>
        /// Shared query behind the public selection methods: collects cached patches per machine,
        /// filters them with the selector, then builds composites with the Windows patch catalog.
        /// </summary>
        private async Task<IReadOnlyCollection<DetectedPatchDetailComposite>> SelectDetectedPatchesForMachinesAsync(
            IReadOnlyCollection<Machine> machines,
            string downloadPath,
            Func<DetectedPatchDetail, bool> selector,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(machines, "machines");

            var queryResult = new List<DetectedPatchDetail>();
            foreach (var machine in machines)
            {
                if (_patchesByMachine.TryGetValue(machine, out var patches))
                {
                    queryResult.AddRange(patches.Where(selector));
                }
                else
                {
                    // A machine missing from the cache is logged and contributes no patches
                    // instead of failing the query.
                    Trace.Out().Error("Machine {0} should have been cached before this point.", machine.MachineName);
                }
            }

            // The Windows catalog is fetched again on every call and passed to the composite store
            // together with the flat list of patches from all machines.
            var wpCatalog = await CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            return DetectedPatchDetailCompositeStore.Build(queryResult, downloadPath, wpCatalog);
        }
    }
}
