/*
 * Patches one hypervisor host: it scans for missing bulletins, turns a scan into a list of bundles
 * with no duplicates, stages or installs them, and manages maintenance mode, reboot and virtual
 * machine power around the install. ScanHost produces the HostScanResult that StageBulletins and
 * InstallBulletinsAsync require inside a HypervisorDeployInput, and both resolve bundles through
 * GetInstallationData and read the host's XML reply through ParseErrors. Installation checks its
 * criteria first, enters maintenance mode when a bundle needs it, installs, restarts the host when
 * required, then leaves maintenance mode or waits for the host daemon, and finally powers on the
 * machines recorded as shut down. The reconnect and host-up polling after a reboot share one
 * elapsed TimeSpan measured against a single time limit. Progress goes to an optional IProgress
 * reporter, and the only static state is a debug file path used by helpers that run only in DEBUG
 * builds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Core;
using MELRERO.Engines.HypervisorPatch.Data;
using MELRERO.Engines.HypervisorPatch.Properties;
using MELRERO.Virtual.Vim;

namespace MELRERO.Engines.HypervisorPatch
{
    /// <summary>
    /// Utility class that provides static methods to perform patch scanning and installation operations for the hypervisor.
    /// </summary>
    public static class HypervisorPatchScanner
    {
        /// <summary>
        /// Upper limit for the reboot sequence in RestartHostAsync, where it serves as the
        /// shutdown-verification limit and as the shared limit for reconnecting and for waiting
        /// until the host reports PoweredOn.
        /// </summary>
        private const int MaximumTimeoutForRebootingAHostInMinutes = 30;
        /// <summary>
        /// Pause between retries while the reboot sequence polls for shutdown, reconnect and
        /// power-on; each retry's measured duration, including this sleep, counts against the
        /// 30-minute limit.
        /// </summary>
        private const int RebootPollingPeriodInSeconds = 10;

        /// <summary>
        /// Written by SetDebugFilePath and NewDebugFile and read by the debug read and write
        /// helpers; all of those methods are Conditional("DEBUG"), so callers built without that
        /// symbol never set or use it and it stays null.
        /// </summary>
        private static string _debugFilePath;

        /// <summary>
        /// Checks the installation criteria for this host.
        /// </summary>
        /// <param name="deployInput">The deployment input object.</param>
        /// <returns>The <see cref="InstallationResults"/>.</returns>
        public static InstallationResults CheckInstallationCriteria(HypervisorDeployInput deployInput)
        {
            Argument.NotNull(deployInput, nameof(deployInput));

            // A missing scan result throws, while the other input problems below are returned as
            // errors inside an InstallationResults so the caller can report them per host.
            if (deployInput.ScanResults == null)
            {
                throw new ArgumentException(Resources.ScanResultsRequired, nameof(deployInput));
            }

            // With ProcessAllMissing set, the bulletin list is ignored and every scanned bulletin
            // is considered; otherwise a null or empty list ends the check at once with a single
            // input error.
            if (!deployInput.ProcessAllMissing)
            {
                if (deployInput.BulletinIds == null || !deployInput.BulletinIds.Any())
                {
                    Trace.Out().Error(Resources.NoBulletinsAreSpecified);

                    var installationResults = new InstallationResults();
                    installationResults.AddError(new HypervisorError("input", HypervisorOperationStatusCode.ErrorInputParameterError, Resources.ErrorInInputParameters, Resources.NoBulletinsAreSpecified));
                    return installationResults;
                }
            }

            // The base location is joined to each bundle's relative path by plain concatenation in
            // GetInstallationData, so an empty value would produce bare relative paths; it is
            // rejected here before any bundle is resolved.
            if (string.IsNullOrEmpty(deployInput.BaseDownloadLocation))
            {
                Trace.Out().Error(Resources.BaseDownloadLocationRequired);

                var installationResults = new InstallationResults();
                installationResults.AddError(new HypervisorError("input", HypervisorOperationStatusCode.ErrorInputParameterError, Resources.ErrorInInputParameters, Resources.BaseDownloadLocationRequired));
                return installationResults;
            }

            InstallationResults results;

            // Errors from this call, such as unrecognized bulletin IDs, remain in the results; the
            // checks below add further errors instead of returning early, so one call can report
            // several problems.
            results = GetInstallationData(deployInput.ScanResults, deployInput.ProcessAllMissing, deployInput.BulletinIds, deployInput.BaseDownloadLocation);
            // An empty bundle list means that every bundle of the selected bulletins is installed
            // at or above its required version, or that none of the requested IDs matched a
            // scanned bulletin.
            if (!results.Bundles.Any())
            {
                results.AddError(new HypervisorError(
                    "input",
                    HypervisorOperationStatusCode.ErrorHostNotFound,
                    Resources.AllSelectedBulletinsAreInstalled,
                    Resources.AllSelectedBulletinsAreInstalled));
            }

            // Refusing a needed restart adds an error but does not stop the check; the
            // maintenance-mode dry run below still runs so its problems are reported as well.
            if (results.RebootRequired && !deployInput.AllowHostRestart)
            {
                results.AddError(new HypervisorError(
                    "installer",
                    HypervisorOperationStatusCode.ErrorOperationCanceled,
                    Resources.RestartProhibited,
                    Resources.RestartProhibited));
            }

            // A reboot also passes through maintenance mode, so either flag triggers the dry run;
            // it uses the same options EnterMaintenanceModeAsync will use, and the machines it
            // names are recorded even when the check fails.
            if (results.RebootRequired || results.MaintenanceModeRequired)
            {
                MaintenanceModeResult maintenanceModeResult = deployInput.HostSystem.CheckMaintenanceModeCriteria(CreateMaintenanceModeOptions(deployInput));
                results.SetMachinesToShutdown(maintenanceModeResult.VirtualMachines);

                if (!maintenanceModeResult.Success)
                {
                    // A failure that comes without statuses still produces one generic error, so a
                    // failed check can never leave the results without an error.
                    if (!maintenanceModeResult.Statuses.Any())
                    {
                        Trace.Out().Warning("CheckMaintenanceModeCriteria returned failure without details.");
                        results.AddError(
                            new HypervisorError(
                                "installer",
                                HypervisorOperationStatusCode.ErrorMaintenanceModeWillNotSucceed,
                                Resources.ErrorMaintenanceModeWillNotSucceed,
                                Resources.ErrorMaintenanceModeWillNotSucceed));
                    }
                    else
                    {
                        // Each status becomes its own error, with the status's resource message
                        // used as both the summary and the detail text.
                        foreach (ResultStatus resultstatus in maintenanceModeResult.Statuses)
                        {
                            results.AddError(new HypervisorError("installer", HypervisorOperationStatusCode.ErrorMaintenanceModeWillNotSucceed, resultstatus.ResourceMessage, resultstatus.ResourceMessage));
                        }
                    }
                }
            }

            // InstallBulletinsAsync treats any error in these results as a reason not to touch the
            // host, so anything recorded above blocks the install.
            return results;
        }

        /// <summary>
        /// Debug reads the host scan result from the debug file path.
        /// </summary>
        /// <param name="rewrite">If true, the method also writes the host scan result
        /// back to the debug file path with a "_rewrite" suffix.</param>
        [Conditional("DEBUG")]
        public static void DebugReadHostScanResult(bool rewrite)
        {
            // Any failure, including an unset debug path, is traced and swallowed; the method
            // exists only in DEBUG builds because of its Conditional attribute.
            try
            {
                var readScanResult = new HostScanResult();
                using (Stream stream = File.OpenRead(_debugFilePath))
                using (XmlReader xmlReader = XmlReader.Create(stream))
                {
                    readScanResult.ReadXml(xmlReader);
                }

                if (rewrite)
                {
                    var settings = new XmlWriterSettings { Encoding = Encoding.UTF8, Indent = true, IndentChars = "\t" };
                    // The rewrite goes to a sibling file whose name has "_rewrite" appended, so
                    // the file that was just read is not overwritten; UTF-8 with tab indentation
                    // matches DebugWriteXmlSerializable.
                    using (XmlWriter writer = XmlWriter.Create(_debugFilePath + "_rewrite", settings))
                    {
                        readScanResult.WriteXml(writer);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
            }
        }

        /// <summary>
        /// Enters the maintenance mode for a host system asynchronously.
        /// </summary>
        /// <param name="deployInput">The deployment input object.</param>
        /// <param name="statusReporter">Optional Status reporter.</param>
        /// <returns>The <see cref="MaintenanceModeResult"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Argument.NotNull(deployInput, \"deployInput\");")]
        public static async Task<MaintenanceModeResult> EnterMaintenanceModeAsync(HypervisorDeployInput deployInput, IProgress<HypervisorPatchStatus> statusReporter)
        {
            Argument.NotNull(deployInput, nameof(deployInput));

            HostSystem hostSystem = deployInput.HostSystem;
            // The view data is refreshed first so that MaintenanceMode reflects the host's current
            // state rather than a cached one.
            hostSystem.UpdateViewData();
            // A host that is already in maintenance mode gets a new successful result at once,
            // with no progress reports and no further call to the host.
            if (hostSystem.MaintenanceMode)
            {
                return new MaintenanceModeResult(true);
            }

            Report(statusReporter, HypervisorPatchStatusType.MachineOperationStart, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.EnteringMaintenanceMode);

            var maintenanceModeOptions = CreateMaintenanceModeOptions(deployInput);
            // The options come from CreateMaintenanceModeOptions, so this entry uses the same DRS,
            // migration and power settings that CheckInstallationCriteria tested in its dry run.
            MaintenanceModeResult enterMaintenanceModeResult = await hostSystem.EnterMaintenanceModeAsync(maintenanceModeOptions).ConfigureAwait(false);
            if (!enterMaintenanceModeResult.Success)
            {
                // The following code implements work around for fix 651050 where
                // the host was failing to enter maintenance mode with Lockdown status code.
                if (enterMaintenanceModeResult.Statuses.FirstOrDefault(resultStatus => resultStatus.Status == ResultStatusCode.LockdownEnabled) != null)
                {
                    // The machines listed by the first attempt are copied before the retry
                    // replaces the result, then appended to the new result so they can still be
                    // powered back on later.
                    List<VirtualMachine> poweredOffVms = new List<VirtualMachine>(enterMaintenanceModeResult.VirtualMachines);
                    enterMaintenanceModeResult = await hostSystem.EnterMaintenanceModeAsync(maintenanceModeOptions).ConfigureAwait(false);
                    poweredOffVms.ForEach(vm => enterMaintenanceModeResult.AddVirtualMachine(vm));
                }
            }

            // This checks the retry's outcome when a retry happened, and the first attempt's
            // outcome otherwise.
            if (!enterMaintenanceModeResult.Success)
            {
                Trace.Out().Verbose("Failed to enter maintenance mode.");
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, hostSystem.Name, HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorFailedToEnterMaintenanceMode, Resources.FailedToEnterMaintenanceMode);

                // Each failure status is sent as a separate MachineResult after the
                // MachineOperationEnd report, so a listener sees the failure first and then its
                // reasons.
                foreach (ResultStatus status in enterMaintenanceModeResult.Statuses)
                {
                    Report(statusReporter, HypervisorPatchStatusType.MachineResult, hostSystem.Name, HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.ErrorFailedToEnterMaintenanceMode, status.ResourceMessage);
                }
                // The failed result is returned with its machine list intact;
                // InstallBulletinsAsync uses it to power those machines back on before giving up.
                return enterMaintenanceModeResult;
            }

            Trace.Out().Verbose("Successfully entered maintenance mode.");
            // A null message becomes an empty string in Report, so a successful end carries no
            // text.
            Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, null);
            return enterMaintenanceModeResult;
        }

        /// <summary>
        /// Exits the maintenance mode for a host system.
        /// </summary>
        /// <param name="hostSystem">The host system.</param>
        /// <param name="elapsedTime">Time elapsed.</param>
        /// <param name="maximumWaitForRebootTimeSpan">The maximum wait for reboot time span.</param>
        /// <param name="incrementalPollingWaitTimeSpan">The incremental polling wait time span.</param>
        /// <param name="statusReporter">Optional status reporter.</param>
        /// <returns>True if exit is successful; otherwise, false.</returns>
        public static bool ExitMaintenanceMode(
            HostSystem hostSystem,
            TimeSpan elapsedTime,
            TimeSpan maximumWaitForRebootTimeSpan,
            TimeSpan incrementalPollingWaitTimeSpan,
            IProgress<HypervisorPatchStatus> statusReporter)
        {
            Argument.NotNull(hostSystem, nameof(hostSystem));

            Report(statusReporter, HypervisorPatchStatusType.MachineOperationStart, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.ExitingMaintenanceMode);
            // The caller's elapsedTime counts toward the limit; for example, with 28 minutes
            // already elapsed, a 30-minute limit and 10-second polling, about a dozen attempts
            // remain. If elapsedTime already exceeds the limit, no attempt is made and the failure
            // is reported at once.
            while (elapsedTime <= maximumWaitForRebootTimeSpan)
            {
                // The timestamp is taken before the exit call, so time spent in the call itself,
                // not just the sleep, is charged against the limit.
                DateTime timeBeforeWait = DateTime.UtcNow;
                if (hostSystem.ExitMaintenanceMode())
                {
                    Trace.Out().Verbose("Successfully exited maintenance mode for host '{0}'.", hostSystem.Name);
                    Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, null);
                    return true;
                }

                Thread.Sleep(incrementalPollingWaitTimeSpan);

                Trace.Out().Verbose("Retrying to exit maintenance mode on host '{0}'.", hostSystem.Name);
                // Only the measured wall time of this iteration is added, so a slow exit call or a
                // long sleep consumes the limit faster than the nominal polling period.
                elapsedTime = elapsedTime.Add(DateTime.UtcNow.Subtract(timeBeforeWait));
            }

            Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, hostSystem.Name, HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.Failed, Resources.FailedToExitMaintenanceMode);
            return false;
        }

        /// <summary>
        /// Gets information about the bundle files in the specified scan result that
        /// must be copied and installed on the host.
        /// </summary>
        /// <param name="scanResult">The scan result.</param>
        /// <param name="processAllMissing">Whether or not to install all missing patches.</param>
        /// <param name="bulletinIds">The array of patches to install. Pass this parameter as null if <paramref name="processAllMissing"/> is true.</param>
        /// <param name="baseDownloadLocation">The base download location.</param>
        /// <exception cref="ArgumentNullException">
        /// 		<paramref name="scanResult"/> is null or
        /// the no bulletins were specified to be installed while <paramref name="processAllMissing"/> is false.</exception>
        /// <returns>The required bundles.</returns>
        public static InstallationResults GetInstallationData(HostScanResult scanResult, bool processAllMissing, IEnumerable<string> bulletinIds, string baseDownloadLocation)
        {
            Argument.NotNull(scanResult, nameof(scanResult));

            // A null bulletinIds is allowed only when processAllMissing is true; an empty list
            // passes this check and simply yields results with no bundles.
            if (!processAllMissing && bulletinIds == null)
            {
                throw new ArgumentNullException("bulletinIds");
            }

            IEnumerable<string> requestedBulletinIds;
            if (processAllMissing)
            {
                // The projection is lazy, but ScannedBulletins is only read, so enumerating it
                // while searching the same collection below is harmless.
                requestedBulletinIds = scanResult.ScannedBulletins.Select(bulletin => bulletin.Id);
            }
            else
            {
                requestedBulletinIds = bulletinIds;
            }

            // The dictionary is keyed by bundle ID, so a bundle shared by several bulletins is
            // installed once; the value pairs the bulletin credited for the bundle with the bundle
            // version to install.
            var requestedBundleIds = new Dictionary<string, Tuple<string, InstallationBundle>>();
            var installationResults = new InstallationResults();
            foreach (string bulletinId in requestedBulletinIds)
            {
                // Duplicate requested IDs are looked up again, but they only rewrite the same
                // dictionary entries, so they add no extra bundles.
                ScannedBulletin scannedBulletin = scanResult.ScannedBulletins.FirstOrDefault(sb => sb.Id == bulletinId);
                if (scannedBulletin == null)
                {
                    // An unknown ID adds an error and is skipped, while the remaining IDs are
                    // still resolved; a caller can therefore get both bundles and errors from one
                    // call.
                    installationResults.AddError(
                        new HypervisorError(
                            "input",
                            HypervisorOperationStatusCode.ErrorInputParameterError,
                            Resources.BulletinNotFound,
                            string.Format(CultureInfo.CurrentCulture, Resources.UnrecognizedBulletinId, bulletinId)));
                    continue;
                }

                foreach (BundleInstance bundleInstance in scannedBulletin.Bundles)
                {
                    // A bundle is needed when nothing is installed or the installed version is
                    // lower; for example, installed 1.2 with 1.3 required is included, but
                    // installed 1.3 is skipped.
                    if (bundleInstance.InstalledBundle == null || bundleInstance.InstalledBundle.Version < bundleInstance.RequiredBundle.Version)
                    {
                        // If the bundle is already specified because two bulletins needed it,
                        // override the bulletin ID with the higher-versioned bundle.
                        if (!requestedBundleIds.ContainsKey(bundleInstance.Id) || requestedBundleIds[bundleInstance.Id].Item2.Version < bundleInstance.RequiredBundle.Version)
                        {
                            // For example, if bulletin A needs bundle X 2.0 and bulletin B needs X
                            // 2.1, the entry becomes (B, X 2.1) in either order, because a lower
                            // version never replaces a higher one already stored.
                            requestedBundleIds[bundleInstance.Id] = new Tuple<string, InstallationBundle>(bulletinId, bundleInstance.RequiredBundle);
                        }
                    }
                }
            }

            foreach (Tuple<string, InstallationBundle> requestedBundle in requestedBundleIds.Values)
            {
                // The URL is the base location with the relative path appended directly, with no
                // separator inserted, so the base location must end the way the relative paths
                // expect.
                installationResults.AddBundle(new BundleToInstall(requestedBundle.Item1, requestedBundle.Item2.Id, baseDownloadLocation + requestedBundle.Item2.InstallationFile.RelativePath));
                // Sizes are summed and the reboot, daemon-restart and maintenance-mode flags are
                // ORed, so a single bundle that needs one of these makes the whole installation
                // need it.
                installationResults.PackedSize += requestedBundle.Item2.InstallationFile.PackedSize;
                installationResults.RebootRequired |= requestedBundle.Item2.RebootRequired;
                installationResults.HostDaemonRestartRequired |= requestedBundle.Item2.HostDaemonRestart;
                installationResults.MaintenanceModeRequired |= requestedBundle.Item2.MaintenanceMode;
            }

            return installationResults;
        }

        /// <summary>
        /// Installs the specified bulletin list with the given flag whether or not to install all missing patches.
        /// </summary>
        /// <param name="deployInput">The deployment input object.</param>
        /// <param name="statusReporter">Status reporter.</param>
        /// <returns>The <see cref="InstallationResults"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Argument.NotNull(deployInput, \"deployInput\");")]
        public static async Task<InstallationResults> InstallBulletinsAsync(HypervisorDeployInput deployInput, IProgress<HypervisorPatchStatus> statusReporter)
        {
            Argument.NotNull(deployInput, nameof(deployInput));

            // Running the full criteria check first means that any error, including "all
            // installed" or a refused restart, stops the install before maintenance mode or any
            // host change; the last error recorded is the one reported.
            InstallationResults installationResults = CheckInstallationCriteria(deployInput);
            if (installationResults.Errors.Any())
            {
                Report(statusReporter, HypervisorPatchStatusType.MachineResult, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Failed, installationResults.Errors[installationResults.Errors.Count - 1].Code, installationResults.Errors[installationResults.Errors.Count - 1].Message);
                return installationResults;
            }

            // Only bundles flagged for maintenance mode enter it here; an install that needs only
            // a reboot enters maintenance mode later, inside RestartHostAsync.
            if (installationResults.MaintenanceModeRequired)
            {
                MaintenanceModeResult maintenanceModeResult = await EnterMaintenanceModeAsync(deployInput, statusReporter).ConfigureAwait(false);
                // The machines shut down on entry are recorded before the success check, so they
                // are restored even when entry fails.
                installationResults.SetMachinesToShutdown(maintenanceModeResult.VirtualMachines);
                if (!maintenanceModeResult.Success)
                {
                    installationResults.AddError(new HypervisorError("installer", HypervisorOperationStatusCode.ErrorFailedToEnterMaintenanceMode, Resources.FailedToEnterMaintenanceMode, Resources.SeeLogsForDetails));
                    RestoreVirtualMachinePowerState(deployInput, installationResults, statusReporter);
                    return installationResults;
                }
            }

            Report(statusReporter, HypervisorPatchStatusType.MachineOperationStart, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.InstallingUpdates);
            // TestMode 0 is the only value that calls the installer; any positive value skips it
            // but still runs the maintenance, reboot and exit steps, and the reboot itself is
            // bypassed only when TestMode is above 1.
            if (deployInput.TestMode == 0)
            {
                try
                {
                    string[] bundleUrls = installationResults.Bundles.Select(bundle => bundle.BundleUrl).ToArray();
                    // The installer receives the scan's metadata URI and the bundle URLs, and
                    // returns an XML reply whose error elements ParseErrors adds to the results.
                    string installResult = HostPatchController.InstallMissingPatches(deployInput.HostSystem, deployInput.HostProxy, new[] { deployInput.ScanResults.MetadataUri.OriginalString }, bundleUrls);
                    ParseErrors(installResult, installationResults);
                }
                catch (HostPatchException ex)
                {
                    Trace.Out().Error(ex);
                    // When the exception wraps another, both messages are merged through the
                    // NestedErrors format so the detail keeps the underlying cause.
                    string errorMessage = ex.InnerException == null ? ex.Message : string.Format(CultureInfo.CurrentCulture, Resources.NestedErrors, ex.Message, ex.InnerException.Message);
                    installationResults.AddError(new HypervisorError("installer", HypervisorOperationStatusCode.ErrorsOccurredWhileInstalling, Resources.ErrorsOccurredWhileInstalling, errorMessage));
                }
            }

            // The summary report uses the first recorded error, even though its variable is named
            // lastError.
            HypervisorError lastError = installationResults.Errors.Count > 0 ? installationResults.Errors[0] : null;
            if (lastError == null)
            {
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, deployInput.TestMode > 0 ? Resources.BypassedInTestMode : null);
            }
            else
            {
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Failed, lastError.Code, lastError.Message);
            }

            // The reboot runs whenever a bundle requires it, whether or not the install step
            // recorded errors. Its machine list is used only when the install did not enter
            // maintenance mode itself, since in that case the earlier list is the one that holds
            // the machines that were shut down.
            if (installationResults.RebootRequired)
            {
                MaintenanceModeResult rebootAndEnterMaintModeResult = await RestartHostAsync(deployInput, statusReporter, CancellationToken.None).ConfigureAwait(false);
                if (!installationResults.MaintenanceModeRequired)
                {
                    installationResults.SetMachinesToShutdown(rebootAndEnterMaintModeResult.VirtualMachines);
                }
            }

            // Either path leaves the host in maintenance mode, so one exit attempt is made; unlike
            // ExitMaintenanceMode, there is no polling or retry here.
            if (installationResults.MaintenanceModeRequired || installationResults.RebootRequired)
            {
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationStart, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.ExitingMaintenanceMode);
                if (deployInput.HostSystem.ExitMaintenanceMode())
                {
                    Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, null);
                }
                else
                {
                    installationResults.AddError(new HypervisorError("installer", HypervisorOperationStatusCode.ErrorFailedToExitMaintenanceMode, Resources.FailedToExitMaintenanceMode, Resources.SeeLogsForDetails));
                    Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.Failed, Resources.FailedToExitMaintenanceMode);
                }
            }
            else if (installationResults.HostDaemonRestartRequired)
            {
                // Wait for the host daemon to restart
                bool daemonRestarted = await VerifyHostDaemonConnectionAsync(
                                        deployInput.HostSystem,
                                        TimeSpan.FromSeconds(50),
                                        TimeSpan.FromMinutes(5),
                                        TimeSpan.FromSeconds(20),
                                        CancellationToken.None).ConfigureAwait(false);

                // The wait used a 50-second initial pause, then checked every 20 seconds until 5
                // minutes had passed since the wait started, pause included; this branch runs only
                // when neither maintenance mode nor a reboot was involved.
                if (!daemonRestarted)
                {
                    installationResults.AddError(new HypervisorError("installer", HypervisorOperationStatusCode.ErrorWaitingForHostConnection, Resources.FailedToReconnectToHost, Resources.SeeLogsForDetails));
                    Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.Failed, Resources.FailedToReconnectToHost);
                }
            }

            // The power state is restored on every path that gets past the criteria check, success
            // or failure, as long as the deploy input asks for it.
            RestoreVirtualMachinePowerState(deployInput, installationResults, statusReporter);
            return installationResults;
        }

        /// <summary>
        /// Powers the virtual machines on.
        /// </summary>
        /// <param name="machineList">The machine list.</param>
        /// <param name="installationResults">The installation results object.</param>
        /// <returns>True if all virtual machines are powered on successfully, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Following TaskOrchestrator coding guidelines to catch and report all exceptions.")]
        public static bool PowerOnVirtualMachines(IEnumerable<VirtualMachine> machineList, InstallationResults installationResults)
        {
            // machineList is not checked here; an empty list makes Parallel.ForEach do nothing and
            // the method returns true.
            Argument.NotNull(installationResults, nameof(installationResults));

            try
            {
                // The machines are powered on concurrently; once one call throws, Parallel.ForEach
                // starts no new iterations, so some machines may never be attempted, and all
                // thrown exceptions arrive together in one AggregateException.
                Parallel.ForEach(machineList, (virtualMachine => virtualMachine.PowerOn(true)));
            }
            catch (AggregateException e)
            {
                // However many machines fail, the results get a single error, and the full
                // exception is written only to the trace.
                installationResults.AddError(new HypervisorError("powerOn", HypervisorOperationStatusCode.ErrorPoweringOnVirtualMachines, Resources.ErrorPoweringOnVMs, Resources.SeeLogsForDetails));
                Trace.Out().Warning("{0}", e);
                return false;
            }

            Trace.Out().Verbose("All virtual machines were successfully powered on.");
            return true;
        }

        /// <summary>
        /// Queries the installed bulletins.
        /// </summary>
        /// <param name="hostSystem">The hostsystem reference.</param>
        /// <returns>The installed bulletins.</returns>
        public static InstalledBulletins QueryInstalledBulletins(HostSystem hostSystem)
        {
            Argument.NotNull(hostSystem, nameof(hostSystem));

            // The controller's raw reply is passed straight to the InstalledBulletins constructor,
            // which does the parsing.
            return new InstalledBulletins(HostPatchController.ScanForInstalledPatches(hostSystem, null));
        }

        /// <summary>
        /// Restarts the host system asynchronously.
        /// </summary>
        /// <param name="deployInput">The deployment input object.</param>
        /// <param name="statusReporter">Optional status reporter.</param>
        /// <param name="cancellationToken">Optional cancellationToken.</param>
        /// <returns>The <see cref="MaintenanceModeResult"/>.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "HostSystem is an inventory object and should not be disposed.")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "MaintenanceModeResult is assigned to output variable.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Argument.NotNull(deployInput, \"deployInput\");")]
        public static async Task<MaintenanceModeResult> RestartHostAsync(HypervisorDeployInput deployInput, IProgress<HypervisorPatchStatus> statusReporter, CancellationToken cancellationToken)
        {
            Argument.NotNull(deployInput, nameof(deployInput));

            HostSystem hostSystem = deployInput.HostSystem;
            // The result starts out failed so that a TimeoutException raised before it is
            // reassigned still returns a failed result carrying a status.
            MaintenanceModeResult rebootHostHostResult = new MaintenanceModeResult(false);

            // Watch the progress while waiting for the restart to finish.
            var incrementalPollingWaitTimespan = TimeSpan.FromSeconds(RebootPollingPeriodInSeconds);
            TimeSpan elapsedTime = TimeSpan.Zero;
            var maximumWaitForHostRestartTimespan = TimeSpan.FromMinutes(MaximumTimeoutForRebootingAHostInMinutes);

            try
            {
                // This call returns a result rather than a time, so elapsedTime is still zero
                // afterward; the shutdown wait is measured against its own 30-minute limit, and
                // the reconnect and host-up steps share a fresh one.
                rebootHostHostResult = await EnterMaintenanceModeIssueRebootAndVerifyShutdownAsync(deployInput, elapsedTime, maximumWaitForHostRestartTimespan, incrementalPollingWaitTimespan, statusReporter).ConfigureAwait(false);
                if (!rebootHostHostResult.Success)
                {
                    // A failure to enter maintenance mode, to issue the reboot or to see the
                    // shutdown in time is returned as is, including its machine list.
                    return rebootHostHostResult;
                }

                Report(statusReporter, HypervisorPatchStatusType.MachineOperationStart, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.Reconnecting);
                // The reconnect loop does not throw on timeout; it returns an elapsed time above
                // the limit, which makes VerifyHostIsUp skip its loop and the check below throw.
                elapsedTime = await ReconnectToHypervisorAsync(deployInput.InventoryModel, incrementalPollingWaitTimespan, elapsedTime, maximumWaitForHostRestartTimespan, cancellationToken).ConfigureAwait(false);
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, null);

                // For example, a reconnect taking 31 minutes returns 31 minutes, VerifyHostIsUp
                // returns almost immediately with a bit more, and the comparison below turns that
                // into a TimeoutException.
                elapsedTime = VerifyHostIsUp(hostSystem, elapsedTime, maximumWaitForHostRestartTimespan, incrementalPollingWaitTimespan, statusReporter);
                // A timeout from this check lands in the catch below and is reported as exceeding
                // the maximum restart time; the shutdown step reports its timeout in its result.
                if (elapsedTime > maximumWaitForHostRestartTimespan)
                {
                    Trace.Out().Warning("Exceeded timeout to exit maintenance mode on host '{0}'.", hostSystem.Name);
                    throw new TimeoutException(Resources.ExceededTimeoutToExitMaintenance);
                }
            }
            catch (TimeoutException)
            {
                Trace.Out().Warning("Exceeded timeout to enter maintenance mode and verify shutdown on host '{0}'", hostSystem.Name);
                // The caught timeout turns the current result, including any machines recorded on
                // entry, into a failure with a MaximumRestartTimeExceeded status.
                rebootHostHostResult.Success = false;
                rebootHostHostResult.AddResultStatus(new ResultStatus(ResultStatusCode.GeneralError, Resources.MaximumRestartTimeExceeded));
                return rebootHostHostResult;
            }

            return rebootHostHostResult;
        }

        /// <summary>
        /// Scans a host and returns list of missing bulletins.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>A <see cref="HostScanResult"/>. There may be errors there with what is scanned or not scanned.</returns>
        public static HostScanResult ScanHost(HypervisorScanInput input)
        {
            Argument.NotNull(input, nameof(input));
            HostScanResult results;

            try
            {
                // A single metadata URI is passed, and the controller returns the scan as an XML
                // string that HostScanResult parses.
                string xmlMetadata = HostPatchController.ScanForMissingPatches(input.HostSystem, input.HostProxy, new[] { input.MetadataUri.OriginalString });
                results = new HostScanResult(input.HostSystem, input.Catalog, input.MetadataUri, xmlMetadata);
            }
            catch (HostPatchException ex)
            {
                Trace.Out().Error(ex);
                string errorMessage = ex.InnerException == null ? ex.Message : string.Format(CultureInfo.CurrentCulture, Resources.NestedErrors, ex.Message, ex.InnerException.Message);
                // On failure, the method still returns a HostScanResult for the same host, catalog
                // and URI, with null metadata and a scanner error, so callers always get a result
                // object rather than an exception.
                results = new HostScanResult(input.HostSystem, input.Catalog, input.MetadataUri, null);
                results.AddError(new HypervisorError("scanner", HypervisorOperationStatusCode.HostScanningError, errorMessage, errorMessage));
            }

            return results;
        }

        /// <summary>
        /// Sets the debug file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        [Conditional("DEBUG")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filePath", Justification = "Currently, no methods call this method in release code.")]
        public static void SetDebugFilePath(string filePath)
        {
            // Calls to this method are removed from callers built without DEBUG, so in those
            // builds the path is never set here.
            _debugFilePath = filePath;
        }

        /// <summary>
        /// Stages the specified bulletin list with the given flag whether or not to install all missing patches.
        /// </summary>
        /// <param name="deployInput">The deployment input object.</param>
        /// <param name="statusReporter">The status reporter.</param>
        /// <returns>The <see cref="InstallationResults"/>.</returns>
        public static InstallationResults StageBulletins(HypervisorDeployInput deployInput, IProgress<HypervisorPatchStatus> statusReporter)
        {
            Argument.NotNull(deployInput, nameof(deployInput));

            // Unlike CheckInstallationCriteria, staging throws on each input problem instead of
            // returning it as a result error.
            if (deployInput.ScanResults == null)
            {
                throw new ArgumentException(Resources.ScanResultsRequired, nameof(deployInput));
            }

            if (!deployInput.ProcessAllMissing)
            {
                if (deployInput.BulletinIds == null || !deployInput.BulletinIds.Any())
                {
                    throw new ArgumentException(Resources.NoBulletinsAreSpecified, nameof(deployInput));
                }
            }

            Argument.NotNullOrEmpty(deployInput.BaseDownloadLocation, nameof(deployInput), Resources.BaseDownloadLocationRequired);

            // Only the bundle list is used for staging; the reboot, maintenance-mode and
            // daemon-restart flags computed here play no part in this method.
            InstallationResults results = GetInstallationData(deployInput.ScanResults, deployInput.ProcessAllMissing, deployInput.BulletinIds, deployInput.BaseDownloadLocation);
            if (!results.Bundles.Any())
            {
                results.AddError(new HypervisorError(
                    "input",
                    HypervisorOperationStatusCode.ErrorHostNotFound,
                    Resources.AllSelectedBulletinsAreInstalled,
                    Resources.AllSelectedBulletinsAreInstalled));
                // Nothing is reported to the status reporter on this path; the error exists only
                // in the returned results.
                return results;
            }

            // Each selected bundle is reported as an informational MachineResult, naming the
            // bundle and the bulletin it was credited to, before staging begins.
            LogSelectedBundles(statusReporter, deployInput.HostSystem.Name, results.Bundles);

            Report(statusReporter, HypervisorPatchStatusType.MachineOperationStart, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.StagingUpdates);
            // As with installation, any positive TestMode skips the host call but still produces
            // the start and end reports.
            if (deployInput.TestMode == 0)
            {
                try
                {
                    string[] bundleUrls = results.Bundles.Select(bundle => bundle.BundleUrl).ToArray();
                    string stageResult = HostPatchController.StageMissingPatches(deployInput.HostSystem, deployInput.HostProxy, new[] { deployInput.ScanResults.MetadataUri.OriginalString }, bundleUrls);
                    ParseErrors(stageResult, results);
                }
                catch (HostPatchException ex)
                {
                    Trace.Out().Error(ex);
                    string errorMessage = ex.InnerException == null ? ex.Message : string.Format(CultureInfo.CurrentCulture, Resources.NestedErrors, ex.Message, ex.InnerException.Message);
                    results.AddError(new HypervisorError("controller", HypervisorOperationStatusCode.ErrorsOccurredWhileStaging, Resources.ErrorsOccurredWhileStaging, errorMessage));
                }
            }

            // Errors from GetInstallationData, such as unknown bulletin IDs, also make this report
            // a failure even when the staging call itself succeeded; the failure text is that of
            // the last error recorded.
            if (!results.Errors.Any())
            {
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, deployInput.TestMode > 0 ? Resources.BypassedInTestMode : null);
            }
            else
            {
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.Failed, results.Errors[results.Errors.Count - 1].Message);
            }

            return results;
        }

        /// <summary>
        /// Verifies that the host has successfully shut down.
        /// </summary>
        /// <param name="hostSystem">The host system.</param>
        /// <param name="priorBootTime">The date/time the host last booted up.</param>
        /// <param name="elapsedTime">The time already elapsed.</param>
        /// <param name="maximumWaitForRebootTimeSpan">The maximum wait time for rebooting.</param>
        /// <param name="incrementalPollingWaitTimeSpan">The incremental polling wait time.</param>
        /// <returns>The new elapsed time.</returns>
        public static TimeSpan VerifyHostHasShutdown(HostSystem hostSystem, DateTime? priorBootTime, TimeSpan elapsedTime, TimeSpan maximumWaitForRebootTimeSpan, TimeSpan incrementalPollingWaitTimeSpan)
        {
            Argument.NotNull(hostSystem, nameof(hostSystem));
            // methodStartTime measures the whole method for the return value, while pollingTime
            // drives the loop; keeping them separate means time lost to an exception is still
            // charged to the caller.
            DateTime methodStartTime = DateTime.UtcNow;

            try
            {
                TimeSpan pollingTime = elapsedTime;
                while (pollingTime <= maximumWaitForRebootTimeSpan)
                {
                    DateTime loopStartTime = DateTime.UtcNow;

                    // A failed refresh is taken to mean that the host is going down, so polling
                    // stops as if the shutdown had been seen.
                    if (!hostSystem.RefreshViewDataOfRebootingHostSystem())
                    {
                        // This might occur while the host is shutting down.
                        break;
                    }

                    // The host could have already rebooted and come back up.
                    if (hostSystem.PowerState == HostSystemPowerState.PoweredOn && priorBootTime != hostSystem.BootTime)
                    {
                        break;
                    }

                    // The server is still rebooting.
                    if (hostSystem.PowerState == HostSystemPowerState.Standby || hostSystem.PowerState == HostSystemPowerState.Disconnected)
                    {
                        break;
                    }

                    // Wait a while and update how much wait time elapsed since this method started.
                    Thread.Sleep(incrementalPollingWaitTimeSpan);
                    Trace.Out().Verbose("Polling host '{0}' to verify shutdown.", hostSystem.Name);
                    // Only the measured time of this iteration is added, so the call durations and
                    // the sleep both count against the limit.
                    pollingTime = pollingTime.Add(DateTime.UtcNow.Subtract(loopStartTime));
                }

                // A timeout is only traced here; the caller detects it by comparing the returned
                // elapsed time with the same limit.
                if (pollingTime > maximumWaitForRebootTimeSpan)
                {
                    Trace.Out().Verbose("Host '{0}' has exceeded timeout for polling if it has shutdown.", hostSystem.Name);
                }
            }
            catch (WebException e)
            {
                // The host may have dropped immediately after the reboot command was issued.
                Trace.Out().Warning("Received exception waiting for host '{0}' to shutdown, must be down: {1}", hostSystem.Name, e.Message);
            }

            // For example, with elapsedTime zero and a method that takes 31 minutes, 31 minutes is
            // returned, which is above a 30-minute limit and so signals a timeout to the caller.
            return elapsedTime.Add(DateTime.UtcNow.Subtract(methodStartTime));
        }

        /// <summary>
        /// Builds the options for both the criteria dry run and the actual entry into maintenance
        /// mode from the same input fields, so the two always agree.
        /// </summary>
        private static MaintenanceModeOptions CreateMaintenanceModeOptions(HypervisorDeployInput deployInput)
        {
            return new MaintenanceModeOptions
                       {
                           DrsFaultPowerAction = deployInput.DrsFaultAction,
                           MigrateAll = deployInput.MigratePoweredOffVirtualMachines,
                           NonMigratePowerAction = deployInput.NonMigrateAction,
                           UseDrs = deployInput.UseDrs
                       };
        }

        /// <summary>
        /// Writes the raw reply text to the current debug path in UTF-8; only IOException is
        /// ignored, so any other failure propagates to the caller in DEBUG builds.
        /// </summary>
        [Conditional("DEBUG")]
        [SuppressMessage("Microsoft.Security", "CA2102:CatchNonClsCompliantExceptionsInGeneralHandlers", Justification = "UTF8 Encoding clean.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception should be logged and/or ignored.")]
        private static void DebugWriteRawResults(HostSystem hostSystem, string results, string methodName)
        {
            try
            {
                File.WriteAllText(_debugFilePath, results, Encoding.UTF8);
            }
            catch (IOException)
            {
                // Ignore exceptions if the file can't be written.
            }
        }

        /// <summary>
        /// Serializes the object to the current debug path with tab indentation; as with the raw
        /// writer, only IOException is ignored.
        /// </summary>
        [Conditional("DEBUG")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception should be logged and/or ignored.")]
        private static void DebugWriteXmlSerializable(HostSystem hostSystem, System.Xml.Serialization.IXmlSerializable serializable, string methodName)
        {
            try
            {
                var settings = new XmlWriterSettings { Encoding = Encoding.UTF8, Indent = true, IndentChars = "\t" };

                using (XmlWriter writer = XmlWriter.Create(_debugFilePath, settings))
                {
                    serializable.WriteXml(writer);
                }
            }
            catch (IOException)
            {
                // Ignore exceptions if the file can't be written.
            }
        }

        /// <summary>
        /// Enters maintenance mode, issues the reboot and waits for the shutdown, folding each
        /// failure into the returned MaintenanceModeResult; its machine list comes from the entry
        /// step.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception should be logged.")]
        private static async Task<MaintenanceModeResult> EnterMaintenanceModeIssueRebootAndVerifyShutdownAsync(HypervisorDeployInput deployInput, TimeSpan elapsedTime, TimeSpan maximumWaitForRebootTimeSpan, TimeSpan incrementalPollingWaitTimeSpan, IProgress<HypervisorPatchStatus> statusReporter)
        {
            Argument.NotNull(deployInput, nameof(deployInput));
            HostSystem hostSystem = deployInput.HostSystem;

            // Entering maintenance mode first records the machines that were shut down in the
            // result, so RestartHostAsync and its callers can power them back on later.
            MaintenanceModeResult result = await EnterMaintenanceModeAsync(deployInput, statusReporter).ConfigureAwait(false);

            if (!result.Success)
            {
                Trace.Out().Verbose("Failed to enter maintenance mode on host '{0}'.", hostSystem.Name);
                return result;
            }

            Report(statusReporter, HypervisorPatchStatusType.MachineOperationStart, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.InitiatingReboot);

            // The current boot time is used by the VerifyHostHasShutdown() to detect if the host shut off OOB.
            hostSystem.UpdateViewData();
            // The boot time is read after a fresh refresh, so VerifyHostHasShutdown compares
            // against the host's current value.
            DateTime? priorBootTime = hostSystem.BootTime;

            // TestMode above 1 bypasses the reboot and the shutdown wait; with TestMode 1, the
            // install is skipped but the reboot still happens.
            if (deployInput.TestMode > 1)
            {
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, Resources.BypassedInTestMode);
                return result;
            }

            try
            {
                // Issue the reboot.
                hostSystem.Reboot();
                Trace.Out().Verbose("Host '{0}' has successfully started a reboot.", hostSystem.Name);
            }
            catch (HostPatchException exRebootIssue)
            {
                Trace.Out().Warning("Failed to reboot host '{0}': {1}", hostSystem.Name, exRebootIssue.Message);
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, hostSystem.Name, HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.Failed, exRebootIssue.Message);
                result.Success = false;
                result.AddResultStatus(new ResultStatus(ResultStatusCode.Failed, exRebootIssue.Message));
                return result;
            }
            catch (WebException e)
            {
                // Sometimes VirtualCenter throws this when a host reboot command hasn't completed yet.
                Trace.Out().Warning("Rebooting host '{0}' may have failed: {1}", hostSystem.Name, e.Message);
            }

            Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, null);
            Report(statusReporter, HypervisorPatchStatusType.MachineResult, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.WaitingForShutdown);

            // Verify that the host did indeed restart.
            elapsedTime = VerifyHostHasShutdown(hostSystem, priorBootTime, elapsedTime, maximumWaitForRebootTimeSpan, incrementalPollingWaitTimeSpan);

            // VerifyHostHasShutdown never throws on timeout itself; this check turns an overrun
            // into a failed result that keeps the machines shut down on entry.
            if (elapsedTime > maximumWaitForRebootTimeSpan)
            {
                Trace.Out().Warning("Exceeded timeout to enter maintenance mode and verify shutdown on host '{0}'", hostSystem.Name);
                result.Success = false;
                result.AddResultStatus(new ResultStatus(ResultStatusCode.GeneralError, Resources.MaximumRestartTimeExceeded));
            }

            return result;
        }

        /// <summary>
        /// Reports each bundle about to be staged as its own informational MachineResult, so a
        /// listener can see which bulletin each bundle was credited to.
        /// </summary>
        private static void LogSelectedBundles(IProgress<HypervisorPatchStatus> statusReporter, string hostName, IEnumerable<BundleToInstall> bundlesToInstall)
        {
            foreach (BundleToInstall bundle in bundlesToInstall)
            {
                string message = string.Format(CultureInfo.CurrentCulture, Resources.MissingBundle, bundle.BundleId, bundle.BulletinId);
                Report(statusReporter, HypervisorPatchStatusType.MachineResult, hostName, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, message);
            }
        }

        [Conditional("DEBUG")]
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Concat(System.String,System.String,System.String)", Justification = "These folders are relative and on the C: drive.")]
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.DateTime.ToString(System.String)", Justification = "These folders are relative and on the C: drive.")]
        private static void NewDebugFile(HostSystem hostSystem, string methodName)
        {
            // The folder name is built from the host name, product name and product version,
            // giving each host and version its own directory under a fixed temp folder.
            string subFolder = hostSystem.Name + "_" + hostSystem.ProductName + "_" + hostSystem.ProductVersion;
            string hostFolder = Path.Combine("C:\\temp", subFolder);
            if (!Directory.Exists(hostFolder))
            {
                Directory.CreateDirectory(hostFolder);
            }

            // The UTC timestamp with seven fractional digits, in invariant culture, gives each
            // call a distinct file name; replacing the static path sends the next debug write to
            // this new file.
            _debugFilePath = Path.Combine(hostFolder, methodName + "_" + DateTime.UtcNow.ToString("yyyy-MM-dd_HH-mm-ss-fffffff", DateTimeFormatInfo.InvariantInfo) + ".xml");
        }

        private static void ParseErrors(string xmlResult, InstallationResults installationResults)
        {
            // The reply string is encoded as UTF-8 bytes and read back through an XmlReader, so it
            // is parsed as a whole document.
            using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlResult)))
            using (XmlReader reader = XmlReader.Create(memoryStream))
            {
                // ReadToDescendant moves the reader onto the response root; if the root is absent,
                // the method throws instead of returning with no errors.
                if (!reader.ReadToDescendant("esxupdate-response"))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "esxupdate-response"));
                }

                // The version element must come before any errors are collected; after it, reading
                // continues to the end of the document, so error elements at any depth are
                // gathered.
                if (!reader.ReadToDescendant("version"))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "version"));
                }

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && string.Equals(reader.Name, "error", StringComparison.Ordinal))
                    {
                        // ReadSubtree limits HypervisorError to the single error element, and
                        // disposing the subtree reader leaves the outer reader on that element's
                        // end tag, so the loop resumes after it.
                        using (XmlReader subTree = reader.ReadSubtree())
                        {
                            var error = new HypervisorError(subTree);
                            installationResults.AddError(error);
                        }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The original solution was doing unchecked exceptions.")]
        private static async Task<TimeSpan> ReconnectToHypervisorAsync(VirtualInventoryModel inventoryModel, TimeSpan incrementalPollingWaitTimespan, TimeSpan elapsedTime, TimeSpan maximumWaitForHostRestartTimespan, CancellationToken cancellationToken)
        {
            // startTime measures the whole method for the return value, while timeInCurrentLoop
            // starts at the caller's elapsed time and drives the loop.
            DateTime startTime = DateTime.UtcNow;
            TimeSpan timeInCurrentLoop = elapsedTime;
            while (timeInCurrentLoop <= maximumWaitForHostRestartTimespan)
            {
                DateTime connectStartTime = DateTime.UtcNow;
                try
                {
                    // A successful reconnect ends the loop; only WebException and
                    // VirtualServerConnectionException are retried, and any other exception
                    // propagates to the caller.
                    await inventoryModel.ReconnectAsync(cancellationToken).ConfigureAwait(false);
                    break;
                }
                catch (WebException e)
                {
                    // The host may have dropped immediately after the reboot command was issued.
                    Trace.Out().Warning("Failed to reconnect to '{0}': {1}", inventoryModel.ServerName, e.Message);
                }
                catch (VirtualServerConnectionException exConnect)
                {
                    // The host may have dropped immediately after the reboot command was issued.
                    Trace.Out().Warning("Failed to reconnect to '{0}': {1}", inventoryModel.ServerName, exConnect.Message);
                }

                Thread.Sleep(incrementalPollingWaitTimespan);
                // Each iteration adds its measured duration, including the failed attempt and the
                // sleep, so slow connection attempts use up the limit faster than the polling
                // period alone.
                timeInCurrentLoop = timeInCurrentLoop.Add(DateTime.UtcNow.Subtract(connectStartTime));
                Trace.Out().Verbose("Retrying to reconnect to '{0}'.", inventoryModel.ServerName);
            }

            // The timeout is only traced; the returned elapsed time above the limit is what
            // signals it to RestartHostAsync.
            if (timeInCurrentLoop > maximumWaitForHostRestartTimespan)
            {
                Trace.Out().Warning("Timed out reconnecting to '{0}'.", inventoryModel.ServerName);
            }

            return elapsedTime.Add(DateTime.UtcNow.Subtract(startTime));
        }

        /// <summary>
        /// With a null reporter, nothing is sent; a null message is replaced by an empty string, so
        /// listeners never receive a null message.
        /// </summary>
        private static void Report(IProgress<HypervisorPatchStatus> statusReporter, HypervisorPatchStatusType statusType, string hostName, HypervisorOperationMessageLevel messageLevel, HypervisorOperationStatusCode statusCode, string message = null)
        {
            if (statusReporter != null)
            {
                var status = new HypervisorPatchStatus(statusType, hostName, messageLevel, statusCode, message ?? string.Empty);
                statusReporter.Report(status);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The original solution catches and adds any exception that might occur.")]
        private static void RestoreVirtualMachinePowerState(HypervisorDeployInput deployInput, InstallationResults installationResults, IProgress<HypervisorPatchStatus> statusReporter)
        {
            // Power is restored only when the deploy input asks for it and machines were actually
            // recorded; a null or empty list skips even the start report.
            if (deployInput.RestartVirtualMachines && installationResults.MachinesShutdown != null && installationResults.MachinesShutdown.Any())
            {
                Report(statusReporter, HypervisorPatchStatusType.MachineOperationStart, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.PoweringOnVirtualMachines);
                // A power-on failure has already been added to the results by
                // PowerOnVirtualMachines; only the end report is added here.
                if (PowerOnVirtualMachines(installationResults.MachinesShutdown, installationResults))
                {
                    Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete, null);
                }
                else
                {
                    Report(statusReporter, HypervisorPatchStatusType.MachineOperationEnd, deployInput.HostSystem.Name, HypervisorOperationMessageLevel.Failed, HypervisorOperationStatusCode.Failed, Resources.ErrorPoweringOnVMs);
                }
            }
        }

        /// <summary>
        /// Polls the host daemon after a pause, returning true at the first positive check and
        /// false once the time limit has passed.
        /// </summary>
        private static async Task<bool> VerifyHostDaemonConnectionAsync(HostSystem hostSystem, TimeSpan initialDelay, TimeSpan maximumWaitTime, TimeSpan incrementalPollingTime, CancellationToken cancellationToken)
        {
            Argument.NotNull(hostSystem, nameof(hostSystem));

            Trace.Out().Information("{0} - waiting for hostd restart", hostSystem.Name);

            // The stopwatch starts before the initial pause, so the pause counts toward
            // maximumWaitTime.
            var stopWatch = Stopwatch.StartNew();

            // Wait for a little time before starting polling
            Thread.Sleep(initialDelay);

            // The do-while makes at least one check even if the pause alone exceeds the limit.
            // With a 50-second pause, 20-second polling and a 5-minute limit, and instant checks,
            // checks happen at 50, 70 and on to 290 seconds, thirteen in all.
            do
            {
                if (await hostSystem.VerifyHostDaemonConnectionAsync(cancellationToken).ConfigureAwait(false))
                {
                    Trace.Out().Information("{0} - hostd restarted", hostSystem.Name);
                    return true;
                }

                Trace.Out().Information("{0} - hostd polling wait", hostSystem.Name);
                Thread.Sleep(incrementalPollingTime);
            }
            while (stopWatch.Elapsed < maximumWaitTime);

            Trace.Out().Error("{0} - hostd not restarted", hostSystem.Name);

            return false;
        }

        /// <summary>
        /// Polls until the host reports PoweredOn or the shared time limit runs out, and returns
        /// the elapsed time with this method's time added.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The original lib catches specific exceptions but still reports a failure any way. So this one catches any exceptions.")]
        private static TimeSpan VerifyHostIsUp(HostSystem hostSystem, TimeSpan elapsedTime, TimeSpan maximumWaitForRebootTimeSpan, TimeSpan incrementalPollingWaitTimeSpan, IProgress<HypervisorPatchStatus> statusReporter)
        {
            Argument.NotNull(hostSystem, nameof(hostSystem));

            Report(statusReporter, HypervisorPatchStatusType.MachineResult, hostSystem.Name, HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Informational, Resources.WaitingForHostToStart);

            // The loop condition recomputes the caller's elapsed time plus the time spent here on
            // every pass, so an elapsed time already above the limit means no polling at all.
            var methodStartTime = DateTime.UtcNow;
            var progressPoweredOnTime = DateTime.MinValue;
            bool poweredOnProgressReported = false;
            var progressPoweredOnTimeout = TimeSpan.FromSeconds(90);

            while (elapsedTime.Add(DateTime.UtcNow.Subtract(methodStartTime)) <= maximumWaitForRebootTimeSpan)
            {
                try
                {
                    hostSystem.UpdateViewData();

                    // Only PoweredOn ends the loop successfully; any other power state sleeps and
                    // polls again.
                    if (hostSystem.PowerState == HostSystemPowerState.PoweredOn)
                    {
                        Trace.Out().Verbose("Host '{0}' is Powered On'.", hostSystem.Name);
                        break;
                    }
                }
                catch (NotSupportedException e)
                {
                    Trace.Out().Warning("Host '{0}' is responding, but received exception: {1}", hostSystem.Name, e.Message);
                    // The first such exception starts a 90-second timer; if they are still
                    // occurring after 90 seconds, the host is treated as up. For example, with
                    // 10-second polling, this happens about ten polls after the first exception.
                    if (!poweredOnProgressReported)
                    {
                        progressPoweredOnTime = DateTime.UtcNow;
                        poweredOnProgressReported = true;
                    }
                    else
                    {
                        TimeSpan timeToWait = DateTime.UtcNow - progressPoweredOnTime;
                        if (timeToWait > progressPoweredOnTimeout)
                        {
                            Trace.Out().Verbose("Host '{0}' has been up for '{1}'.", hostSystem.Name, timeToWait);

                            // Since we already reported the start and expecting the end to be reported once this returns,
                            // just break out of the loop.
                            break;
                        }
                    }
                }

                // The sleep also follows a caught exception, so a host that keeps failing is
                // polled at the normal period rather than in a tight loop.
                Thread.Sleep(incrementalPollingWaitTimeSpan);
                Trace.Out().Verbose("Polling Host {0} to verify it is up", hostSystem.Name);
            }

            // The returned value adds this method's full duration, including the last sleep, to
            // the caller's elapsed time; RestartHostAsync compares it with the limit to detect a
            // timeout.
            return elapsedTime.Add(DateTime.UtcNow.Subtract(methodStartTime));
        }
    }
}
