/*
 * Runs a hypervisor patch assessment against a virtual inventory server, or an assessment followed
 * by deployment, and gathers every host's outcome in one shared result state that is sent to a
 * result sink. The public static entry points build an instance inside a using block and await a
 * private workflow. That workflow opens an inventory connection, scans hosts through
 * HypervisorPatchScan and, for deploy, takes each scanned host through criteria check, staging and
 * install in parallel. Status messages go through an optional status client, and the instance
 * passes itself as the progress sink for scanner stages. In every outcome the finally block sends
 * results and then completes and disposes the operation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines;
using MELRERO.Engines.HypervisorPatch;
using MELRERO.Engines.HypervisorPatch.Data;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.HypervisorPatch;
using MELRERO.Services.Interfaces.Engines.HypervisorPatch;
using MELRERO.Virtual.Vim;
using PatchResources = MELRERO.Services.Engines.Properties.Resources;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    /// <summary>Creates and manages a deploy patch operation.</summary>
    public sealed class HypervisorPatchOperation : IProgress<HypervisorPatchStatus>, IHypervisorOperationStatus, IDisposable
    {
        /// <summary>
        /// Service settings, handed unchanged to each HypervisorPatchScan that the workflows
        /// create.
        /// </summary>
        private readonly HypervisorPatchServiceDto _config;
        /// <summary>
        /// Stays null unless both proxy server and proxy credential are configured; the null value
        /// is still passed on to the scanner and to each deploy input.
        /// </summary>
        private readonly HostProxy _hostProxy;
        private readonly ResultImporterClient _resultImporterClient;
        /// <summary>
        /// Shared by all parallel host deployments and by the scanner. It holds scan results keyed
        /// by host name, plus error and installation results, and is what SendResultsAsync sends.
        /// </summary>
        private readonly HypervisorScanResultState _resultState;
        private readonly string _runName;
        private readonly Guid _runUid;

        /// <summary>
        /// Not readonly because Dispose(bool) sets it to null once it has been disposed.
        /// </summary>
        private VirtualInventoryModel _inventoryModel;
        /// <summary>
        /// Null when no MachineStatusUri is configured; every reporting method calls it with ?. so
        /// status messages are then silently dropped.
        /// </summary>
        private HypervisorPatchStatusClient _statusClient;

        /// <summary>
        /// Private, so instances come only from the static entry points. Only config and resultSink
        /// are checked; the name and credential are stored as given.
        /// </summary>
        private HypervisorPatchOperation(HypervisorPatchServiceDto config, IResultSink resultSink, Guid operationId, string operationName, Credential inventoryCredential)
        {
            Argument.NotNull(config, nameof(config));
            Argument.NotNull(resultSink, nameof(resultSink));

            _config = config;
            _runUid = operationId;
            _runName = operationName;
            _resultImporterClient = new ResultImporterClient(resultSink);
            // Only describes the server here; the actual connection is opened later by
            // VirtualInventoryConnection in each workflow.
            _inventoryModel = new VirtualInventoryModel(config.InventoryServerName, config.InventoryCertificateThumbprint, inventoryCredential, config.InventoryServerPort);

            if (config.MachineStatusUri != null)
            {
                _statusClient = new HypervisorPatchStatusClient(config.MachineStatusUri);
            }

            if (config.HostProxyServer != null && config.HostProxyCredential != null)
            {
                _hostProxy = new HostProxy(config.HostProxyServer, config.HostProxyCredential, config.HostProxyServerPort);
            }

            // Must stay after _runName is assigned, because CreateResult reads it for the result's
            // friendly name.
            _resultState = new HypervisorScanResultState(CreateResult(config.CallerSite), config.UserName, config.UserSid);
        }

        /// <summary>Cancels hypervisor operation.</summary>
        public void Cancel()
        {
            // Only sends a run-level Failed/Canceling message. It signals no cancellation token,
            // so work stops only through the token given to the entry points.
            ReportRunStatus(HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.Canceling, null, PatchResources.Canceling);
        }

        /// <summary>Disposes the internal state of the class.</summary>
        /// <param name="disposing">true to dispose of the object; otherwise, false.</param>
        public void Dispose(bool disposing)
        {
            // With false nothing is released; only the managed clients are disposed here.
            if (!disposing)
                return;

            // Dispose the underlying inventory connection.
            if (_inventoryModel != null)
            {
                // Setting each field to null after disposing makes a second call a no-op. This
                // matters because CompleteEngineOperation disposes before the entry point's using
                // block disposes again.
                _inventoryModel.Dispose();
                _inventoryModel = null;
            }

            if (_statusClient != null)
            {
                _statusClient.Dispose();
                _statusClient = null;
            }
        }

        /// <summary>Starts the hypervisor patch deploy process using the specified parameters.</summary>
        /// <remarks>This API must run in the engine's execution context.</remarks>
        public static async Task ScanAndDeployAsync(HypervisorPatchDeployDto config, IResultSink resultSink, Guid runUid, string runName, CancellationToken cancellationToken)
        {
            Argument.NotNull(config, nameof(config));
            Argument.NotNull(resultSink, nameof(resultSink));

            // The deploy DTO is a service DTO, so it carries the inventory credential itself.
            using (var operation = new HypervisorPatchOperation(config, resultSink, runUid, runName, config.InventoryServerCredential))
            {
                // The same deploy DTO goes to the constructor as base configuration and to the
                // workflow as deploy settings.
                await operation.ScanAndDeployAsync(config, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>Starts the hypervisor patch assessment process using the specified parameters.</summary>
        /// <remarks>This API must run in the engine's execution context.</remarks>
        public static async Task ScanInventoryAsync(HypervisorPatchServiceDto config, IResultSink resultSink, Guid runUid, string runName, CancellationToken cancellationToken)
        {
            Argument.NotNull(config, nameof(config));
            Argument.NotNull(resultSink, nameof(resultSink));

            // Scan-only counterpart of the deploy entry point, following the same create, await,
            // dispose pattern.
            using (var operation = new HypervisorPatchOperation(config, resultSink, runUid, runName, config.InventoryServerCredential))
            {
                await operation.ScanInventoryAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>Performs object cleanup.</summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Runs OnOperationCanceled for each host on parallel threads, so each host gets both a
        /// canceled error record and a Failed status message.
        /// </summary>
        public void ReportCancellation(IEnumerable<HostSystem> hostSystems)
        {
            Parallel.ForEach(hostSystems, OnOperationCanceled);
        }

        /// <summary>Reports a machine status.</summary>
        /// <param name="statusType">The machine status type.</param>
        /// <param name="hostSystemName">The host name.</param>
        /// <param name="messageLevel">The message level.</param>
        /// <param name="statusCode">The operation status code.</param>
        /// <param name="message">The output string message from installation or nested exception message.</param>
        public void ReportMachineStatus(HypervisorPatchStatusType statusType, string hostSystemName, HypervisorOperationMessageLevel messageLevel, HypervisorOperationStatusCode statusCode, string message)
        {
            // The status code enum is sent as its int value. The run uid is added so the receiver
            // can tell the messages of concurrent runs apart.
            _statusClient?.OnStatus(new HypervisorPatchStatusMessage(statusType, messageLevel, (int)statusCode, _runUid, hostSystemName, message));
        }

        /// <summary>Reports a run-level state.</summary>
        /// <param name="messageLevel">The message level.</param>
        /// <param name="statusCode">The operation status code.</param>
        /// <param name="hostSystemName">The host name.</param>
        /// <param name="message">The output string message from installation or nested exception message.</param>
        public void ReportRunStatus(HypervisorOperationMessageLevel messageLevel, HypervisorOperationStatusCode statusCode, string hostSystemName, string message)
        {
            // Run-level messages always carry the ScanInformation type, even for deploy-phase
            // codes such as StartingPatchDeployment.
            _statusClient?.OnStatus(new HypervisorPatchStatusMessage(HypervisorPatchStatusType.ScanInformation, messageLevel, (int)statusCode, _runUid, hostSystemName, message));
        }

        /// <summary>
        /// IProgress callback used by StageBulletins and InstallBulletinsAsync, which receive this
        /// instance. Each value is traced and then forwarded with this run's uid.
        /// </summary>
        public void Report(HypervisorPatchStatus value)
        {
            Argument.NotNull(value, nameof(value));

            Trace.Out().Information("Status - Host: {0} Code: {1} Message: {2}", value.HostName, value.StatusCode, value.Message);
            _statusClient?.OnStatus(new HypervisorPatchStatusMessage(value.StatusType, value.MessageLevel, (int)value.StatusCode, _runUid, value.HostName, value.Message));
        }

        private void CompleteEngineOperation(CancellationToken cancellationToken)
        {
            Trace.Out().Verbose("Completing task.");
            // A canceled run sends no completion message to the status service, but the clients
            // are still disposed below.
            if (!cancellationToken.IsCancellationRequested)
                _statusClient?.OnComplete();

            Dispose(true);
        }

        /// <summary>
        /// Started and Ended are both set to the current UTC time at creation. The context user and
        /// SID come from the running process, not from the caller's settings.
        /// </summary>
        private Result<HypervisorScanResultDto> CreateResult(string siteUri)
        {
            return new Result<HypervisorScanResultDto>
            {
                Id = Guid.NewGuid(),
                Ended = DateTime.UtcNow,
                FriendlyName = _runName,
                ResultType = ResultType.HypervisorPatchScan,
                OriginatorSite = new ResultsOriginator
                {
                    ContextUser = global::MELRERO.Core.EnvironmentExtensions.GetUserName(UserNameFormat.SamAccountName),
                    ExtendedProperties = new[] {new ExtendedProperty("ContextUserSid", global::MELRERO.Core.EnvironmentExtensions.GetUserSid().Value)},
                    Uri = siteUri
                },
                Started = DateTime.UtcNow
            };
        }

        private async Task DeployHostAsync(HostSystem hostSystem, VirtualInventoryModel inventoryModel, HypervisorPatchDeployDto deployConfig, HypervisorPatchScan assessment, CancellationToken cancellationToken)
        {
            // This check is outside the try, so a token already canceled here fails the task with
            // OperationCanceledException instead of recording a per-host cancellation.
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                var hostScanResult = _resultState.GetScanResult(hostSystem.Name);
                // Hosts without a scan result, or whose scan produced errors, are skipped and get
                // no installation results.
                if (hostScanResult == null || hostScanResult.Errors.Any())
                    return;

                var deployInput = ToDeployInput(deployConfig, inventoryModel, hostSystem, hostScanResult, _hostProxy);
                LogSelectedBulletins(hostSystem.Name, deployInput);

                cancellationToken.ThrowIfCancellationRequested();

                ReportMachineStatus(HypervisorPatchStatusType.DeployInformation, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.CheckInstallationCriteria, string.Empty);

                // Stages run in order: criteria check, staging, then install. Each later stage
                // runs only if the earlier one returned no errors.
                var installationResults = HypervisorPatchScanner.CheckInstallationCriteria(deployInput);

                if (installationResults.Errors.Count > 0)
                {
                    // Forcing RescanRequired to false means a host that failed a check or staging
                    // is not rescanned below.
                    installationResults.RescanRequired = false;
                }
                else
                {
                    ReportMachineStatus(HypervisorPatchStatusType.DeployInformation, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.StageBulletins, string.Empty);

                    // Replaces the criteria results, so from here on installationResults describes
                    // only the staging outcome.
                    installationResults = HypervisorPatchScanner.StageBulletins(deployInput, this);

                    if (installationResults.Errors.Count > 0)
                    {
                        installationResults.RescanRequired = false;
                    }
                    else
                    {
                        cancellationToken.ThrowIfCancellationRequested();

                        ReportMachineStatus(HypervisorPatchStatusType.DeployInformation, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.StartingPatchDeployment, string.Empty);
                        ReportMachineStatus(HypervisorPatchStatusType.DeployInformation, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.InstallingBundle, string.Empty);

                        // The per-bundle success or failure of this install is reported afterwards
                        // by LogMachineDeploymentResults.
                        installationResults = await HypervisorPatchScanner.InstallBulletinsAsync(deployInput, this).ConfigureAwait(false);

                        ReportMachineStatus(HypervisorPatchStatusType.DeployInformation, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.BundleInstallationSuccess, string.Empty);
                    }
                }

                // Reached with RescanRequired true only when the install path ran or the scanner
                // itself set it. The rescan reuses the same assessment object that produced the
                // first scan.
                if (installationResults.RescanRequired)
                {
                    await assessment.ReScanHostAsync(hostSystem, inventoryModel).ConfigureAwait(false);
                }

                // Installation results are added before the scan result is read again, so the
                // closing summary is built from the state after this host's update.
                _resultState.AddInstallationResults(hostSystem.Name, hostSystem.InventoryServerName, installationResults);
                var hostSystemScanResult = _resultState.GetScanResult(hostSystem.Name);
                LogMachineDeploymentResults(hostSystem.Name, installationResults, hostSystemScanResult);
            }
            catch (OperationCanceledException)
            {
                // Cancellation inside the try is recorded as a host error and swallowed, so this
                // host's task completes normally within Task.WhenAll.
                OnOperationCanceled(hostSystem);
            }
        }

        private Task DeployHostsAsync(VirtualInventoryModel inventoryModel, HypervisorPatchDeployDto deployConfig, HypervisorPatchScan assessment, CancellationToken cancellationToken)
        {
            ReportRunStatus(HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.StartingPatchDeployment, null, PatchResources.StartingPatchDeployment);
            // Deploy targets only hosts that the scan recorded; other inventory hosts are ignored.
            var hosts = inventoryModel.FindAllHosts().Where(hostSystem => _resultState.GetScanResult(hostSystem.Name) != null).ToArray();

            // If cancellation arrived during the scan, every target host is marked canceled before
            // the throw, so results still list them.
            if (cancellationToken.IsCancellationRequested)
            {
                ReportCancellation(hosts);
            }

            cancellationToken.ThrowIfCancellationRequested();

            // All hosts deploy concurrently. WhenAll faults if any host throws something other
            // than a cancellation caught inside DeployHostAsync.
            return Task.WhenAll(hosts.Select(host => DeployHostAsync(host, inventoryModel, deployConfig, assessment, cancellationToken)).ToArray());
        }

        private void LogMachineDeploymentResults(string hostName, InstallationResults installationResults, HostScanResult hostScanResult)
        {
            // Each bundle yields two messages: one naming the bundle and bulletin ids, then one
            // with its success or failure code and text.
            foreach (var bulletin in installationResults.Bundles)
            {
                var bundleInstallMessage = string.Format(CultureInfo.CurrentCulture, PatchResources.InstallationBundleId_2, bulletin.BundleId, bulletin.BulletinId);
                ReportMachineStatus(HypervisorPatchStatusType.MachineResult, hostName, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, bundleInstallMessage);
                ReportMachineStatus(
                    HypervisorPatchStatusType.MachineResult,
                    hostName,
                    bulletin.Success ? HypervisorOperationMessageLevel.Informational : HypervisorOperationMessageLevel.Failed,
                    bulletin.Success
                        ? HypervisorOperationStatusCode.BundleInstallationSuccess
                        : HypervisorOperationStatusCode.ErrorBundleInstallationFailed,
                    bulletin.Success ? PatchResources.VerifiedInstalled : PatchResources.NotInstalled);
            }

            // The host's overall level, code and message are worked out by the data adapter from
            // the scan result, not from installationResults.
            var statusResult = HypervisorPatchDataAdapter.MachineDeploymentResult(hostScanResult);
            ReportMachineStatus(HypervisorPatchStatusType.DeployInformation, hostName, statusResult.HypervisorOperationMessageLevel, statusResult.HypervisorOperationStatusCode, statusResult.StatusMessage);
        }

        private void LogSelectedBulletins(string hostName, HypervisorDeployInput deployInput)
        {
            // Null means every missing bulletin is selected, as set by ToDeployInput when
            // ProcessAllMissing is true. An empty list yields no messages at all.
            if (deployInput.BulletinIds == null)
            {
                ReportMachineStatus(HypervisorPatchStatusType.DeployInformation, hostName, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.AllBulletinsSelected, PatchResources.SelectedAllMissing);
            }
            else
            {
                foreach (var bulletinId in deployInput.BulletinIds)
                {
                    ReportMachineStatus(HypervisorPatchStatusType.DeployInformation, hostName, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.BulletinsSelected, bulletinId);
                }
            }
        }

        private void OnOperationCanceled(HostSystem hostSystem)
        {
            Argument.NotNull(hostSystem, nameof(hostSystem));

            // The error is filed under the host's own inventory server name, so it groups with
            // that host's other results.
            _resultState.AddErrorResult(hostSystem.Name, hostSystem.InventoryServerName, HypervisorOperationStatusCode.ErrorOperationCanceled, PatchResources.OperationCanceled);

            ReportMachineStatus(HypervisorPatchStatusType.DeployInformation, hostSystem.Name, HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorOperationCanceled, PatchResources.OperationCanceled);
        }

        private async Task ScanAndDeployAsync(HypervisorPatchDeployDto deployConfig, CancellationToken cancellationToken)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                // At run level the inventory server name fills the host name field.
                ReportRunStatus(HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.StartingPatchScan, _inventoryModel.ServerName, null);

                using (var connection = new VirtualInventoryConnection(_inventoryModel))
                {
                    var connected = await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                    // A failed connection throws nothing. It records one error result with the
                    // server name as both host and inventory server, and the finally block still
                    // sends results.
                    if (!connected)
                    {
                        ReportRunStatus(HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorConnectionFailed, _inventoryModel.ServerName, null);

                        var message = string.Format(CultureInfo.CurrentCulture, PatchResources.ConnectionFailed_1, _inventoryModel.ServerName);
                        _resultState.AddErrorResult(_inventoryModel.ServerName, _inventoryModel.ServerName, HypervisorOperationStatusCode.ErrorConnectionFailed, message);
                    }
                    else
                    {
                        try
                        {
                            // The scanner receives the token once at construction, not on each
                            // call.
                            var assessment = new HypervisorPatchScan(_config, _resultState, cancellationToken, _hostProxy, this);
                            await assessment.ScanHostsAsync(_inventoryModel).ConfigureAwait(false);
                            // Deploy gets the same assessment instance so that hosts can be
                            // rescanned after install.
                            await DeployHostsAsync(_inventoryModel, deployConfig, assessment, cancellationToken).ConfigureAwait(false);
                        }
                        catch (OperationCanceledException)
                        {
                            Trace.Out().Verbose("The hypervisor patch operation '{0}': {1} was canceled.", _runName, _runUid);
                            // Cancellation is reported with the ErrorConnectionFailed code and the
                            // OperationCanceled message. The rethrow lets the caller see the
                            // cancellation after the finally block has run.
                            ReportRunStatus(HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorConnectionFailed, null, PatchResources.OperationCanceled);
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // CancellationToken.None makes sure results are still sent after cancellation. It
                // runs on success, failure and cancel alike.
                await _resultImporterClient.SendResultsAsync(_resultState, CancellationToken.None).ConfigureAwait(false);
                // The token is passed so CompleteEngineOperation can suppress OnComplete for a
                // canceled run.
                CompleteEngineOperation(cancellationToken);
            }
        }

        /// <summary>
        /// Same flow as ScanAndDeployAsync without the deploy step; the results hold only scan
        /// outcomes.
        /// </summary>
        private async Task ScanInventoryAsync(CancellationToken cancellationToken)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                ReportRunStatus(HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.StartingPatchScan, _inventoryModel.ServerName, null);

                using (var connection = new VirtualInventoryConnection(_inventoryModel))
                {
                    var connected = await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                    if (!connected)
                    {
                        ReportRunStatus(HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorConnectionFailed, _inventoryModel.ServerName, null);

                        var message = string.Format(CultureInfo.CurrentCulture, PatchResources.ConnectionFailed_1, _inventoryModel.ServerName);
                        _resultState.AddErrorResult(_inventoryModel.ServerName, _inventoryModel.ServerName, HypervisorOperationStatusCode.ErrorConnectionFailed, message);
                    }
                    else
                    {
                        try
                        {
                            var assessment = new HypervisorPatchScan(_config, _resultState, cancellationToken, _hostProxy, this);
                            await assessment.ScanHostsAsync(_inventoryModel).ConfigureAwait(false);
                        }
                        catch (OperationCanceledException)
                        {
                            Trace.Out().Verbose("The hypervisor patch operation '{0}': {1} was canceled.", _runName, _runUid);
                            ReportRunStatus(HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorConnectionFailed, null, PatchResources.OperationCanceled);
                            throw;
                        }
                    }
                }
            }
            finally
            {
                await _resultImporterClient.SendResultsAsync(_resultState, CancellationToken.None).ConfigureAwait(false);
                CompleteEngineOperation(cancellationToken);
            }
        }

        private static HypervisorDeployInput ToDeployInput(HypervisorPatchDeployDto config, VirtualInventoryModel inventoryModel, HostSystem hostSystem, HostScanResult hostScanResult, HostProxy hostProxy)
        {
            var deployInput = new HypervisorDeployInput(inventoryModel, hostSystem, hostProxy, hostScanResult)
            {
                ProcessAllMissing = config.ProcessAllMissing,
                BaseDownloadLocation = config.BaseDownloadLocation,
                AllowHostRestart = config.AllowHostRestart,
                AllowVirtualMachineShutdown = config.AllowVirtualMachineShutdown,
                RestartVirtualMachines = config.RestartVirtualMachines,
                UseDrs = config.UseDrs,
                MigratePoweredOffVirtualMachines = config.MigratePoweredOffVirtualMachines,
                DrsFaultAction = (MELRERO.Virtual.Vim.VmPowerOption)config.DrsFaultAction,
                NonMigrateAction = (MELRERO.Virtual.Vim.VmPowerOption)config.NonMigrateAction,
                TestMode = config.TestMode
            };

            // When ProcessAllMissing is true any configured bulletin ids are discarded. For
            // example, ProcessAllMissing true with ids given still yields null, which is then read
            // as all missing bulletins selected.
            deployInput.BulletinIds = deployInput.ProcessAllMissing ? null : config.BulletinIds;
            return deployInput;
        }
    }
}
