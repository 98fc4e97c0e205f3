/*
 * Collects per-host hypervisor scan outcomes during a run and turns them into one result batch for
 * import. Successful scans are stored by host name, while failures become error DTOs at once in a
 * synchronized output list. AddInstallationResults then marks each bundle to install by checking
 * the stored scan for that host. PrepareBatchImport comes last: it converts every stored scan to a
 * DTO, stamps the user name and SID, appends them after any error DTOs, and wraps the run result
 * in a single batch. Both collections are thread-safe, so hosts can report concurrently.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.Engines;
using MELRERO.Engines.HypervisorPatch;
using MELRERO.Engines.HypervisorPatch.Data;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.HypervisorPatch;
using MELRERO.Services.Engines.Properties;
using Platform = MELRERO.Engines.ResultEntities.Platform;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    internal sealed class HypervisorScanResultState
    {
        /// <summary>
        /// Keyed by HostName; a later result for the same host replaces the earlier one.
        /// </summary>
        private readonly ConcurrentDictionary<string, HostScanResult> _hostScanResults;
        /// <summary>
        /// Error DTOs are added as they occur; the converted scan DTOs are appended only when
        /// PrepareBatchImport runs.
        /// </summary>
        private readonly SynchronizedCollection<HypervisorScanResultDto> _outputResults;
        /// <summary>
        /// Receives the end time and every output DTO, and is the sole entry in the batch.
        /// </summary>
        private readonly Result<HypervisorScanResultDto> _runResult;
        private readonly string _userName;
        private readonly byte[] _userSid;

        internal HypervisorScanResultState(
            Result<HypervisorScanResultDto> runResult,
            string userName,
            byte[] userSid)
        {
            _runResult = runResult;
            _hostScanResults = new ConcurrentDictionary<string, HostScanResult>();
            _outputResults = new SynchronizedCollection<HypervisorScanResultDto>();
            _userName = userName;
            _userSid = userSid;
        }

        internal void AddErrorResult(
            string hostSystemName,
            string inventoryServerName,
            HypervisorOperationStatusCode errorNumber,
            string message)
        {
            // The error record uses empty bundle arrays and a machine with only the NetBIOS name
            // and a blank platform, so it has the same shape as a scan result. The status code
            // goes both into the EngineError number and into ResultStatus.
            HypervisorScanResultDto errorResult = new HypervisorScanResultDto
            {
                InventoryServerName = inventoryServerName,
                ScanDate = DateTime.UtcNow,
                Ended = DateTime.UtcNow,
                Bundles = Array.Empty<BundleDto>(),
                DetectedBulletins = Array.Empty<DetectedBulletinDto>(),
                InstalledBundles = Array.Empty<InstalledBundleDto>(),
                Machine = new Machine
                {
                    NetBiosName = hostSystemName,
                    Platform = new Platform()
                },
                Error = new EngineError((long)errorNumber, message),
                ErrorMessage = message,
                ResultStatus = (int)errorNumber,
                UserName = _userName,
                UserSid = _userSid,
            };

            _outputResults.Add(errorResult);
        }

        internal void AddHostScanResult(HostScanResult result)
        {
            // The indexer overwrites instead of failing on a duplicate host name.
            _hostScanResults[result.HostName] = result;
        }

        internal void AddInstallationResults(
            string hostSystemName,
            string inventoryServerName,
            InstallationResults installationResults)
        {
            // A scan result for this host must already be stored; otherwise the host gets an error
            // record and no bundle is marked.
            HostScanResult scanResult = GetScanResult(hostSystemName);

            if (scanResult == null)
            {
                string message = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ScanResultNotFound,
                    hostSystemName);

                Trace.Out().Error("{0}", message);

                AddErrorResult(
                    hostSystemName,
                    inventoryServerName,
                    HypervisorOperationStatusCode.ErrorsOccurredWhileInstalling,
                    message);

                return;
            }

            // The bundle objects are updated in place. Example: a bundle whose id matches a
            // scanned bundle with PackageState "Installed" gets Success true, because the
            // comparison ignores case. A bundle with no matching id, or with any other state, gets
            // false.
            foreach (BundleToInstall bundleToInstall in installationResults.Bundles)
            {
                ScannedBundle matchingBundle = scanResult.Bundles.FirstOrDefault(
                    scannedBundle => scannedBundle.Id == bundleToInstall.BundleId);

                bundleToInstall.Success = matchingBundle != null &&
                    string.Equals(
                        matchingBundle.PackageState,
                        "installed",
                        StringComparison.OrdinalIgnoreCase);
            }

            // Attached to the stored object, so a later PrepareBatchImport sees it.
            scanResult.InstallationResults = installationResults;
        }

        /// <summary>
        /// Returns null rather than throwing when the host is unknown.
        /// </summary>
        internal HostScanResult GetScanResult(string hostSystemName)
        {
            if (!_hostScanResults.TryGetValue(hostSystemName, out HostScanResult result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Each call appends another converted copy of every stored scan to the output list.
        /// </summary>
        internal ResultBatch<HypervisorScanResultDto> PrepareBatchImport()
        {
            _runResult.Ended = DateTime.UtcNow;

            foreach (HostScanResult scanResult in _hostScanResults.Values)
            {
                HypervisorScanResultDto outputResult = HypervisorPatchDataAdapter.ToHypervisorScanResultDto(scanResult);
                outputResult.UserName = _userName;
                outputResult.UserSid = _userSid;
                _outputResults.Add(outputResult);
            }

            // Takes an array snapshot of the synchronized list at this moment.
            _runResult.ResolutionResults = _outputResults.ToArray();

            return CreateResultBatch();
        }

        /// <summary>
        /// Each batch gets a fresh id. The originator URI comes from the run result's
        /// OriginatorSite, which must be set.
        /// </summary>
        private ResultBatch<HypervisorScanResultDto> CreateResultBatch()
        {
            var batch = new ResultBatch<HypervisorScanResultDto>
            {
                Id = Guid.NewGuid(),
                Originator = new ResultsOriginator { Uri = _runResult.OriginatorSite.Uri },
                Results = new[] { _runResult },
            };

            return batch;
        }
    }
}
