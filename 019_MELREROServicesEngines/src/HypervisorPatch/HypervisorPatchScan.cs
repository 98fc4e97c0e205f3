/*
 * Runs a patch scan across the configured hypervisor hosts and reports progress and per-host
 * outcomes through the status sink and the result state. ScanHostsAsync resolves each configured
 * name to a host and drops unknown or unsupported hosts after reporting them. It then calls
 * BindCatalogsAsync, which downloads each distinct catalog once through the shared CatalogManager
 * and drops hosts whose catalog failed to load. The hosts that remain are scanned in parallel by
 * ScanHost. ReScanHostAsync scans a single host and reuses catalogs already cached by this
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Engines.HypervisorPatch;
using MELRERO.Engines.HypervisorPatch.Data;
using MELRERO.Services.Interfaces.Engines.HypervisorPatch;
using MELRERO.Services.Engines.Properties;
using MELRERO.Virtual.Vim;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    internal sealed class HypervisorPatchScan
    {
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// Created per instance, so every host scanned by this object shares one catalog cache.
        /// </summary>
        private readonly CatalogManager _catalogManager;
        private readonly string[] _hostNames;
        private readonly HostProxy _hostProxy;
        private readonly IHypervisorOperationStatus _operationStatus;
        private readonly HypervisorScanResultState _resultState;
        private readonly SupportedHypervisor[] _supportedHypervisors;

        public HypervisorPatchScan(HypervisorPatchServiceDto config, HypervisorScanResultState resultState,
            CancellationToken cancellationToken, HostProxy hostProxy, IHypervisorOperationStatus operationStatus)
        {
            _catalogManager = new CatalogManager();
            _supportedHypervisors = config.SupportedHypervisors;
            _hostNames = config.HostSystemNames;
            _resultState = resultState;
            _cancellationToken = cancellationToken;
            _operationStatus = operationStatus;
            _hostProxy = hostProxy;
        }

        /// <summary>
        /// Asks for the catalog with one attempt: a catalog cached by an earlier scan is returned
        /// at once, and otherwise there is a single download try.
        /// </summary>
        internal async Task ReScanHostAsync(HostSystem hostSystem, VirtualInventoryModel inventoryModel)
        {
            SupportedHypervisor supportedHypervisor = FindSupportedHypervisor(hostSystem);
            Catalog catalog = await _catalogManager.FindAsync(supportedHypervisor.MetadataUri, 1, _cancellationToken)
                .ConfigureAwait(false);

            var scanInput = new HypervisorScanInput(inventoryModel, supportedHypervisor.MetadataUri, catalog, hostSystem,
                _hostProxy);
            ScanHost(scanInput);
        }

        internal async Task ScanHostsAsync(VirtualInventoryModel inventoryModel)
        {
            // Gathering starts with a run-level status report before any host is resolved.
            _cancellationToken.ThrowIfCancellationRequested();

            _operationStatus.ReportRunStatus(HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.GatheringHostInformation, null,
                Resources.StatusGatheringHostInformation);

            var hostsToProcess = new List<HypervisorScanInput>();

            // The inventory is listed once, and every configured name is matched against that list
            // by exact host name.
            IList<HostSystem> allHosts = inventoryModel.FindAllHosts();

            foreach (string hostSystemName in _hostNames)
            {
                _cancellationToken.ThrowIfCancellationRequested();

                HostSystem hostSystem = allHosts.FirstOrDefault(host => host.Name == hostSystemName);

                // An unknown host is reported as not found and recorded as an error result, but
                // the remaining hosts are still processed.
                if (hostSystem == null)
                {
                    _operationStatus.ReportMachineStatus(HypervisorPatchStatusType.ProgressStatus, hostSystemName,
                        HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorHostNotFound,
                        Resources.HostSystemNotFound);
                    _resultState.AddErrorResult(hostSystemName, inventoryModel.ServerName,
                        HypervisorOperationStatusCode.ErrorHostNotFound, Resources.HostSystemNotFound);
                    continue;
                }

                SupportedHypervisor supportedHypervisor = FindSupportedHypervisor(hostSystem);

                // Hosts whose product line and version match no configured entry are reported and
                // skipped.
                if (supportedHypervisor == null)
                {
                    string message = string.Format(CultureInfo.CurrentCulture,
                        Resources.HypervisorPatchingNotSupported_3,
                        hostSystem.ProductLineId, hostSystem.ProductVersion, hostSystemName);
                    _operationStatus.ReportMachineStatus(HypervisorPatchStatusType.ProgressStatus, hostSystemName,
                        HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorHypervisorVersionNotSupported,
                        message);
                    _resultState.AddErrorResult(hostSystem.HostName, hostSystem.InventoryServerName,
                        HypervisorOperationStatusCode.ErrorHypervisorVersionNotSupported, message);
                    continue;
                }

                // The catalog is left null here and filled in later by BindCatalogsAsync.
                var scanInput =
                    new HypervisorScanInput(inventoryModel, supportedHypervisor.MetadataUri, null, hostSystem, _hostProxy);

                hostsToProcess.Add(scanInput);
            }

            _cancellationToken.ThrowIfCancellationRequested();
            // BindCatalogsAsync removes hosts whose catalog could not be loaded, so only bound
            // hosts reach the scan below.
            await BindCatalogsAsync(hostsToProcess).ConfigureAwait(false);

            // When cancellation is requested after binding, the remaining hosts are reported as
            // cancelled before the following check throws.
            if (_cancellationToken.IsCancellationRequested)
            {
                _operationStatus.ReportCancellation(hostsToProcess.Select(h => h.HostSystem));
            }

            _cancellationToken.ThrowIfCancellationRequested();

            Trace.Out().Verbose("Starting the patch scan");
            _operationStatus.ReportRunStatus(HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.StartingPatchScan, null,
                Resources.StartingPatchScan);

            // Each host is scanned on a thread-pool task and all scans run concurrently.
            // Completion is reported only after every scan has finished.
            await Task.WhenAll(hostsToProcess.Select(h => Task.Run(() => ScanHost(h), _cancellationToken)).ToArray())
                .ConfigureAwait(false);

            _operationStatus.ReportRunStatus(HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, null,
                Resources.PatchScanComplete);
        }

        /// <summary>
        /// Changes the list it is given: failed hosts are removed from it and the others receive
        /// their catalog.
        /// </summary>
        private async Task BindCatalogsAsync(IList<HypervisorScanInput> hostsToProcess)
        {
            // Distinct URIs mean hosts that share a catalog cause one download, not one per host.
            Uri[] allCatalogUris = hostsToProcess.Select(h => h.MetadataUri).Distinct().ToArray();
            // Up to 60 attempts per URI with a one-second pause after each failure, so a catalog
            // that keeps failing delays binding by at least about a minute.
            await _catalogManager.AddToCacheAsync(allCatalogUris, 60, _cancellationToken).ConfigureAwait(false);

            // The loop runs backwards so that RemoveAt does not shift the entries still to be
            // visited.
            for (int i = hostsToProcess.Count - 1; i >= 0; i--)
            {
                _cancellationToken.ThrowIfCancellationRequested();
                HypervisorScanInput hostToProcess = hostsToProcess[i];

                // A single attempt: a cached catalog returns immediately, and a missing one gets
                // one more download try.
                Catalog hostCatalog = await _catalogManager.FindAsync(hostToProcess.MetadataUri, 1, _cancellationToken)
                    .ConfigureAwait(false);

                if (hostCatalog == null)
                {
                    string message = string.Format(CultureInfo.CurrentCulture,
                        Resources.FailedToLoadCatalog_3, hostToProcess.HostSystem.ProductLineId
                        , hostToProcess.HostSystem.ProductVersion, hostToProcess.HostSystem);

                    _operationStatus.ReportMachineStatus(HypervisorPatchStatusType.ProgressStatus,
                        hostToProcess.HostSystem.Name,
                        HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorFailedToLoadCatalog,
                        message);

                    _resultState.AddErrorResult(hostToProcess.HostSystem.Name,
                        hostToProcess.HostSystem.InventoryServerName,
                        HypervisorOperationStatusCode.ErrorFailedToLoadCatalog, message);

                    // The failed host has already been reported and recorded, so it is only
                    // dropped from the scan list here.
                    hostsToProcess.RemoveAt(i);
                    continue;
                }


                hostToProcess.Catalog = hostCatalog;
            }
        }

        /// <summary>
        /// Returns the first configured entry whose product line and version both equal the host's,
        /// or null when none matches.
        /// </summary>
        private SupportedHypervisor FindSupportedHypervisor(HostSystem hostSystem)
        {
            return _supportedHypervisors.FirstOrDefault(hypervisor => hypervisor.ProductLineId == hostSystem.ProductLineId &&
                                                                      hypervisor.ProductVersion ==
                                                                      hostSystem.ProductVersion);
        }


        /// <summary>
        /// Runs on a thread-pool task during ScanHostsAsync, and directly from ReScanHostAsync.
        /// </summary>
        private void ScanHost(HypervisorScanInput scanInput)
        {
            _cancellationToken.ThrowIfCancellationRequested();


            _operationStatus.ReportMachineStatus(HypervisorPatchStatusType.MachineOperationStart, scanInput.HostSystem.Name,
                HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.StartingPatchScan, Resources.ScanningHost);

            // The raw result is stored before any status is derived from it, so a result is kept
            // even for a failed host.
            HostScanResult hostScanResult = HypervisorPatchScanner.ScanHost(scanInput);
            _resultState.AddHostScanResult(hostScanResult);

            // The first installation error, or else the first scan error, decides the reported
            // code. A result with no errors reports Complete.
            HypervisorError firstHypervisorError = HypervisorPatchDataAdapter.GetFirstHypervisorError(hostScanResult);
            HypervisorOperationStatusCode statusCode = firstHypervisorError?.Code ?? HypervisorOperationStatusCode.Complete;

            // The level is Failed for any code other than Complete, and the message is empty when
            // there was no error.
            _operationStatus.ReportMachineStatus(HypervisorPatchStatusType.MachineOperationEnd, scanInput.HostSystem.Name,
                statusCode == HypervisorOperationStatusCode.Complete ?
                    HypervisorOperationMessageLevel.Informational :
                    HypervisorOperationMessageLevel.Failed
                , statusCode,
                HypervisorPatchDataAdapter.GetResourceMessage(firstHypervisorError));

            // Every error is logged, not only the first one that was reported.
            HypervisorPatchDataAdapter.LogErrors(scanInput.HostSystem.Name, hostScanResult);

        }
    }
}
