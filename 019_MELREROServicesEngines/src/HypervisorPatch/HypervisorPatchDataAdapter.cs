/*
 * Turns a HostScanResult into the status codes, messages, log lines and result DTO that the scan
 * reports. Installation errors take precedence over scan errors: when both exist, the status
 * helpers use the first installation error, and the combined message lists scan errors first.
 * ToHypervisorScanResultDto is the main path. It copies host details, converts scanned bulletins
 * and bundles through ProcessBulletins and ProcessBundles, and fills the error text and result
 * status from ProcessErrors and ErrorCode. A result with no errors maps to Complete with an empty
 * message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MELRERO.Core.Diagnostics;
using MELRERO.Engines.HypervisorPatch;
using MELRERO.Engines.HypervisorPatch.Data;
using MELRERO.Engines.ResultEntities.HypervisorPatch;
using MELRERO.Services.Engines.Properties;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    internal static class HypervisorPatchDataAdapter
    {
        /// <summary>
        /// Returns null when neither error list has entries. A null InstallationResults or a null
        /// Errors sequence counts as empty.
        /// </summary>
        internal static HypervisorError GetFirstHypervisorError(HostScanResult result)
        {
            if (result.InstallationResults != null && result.InstallationResults.Errors.Count > 0)
            {
                return result.InstallationResults.Errors[0];
            }

            if (result.Errors != null && result.Errors.Any())
            {
                return result.Errors.First();
            }

            return null;
        }

        /// <summary>
        /// Uses the same precedence as GetFirstHypervisorError, but wraps the chosen error's code
        /// and message in a Failed result.
        /// </summary>
        internal static OverallMachineDeploymentResult MachineDeploymentResult(HostScanResult result)
        {
            if (result.InstallationResults != null && result.InstallationResults.Errors.Count > 0)
            {
                return new OverallMachineDeploymentResult(HypervisorOperationMessageLevel.Failed, result.InstallationResults.Errors[0].Code,
                    result.InstallationResults.Errors[0].Message);
            }

            if (result.Errors != null && result.Errors.Any())
            {
                return new OverallMachineDeploymentResult(HypervisorOperationMessageLevel.Failed, result.Errors.First().Code, result.Errors.First().Message);
            }

            // No errors: the level is Informational, the code is Complete and the message is
            // empty.
            return new OverallMachineDeploymentResult(HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete,
                string.Empty);
        }

        /// <summary>
        /// The level is Informational in every branch, even when an error code is returned. Only
        /// Item2 is used when the DTO is built.
        /// </summary>
        internal static Tuple<HypervisorOperationMessageLevel, HypervisorOperationStatusCode> ErrorCode(HostScanResult result)
        {
            if (result.InstallationResults != null && result.InstallationResults.Errors.Count > 0)
            {
                return Tuple.Create(HypervisorOperationMessageLevel.Informational, result.InstallationResults.Errors[0].Code);
            }

            if (result.Errors != null && result.Errors.Any())
            {
                return Tuple.Create(HypervisorOperationMessageLevel.Informational, result.Errors.First().Code);
            }

            return Tuple.Create(HypervisorOperationMessageLevel.Informational, HypervisorOperationStatusCode.Complete);
        }

        /// <summary>
        /// A null error gives an empty string, which ScanHost passes on as the message for a
        /// successful host.
        /// </summary>
        internal static string GetResourceMessage(HypervisorError hypervisorError)
        {
            if (hypervisorError == null)
            {
                return string.Empty;
            }

            // A timeout waiting for the host connection gets a localized hint about network and
            // firewall settings instead of the error's own description.
            if (hypervisorError.Code == HypervisorOperationStatusCode.ErrorWaitingForHostConnection)
            {
                string checkMessage = Resources.CheckHypervisorNetworkAndFirewall;
                return string.Format(CultureInfo.InvariantCulture, Resources.CompleteWithErrorsFormated, checkMessage);
            }

            return hypervisorError.Description;
        }

        internal static void LogErrors(string hostSystemName, HostScanResult hostScanResult)
        {
            // Returns early only when both sources are null or empty.
            if ((hostScanResult.Errors == null || !hostScanResult.Errors.Any()) &&
                (hostScanResult.InstallationResults == null || hostScanResult.InstallationResults.Errors.Count == 0))
            {
                return;
            }

            if (hostScanResult.Errors != null)
            {
                foreach (HypervisorError error in hostScanResult.Errors)
                {
                    Trace.Out().Error("{0} {1}", hostSystemName, error.Details());
                }
            }

            // Scan errors are logged first, then installation errors, one trace line per error,
            // each prefixed with the host name.
            if (hostScanResult.InstallationResults == null)
            {
                return;
            }

            foreach (HypervisorError error in hostScanResult.InstallationResults.Errors)
            {
                Trace.Out().Error("{0} {1}", hostSystemName, error.Details());
            }
        }

        /// <summary>
        /// Returns an empty string when there are no errors. Otherwise it returns the localized
        /// heading followed by each error's details on its own line.
        /// </summary>
        internal static string ProcessErrors(HostScanResult result)
        {
            string errorMessage;

            if ((result.Errors != null && result.Errors.Any()) ||
                (result.InstallationResults != null && result.InstallationResults.Errors.Count > 0))
            {
                // The builder starts with the heading text, and each AppendLine adds an error's
                // details followed by a line break.
                var errors = new StringBuilder(Resources.CompleteWithErrors);
                if (result.Errors != null)
                {
                    foreach (HypervisorError error in result.Errors)
                    {
                        errors.AppendLine(error.Details());
                    }
                }

                if (result.InstallationResults != null)
                {
                    foreach (HypervisorError error in result.InstallationResults.Errors)
                    {
                        errors.AppendLine(error.Details());
                    }
                }

                // Trim removes the line break left after the last error's details.
                errorMessage = errors.ToString().Trim();
            }
            else
            {
                errorMessage = string.Empty;
            }

            return errorMessage;
        }

        /// <summary>
        /// Each call assigns a new random Id, so converting the same scan result twice gives two
        /// distinct DTOs.
        /// </summary>
        internal static HypervisorScanResultDto ToHypervisorScanResultDto(HostScanResult scanResult)
        {
            // ScanDate falls back to the current UTC time when EndTime was never set and still
            // holds DateTime.MinValue.
            var dto = new HypervisorScanResultDto
            {
                Id = Guid.NewGuid(),
                Ended = scanResult.EndTime,
                InventoryServerName = scanResult.InventoryServerName,
                IsManagedConnection = scanResult.IsManagedConnection,
                Machine = new MELRERO.Engines.ResultEntities.Machine
                {
                    NetBiosName = scanResult.HostName,
                    OperatingSystemName = scanResult.HostProductName,
                    Platform = new MELRERO.Engines.ResultEntities.Platform()
                },
                MetadataDate = scanResult.MetadataTimestamp,
                ScanDate = (scanResult.EndTime == DateTime.MinValue) ? DateTime.UtcNow : scanResult.EndTime,
            };

            // The address stays unset when the scan result has no IP address.
            if (scanResult.HostIPAddress != null)
            {
                dto.Machine.Address = scanResult.HostIPAddress.GetAddressBytes();
            }

            List<DetectedBulletinDto> detectedBulletins = ProcessBulletins(scanResult);
            List<BundleDto> bundles = ProcessBundles(scanResult);

            dto.Bundles = bundles.ToArray();
            dto.DetectedBulletins = detectedBulletins.ToArray();

            // Installed bundles are reported only when at least one bulletin was detected.
            // Otherwise the array is empty, whatever the installation results hold.
            if (dto.DetectedBulletins.Length == 0)
            {
                dto.InstalledBundles = Array.Empty<InstalledBundleDto>();
            }
            else
            {
                // A null InstallationResults also gives an empty array.
                dto.InstalledBundles = scanResult.InstallationResults?.Bundles.Select(ToInstalledBundleDto)
                    .ToArray() ?? Array.Empty<InstalledBundleDto>();
            }

            dto.ErrorMessage = ProcessErrors(scanResult);
            // The status is the numeric value of the chosen code, which is Complete when there are
            // no errors.
            dto.ResultStatus = (int) ErrorCode(scanResult).Item2;

            Trace.Out().Error("{0}: Code {1} {2}", scanResult.HostName, dto.ResultStatus, dto.ErrorMessage);

            return dto;
        }

        internal static InstalledBundleDto ToInstalledBundleDto(BundleToInstall bundleToInstall)
        {
            return new InstalledBundleDto
            {
                BulletinId = bundleToInstall.BulletinId,
                BundleId = bundleToInstall.BundleId,
                Success = bundleToInstall.Success
            };
        }

        /// <summary>
        /// Builds one DTO per scanned bulletin in scan order, each carrying the bundle instances
        /// that bulletin lists.
        /// </summary>
        private static List<DetectedBulletinDto> ProcessBulletins(HostScanResult scanResult)
        {
            var detectedBulletins = new List<DetectedBulletinDto>();

            foreach (ScannedBulletin bulletin in scanResult.ScannedBulletins)
            {
                var dto = new DetectedBulletinDto
                {
                    BulletinId = bulletin.Id,
                    IsInstalled = bulletin.Installed,
                    IsReplaced = !string.IsNullOrWhiteSpace(bulletin.ReplacedBy),
                    ReplacedBy = bulletin.ReplacedBy
                };

                var bundles = new List<DetectedBundleDto>();
                foreach (BundleInstance bundleInstance in bulletin.Bundles)
                {
                    var bundleDto = new DetectedBundleDto
                    {
                        NewestBundleId = bundleInstance.NewestBundle.Id,
                        RequiredBundleId = bundleInstance.RequiredBundle.Id,
                        Name = bundleInstance.Id,
                        RequiredBundleState = (bundleInstance.EffectivelyInstalled)
                            ? InstallStateDto.Installed
                            : InstallStateDto.Uninstalled,
                    };

                    // InstalledBundleId is left unset when no bundle from this instance is
                    // installed on the host.
                    if (bundleInstance.InstalledBundle != null)
                    {
                        bundleDto.InstalledBundleId = bundleInstance.InstalledBundle.Id;
                    }

                    bundles.Add(bundleDto);
                }

                dto.DetectedBundles = bundles.ToArray();
                // These enum casts convert by underlying numeric value, so each engine enum and
                // its DTO enum must share the same numbers.
                dto.Category = (MELRERO.Engines.ResultEntities.HypervisorPatch.BulletinCategoryDto)bulletin.Category;
                dto.Description = bulletin.Description;
                dto.BulletinId = bulletin.Id;
                dto.KnowledgebaseUrl = bulletin.KnowledgebaseUri.ToString();
                dto.ReleaseDate = bulletin.ReleaseDate;
                dto.ReleaseType = (MELRERO.Engines.ResultEntities.HypervisorPatch.BulletinReleaseTypeDto)bulletin.ReleaseType;
                dto.BulletinSeverity = (MELRERO.Engines.ResultEntities.HypervisorPatch.BulletinSeverityDto)bulletin.Severity;
                dto.Summary = bulletin.Summary;
                dto.BulletinUrgency = (MELRERO.Engines.ResultEntities.HypervisorPatch.BulletinUrgencyDto)bulletin.Urgency;
                dto.Vendor = bulletin.Vendor;

                detectedBulletins.Add(dto);
            }

            return detectedBulletins;
        }

        /// <summary>
        /// Builds one DTO per scanned bundle. Size, download path and vendor come from the first
        /// bulletin in scan order that requires that bundle.
        /// </summary>
        private static List<BundleDto> ProcessBundles(HostScanResult scanResult)
        {
            var bundles = new List<BundleDto>();

            foreach (ScannedBundle bundle in scanResult.Bundles)
            {
                var bundleDto = new BundleDto
                {
                    BundleId = bundle.Id,
                    BundleVersion = bundle.Version.ToString(),
                    HostDaemonRestart = bundle.HostDaemonRestart,
                    MaintenanceMode = bundle.MaintenanceMode,
                    Name = bundle.InstanceId,
                    Platform = bundle.Platform,
                    RebootRequired = bundle.RebootRequired,
                };

                // If bulletins X and Y both require bundle B, only X's instance supplies B's size,
                // path and vendor. If no bulletin requires B, those fields keep their default
                // values.
                foreach (ScannedBulletin bulletin in scanResult.ScannedBulletins)
                {
                    BundleInstance bundleInstance =
                        bulletin.Bundles.FirstOrDefault(instance => instance.RequiredBundle.Id == bundleDto.BundleId);
                    if (bundleInstance != null)
                    {
                        bundleDto.PackedSize = bundleInstance.RequiredBundle.PackedSize;
                        bundleDto.Url = bundleInstance.RequiredBundle.InstallationFile.RelativePath;
                        bundleDto.Vendor = bundleInstance.RequiredBundle.Vendor;
                        // Stops at the first match, so later bulletins never override the values.
                        break;
                    }
                }

                bundles.Add(bundleDto);
            }

            return bundles;
        }
    }
}
