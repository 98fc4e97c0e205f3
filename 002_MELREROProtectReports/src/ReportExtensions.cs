/*
 * Static extension helpers shared by the report classes. They turn raw report Field and
 * FieldCollection values into display text, localized status strings and status icons, and build
 * FilterItem XML fragments from which a SQL ORDER BY clause is later derived. They also format
 * dates and byte counts and export finished reports to PDF. Template and machine group names are
 * looked up through repositories once, then kept in process-wide static dictionaries, so later
 * lookups of the same key are answered from memory. Icons come from one fixed image array
 * addressed by position, and every date passes through a single private formatter that converts
 * the value to local time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.ReportEngine;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;
using DataLocalizedResourceExtensions = MELRERO.UI.Controllers.DataLocalizedResourceExtensions;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// This class is a collection of common helper methods for the reports on the UI misc tab, machines tab, and targets tab.
    /// </summary>
    internal static class ReportExtensions
    {
        internal const Int32 HF_DEPLOY_MAXIMUM_SEATS = 16973829;
        internal const Int32 HF_MISC_LEASE_TIMEOUT = 17301509;
        internal const String HtmlBulletinLink = "http://support.microsoft.com/kb/";
        /// <summary>
        /// Deployment template display names keyed by template id, filled only by
        /// FindDeployTemplateNameAsync. Nothing in this class removes entries, so a name stays as
        /// first resolved for the life of the process.
        /// </summary>
        private static readonly Dictionary<Int32, String> _deployTemplateNames = new Dictionary<Int32, String>();
        /// <summary>
        /// Print-ready icons built once when the class is first used and addressed by index
        /// elsewhere: 0 green check, 1 info, 2 red X, 3 product level, 4 yellow warning, 5 green
        /// check with arrow, 6 to 9 red, orange, gray and yellow lightning, 10 blank. Every
        /// GetPatchStatusImage overload and GetSeverityImageResource depends on this order, so
        /// inserting or reordering entries changes which icon each status shows.
        /// </summary>
        private static readonly Image[] _imageCache = new[]
                                                          {
                                                              SvgImages.ConvertToPrintImage(SvgImages.CheckGreen),
                                                              SvgImages.ConvertToPrintImage(SvgImages.Info),
                                                              SvgImages.ConvertToPrintImage(SvgImages.XRed),
                                                              SvgImages.ConvertToPrintImage( SvgImages.ProductLevel),
                                                              SvgImages.ConvertToPrintImage(SvgImages.WarningYellow),
                                                              SvgImages.ConvertToPrintImage(SvgImages.CheckGreenArrowRight),
                                                              SvgImages.ConvertToPrintImage(SvgImages.LightningRed),
                                                              SvgImages.ConvertToPrintImage(SvgImages.LightningOrange),
	                                                          SvgImages.ConvertToPrintImage(SvgImages.LightningGray),
                                                              SvgImages.ConvertToPrintImage(SvgImages.LightningYellow),
                                                              SvgImages.ConvertToPrintImage(SvgImages.Blank)
                                                          };
        /// <summary>
        /// Machine group display names keyed by the raw field text, filled only by
        /// FindMachineGroupNameAsync. The ordinal comparer makes keys case-sensitive, so names
        /// differing only in case are looked up and cached separately.
        /// </summary>
        private static readonly Dictionary<String, String> _machineGroupNames = new Dictionary<String, String>(StringComparer.Ordinal);
        /// <summary>
        /// Scan template display names keyed by template id, filled only by
        /// FindPatchScanTemplateNameAsync and never cleared here.
        /// </summary>
        private static readonly Dictionary<Int32, String> _scanTemplateNames = new Dictionary<Int32, String>();
        /// <summary>
        /// FilterItem fragment for deployment reports. Only pdID carries dsRequiredSort="1", so it
        /// is the only one of these three columns that GetSqlOrderByClause turns into an ORDER BY
        /// term.
        /// </summary>
        internal static String DeploymentFiltering
        {
            get { return "<FilterItem dsName=\"pdID\"  dsAllowFilter=\"1\" dsRequiredSort=\"1\" />\n" +
                                        " <FilterItem dsName=\"pdUserName\"  dsAllowFilter=\"1\" />\n" +
                                        " <FilterItem dsName=\"pdDateTime\"  dsAllowFilter=\"1\" />\n"; }
        }
        /// <summary>
        /// FilterItem fragment for product reports. Neither item is flagged for required sorting,
        /// so these columns never reach the ORDER BY clause.
        /// </summary>
        internal static String ProductFiltering
        {
            get { return "<FilterItem dsName=\"prodID\"  dsAllowFilter=\"1\" />\n" +
                                        " <FilterItem dsName=\"spID\"  dsAllowFilter=\"1\" />\n"; }
        }
        /// <summary>
        /// FilterItem fragment for scan reports. None of the three items is flagged for required
        /// sorting.
        /// </summary>
        internal static String ScanFiltering
        {
            get { return "<FilterItem dsName=\"scanID\"  dsAllowFilter=\"1\" />\n" +
                                        " <FilterItem dsName=\"scanUser\"  dsAllowFilter=\"1\" />\n" +
                                        " <FilterItem dsName=\"scanDate\"  dsAllowFilter=\"1\" />\n"; }
        }
        /// <summary>
        /// Estimates how many lines the text needs by measuring it as one unwrapped run and
        /// dividing that width by the control width, rounded up. For example, text 250 units wide
        /// in a 100-unit control gives Ceiling(2.5) = 3, and empty text gives 0. The estimate
        /// breaks exactly at the control width, not at word boundaries, so wrapped text can take
        /// more lines than this returns.
        /// </summary>
        internal static Double CalculateHeightInLines(this Page page, Font font, String text, Single textControlWidth)
        {
            SizeF textSize = page.MeasureText(text, font);
            return Math.Ceiling(textSize.Width / textControlWidth); ;
        }
        /// <summary>
        /// Resolves a deployment template id to its display name. A null or DBNull field returns
        /// null and caches nothing. The cast requires the field value to be a boxed Int32.
        /// </summary>
        internal static async Task<String> FindDeployTemplateNameAsync(this Field deployTemplateIdField)
        {
            if (HasNullValue(deployTemplateIdField))
                return null;

            var deployTemplateId = (Int32)deployTemplateIdField.Value;
            String deployTemplateName;
            if (_deployTemplateNames.TryGetValue(deployTemplateId, out deployTemplateName))
                return deployTemplateName;

            // Because of ConfigureAwait(false), the rest of this method, including the dictionary
            // write, may run on a thread-pool thread rather than the caller's context.
            PatchDeployTemplate deployTemplate =
                await RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>()
                    .FindAsync(deployTemplateId, System.Threading.CancellationToken.None).ConfigureAwait(false);
            // A template the repository no longer finds is cached as an empty string, so later
            // calls for the same id return empty text without querying again.
            deployTemplateName = deployTemplate == null ? string.Empty : deployTemplate.Name.ToDeploymentTemplateName(deployTemplate.Uid);
            _deployTemplateNames[deployTemplateId] = deployTemplateName;

            return deployTemplateName;
        }
        /// <summary>
        /// Maps a machine group name taken from a report field to its presentation name. A null or
        /// DBNull field returns null, and a cached entry is returned before any repository call.
        /// </summary>
        internal static async Task<String> FindMachineGroupNameAsync(this Field machineGroupNameField)
        {
            if (HasNullValue(machineGroupNameField))
                return null;

            var machineGroupName = machineGroupNameField.Value.ToString();
            String foundName;
            if (_machineGroupNames.TryGetValue(machineGroupName, out foundName))
                return foundName;

            // Searches group summaries by name only, passing null for every other filter, and uses
            // the first match. Results are not filtered further, so if several summaries match,
            // the repository's ordering decides which one wins.
            ManagedGroupSummary machineGroup = (await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindSummariesAsync(null, null, null, machineGroupName, null, System.Threading.CancellationToken.None).ConfigureAwait(false)).FirstOrDefault();
            // When no group matches, the raw field text is cached and shown unchanged. Otherwise
            // the name is formatted together with the group's SystemGroupOrder.
            foundName = machineGroup == null ? machineGroupName : machineGroup.Name.ToMachineGroupName(machineGroup.SystemGroupOrder);
            _machineGroupNames[machineGroupName] = foundName;
            return foundName;
        }
        /// <summary>
        /// Same pattern as the deployment template lookup, against the scan template repository:
        /// null field gives null, a cache hit gives the stored name, and a missing template is
        /// cached as an empty string.
        /// </summary>
        internal static async Task<String> FindPatchScanTemplateNameAsync(this Field scanTemplateIdField)
        {
            if (HasNullValue(scanTemplateIdField))
                return null;

            var scanTemplateId = (Int32)scanTemplateIdField.Value;
            String scanTemplateName;
            if (_scanTemplateNames.TryGetValue(scanTemplateId, out scanTemplateName))
                return scanTemplateName;

            PatchScanTemplate scanTemplate = await RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>().FindAsync(scanTemplateId, System.Threading.CancellationToken.None).ConfigureAwait(false);
            scanTemplateName = scanTemplate == null ? string.Empty : scanTemplate.Name.ToScanTemplateName(scanTemplate.Uid);
            _scanTemplateNames[scanTemplateId] = scanTemplateName;

            return scanTemplateName;
        }
        /// <summary>
        /// Scales the byte count by the largest unit it strictly exceeds and prints at most two
        /// decimals in the current culture. For example, 1536 exceeds 1024, so it becomes 1536 /
        /// 1024 = "1.5 KB". Exactly 1024 is not strictly greater, so it prints "1024 B", and
        /// 1048576 prints "1024 KB". Zero and negative counts stay in bytes.
        /// </summary>
        internal static String FormatBytesForPresentation(this Int64 bytes)
        {
            Double divider;
            String magnitude = GetSizeMagnitude(bytes, out divider);
            return String.Format(CultureInfo.CurrentCulture, "{0:###0.##} {1}", bytes / divider, magnitude);
        }
        /// <summary>
        /// Maps a completion code to a localized message. NotSupported and
        /// CatalogOrItemNotSupported share the same text, and any code not listed, including values
        /// added to the enum later, yields an empty string.
        /// </summary>
        internal static String GetCompletionCodeResource(this CompletionCode deploymentState)
        {
            switch (deploymentState)
            {
                case CompletionCode.Success:
                    return Properties.Resources.PatchInstalled;

                case CompletionCode.AccessDenied:
                    return Properties.Resources.AccessDenied;

                case CompletionCode.AlreadyExists:
                    return Properties.Resources.FileAlreadyExists;

                case CompletionCode.LicenseExcludesFeature:
                    return Properties.Resources.LicenseExcludesFeature;

                case CompletionCode.LicenseExpired:
                    return Properties.Resources.LicenseExpired;

                case CompletionCode.LicenseSignatureFailed:
                    return Properties.Resources.LicenseSignatureUnverified;

                case CompletionCode.Failure:
                    return Properties.Resources.Failed;

                case CompletionCode.Invalid:
                    return Properties.Resources.Invalid;

                case CompletionCode.NotInstalled:
                    return Properties.Resources.PatchMissing;

                case CompletionCode.NotSpecified:
                    return Properties.Resources.NotSpecified;

                case CompletionCode.NotSupported:
                    return Properties.Resources.ItemNotSupported;

                case CompletionCode.CatalogSignatureInvalid:
                    return Properties.Resources.CatalogSignatureUnverified;

                case CompletionCode.CatalogInvalid:
                    return Properties.Resources.InvalidCatalog;

                case CompletionCode.CatalogOrItemNotSupported:
                    return Properties.Resources.ItemNotSupported;

                case CompletionCode.Exception:
                    return Properties.Resources.ScanFailed;

                case CompletionCode.NotInitialized:
                    return Properties.Resources.ScanUninitialized;

                case CompletionCode.Busy:
                    return Properties.Resources.ScanBusy;

                case CompletionCode.PendingReboot:
                    return Properties.Resources.DeploymentStatusPendingReboot;

                default:
                    return String.Empty;
            }
        }
        /// <summary>
        /// Prefers the message stored with the native code. Only when that message field is null or
        /// DBNull does it fall back to the unknown-status template filled with the code as an
        /// integer; a null code value converts to 0.
        /// </summary>
        internal static String GetDeploymentDetailStatus(this Field nativeCodeField, Field nativeCodeMessage)
        {
            return !HasNullValue(nativeCodeMessage)
              ? nativeCodeMessage.Value.ToString()
              : String.Format(CultureInfo.InvariantCulture, Properties.Resources.DeploymentReturnedUnknownStatus_1, Convert.ToInt32(nativeCodeField.Value, NumberFormatInfo.InvariantInfo));
        }
        /// <summary>
        /// Maps a deployment result to localized status text. The uninstall flag changes the
        /// wording only for Running, VerifiedMissing and VerifiedFixed. Every value not listed,
        /// including future enum members, returns an empty string, so callers see blank text rather
        /// than an error.
        /// </summary>
        internal static String GetDeploymentResource(Boolean uninstall, DeploymentResult status)
        {
            switch (status)
            {
                case DeploymentResult.Cancelled:
                    return Properties.Resources.DeploymentStatusUserCanceled;

                case DeploymentResult.None:
                    return Properties.Resources.DeploymentStatusNone;

                case DeploymentResult.Failed:
                    return Properties.Resources.DeploymentStatusFailed;

                case DeploymentResult.Copied:
                    return Properties.Resources.DeploymentStatusCopied;

                case DeploymentResult.Scheduled:
                    return Properties.Resources.DeploymentStatusScheduled;

                case DeploymentResult.Executing:
                    return Properties.Resources.DeploymentStatusExecuting;

                case DeploymentResult.Executed:
                    return Properties.Resources.DeploymentStatusExecuted;

                case DeploymentResult.DownloadingFiles:
                    return Properties.Resources.DownloadingFiles;

                case DeploymentResult.ExternalRebootRequested:
                    return Properties.Resources.ExternalRebootRequested;

                case DeploymentResult.FileDownloadComplete:
                    return Properties.Resources.FileDownloadComplete;

                case DeploymentResult.FileDownloadFailed:
                    return Properties.Resources.FileDownloadFailed;

                case DeploymentResult.FileDownloadStarted:
                    return Properties.Resources.FileDownloadStarted;

                case DeploymentResult.FileDownloadsComplete:
                    return Properties.Resources.FileDownloadsComplete;

                case DeploymentResult.FileDownloadsFailed:
                    return Properties.Resources.FileDownloadsFailed;

                // For an uninstall, Running is reported as vendor patches uninstalling; otherwise
                // it reads as a running deployment.
                case DeploymentResult.Running:
                    return uninstall ? Properties.Resources.VendorPatchesUninstalling : Properties.Resources.DeploymentRunning;

                case DeploymentResult.PendingReboot:
                    return Properties.Resources.DeploymentStatusPendingReboot;

                case DeploymentResult.Rebooted:
                    return Properties.Resources.Rebooted;

                // Succeeded maps to the uninstall-succeeded text whatever the uninstall flag is.
                case DeploymentResult.Succeeded:
                    return Properties.Resources.UninstallSucceeded;

                // The verification results flip meaning for an uninstall: VerifiedMissing reads as
                // uninstall succeeded and VerifiedFixed reads as uninstall failed, while an
                // install uses the plain verified-missing and verified-fixed texts.
                case DeploymentResult.VerifiedMissing:
                    return uninstall ? Properties.Resources.UninstallSucceeded : Properties.Resources.DeploymentStatusVerifiedMissing;

                case DeploymentResult.VerifiedFixed:
                    return uninstall ? Properties.Resources.UninstallFailed : Properties.Resources.DeploymentStatusVerifiedFixed;

                case DeploymentResult.UnableToVerify:
                    return Properties.Resources.DeploymentStatusUnableToVerify;

                // Canceled and Cancelled are separate enum members and map to different resource
                // strings, so the two must not be merged.
                case DeploymentResult.Canceled:
                    return Properties.Resources.DeploymentStatusCanceled;

                case DeploymentResult.CompleteNotVerified:
                    return Properties.Resources.DeploymentStatusCompleteNotVerified;

                case DeploymentResult.PendingRescan:
                    return Properties.Resources.DeploymentStatusPendingRescan;

                case DeploymentResult.MonitoringRescan:
                    return Properties.Resources.RescanInProgress;

                case DeploymentResult.InferredFixed:
                    return Properties.Resources.DeploymentStatusInferredFixed;

                case DeploymentResult.VirtualDeployStart:
                    return Properties.Resources.WaitForServer;

                case DeploymentResult.VirtualDeployStartSnap:
                    return Properties.Resources.InitializeVirtualDeployment;

                case DeploymentResult.VirtualDeployStartDisableNetwork:
                    return Properties.Resources.DisableNetwork;

                case DeploymentResult.VirtualDeployStartPowerOn:
                    return Properties.Resources.PowerOn;

                case DeploymentResult.VirtualDeployMonitor:
                    return Properties.Resources.MonitorStatus;

                case DeploymentResult.VirtualDeployEndPowerOff:
                    return Properties.Resources.PowerOff;

                case DeploymentResult.VirtualDeployEndEnableNetwork:
                    return Properties.Resources.EnableNetwork;

                case DeploymentResult.VirtualDeployEndEnableSysprep:
                    return Properties.Resources.EnableSysprep;

                case DeploymentResult.VirtualDeployEndSnap:
                    return Properties.Resources.TakeSnapshot;

                case DeploymentResult.VirtualDeployEndRevert:
                    return Properties.Resources.CleanupSnapshot;

                case DeploymentResult.VirtualDeployEndConvert:
                    return Properties.Resources.ConvertToTemplate;

                case DeploymentResult.PatchDownloadRetry:
                    return Properties.Resources.PatchDownloadRetry;

                case DeploymentResult.VirtualPackageMcHfxPactCreating:
                    return Properties.Resources.BuildingDeploymentPackager;

                case DeploymentResult.VirtualPackageMcHfxPactDeploying:
                    return Properties.Resources.DeployingPackages;

                case DeploymentResult.VirtualPackageMcHfxPactFinishedPendingReboot:
                    return Properties.Resources.FinishedPendingReboot;

                case DeploymentResult.StagedFileDownloaded:
                    return Properties.Resources.DownloadedFile;

                // errors
                case DeploymentResult.Error452UnableToConnect:
                    return Properties.Resources.Error452UnableToConnect;

                case DeploymentResult.Error453UnableToConnect:
                    return Properties.Resources.Error453UnableToConnect;

                case DeploymentResult.Error230GeneralNetworkError:
                    return Properties.Resources.Error230GeneralNetworkError;

                case DeploymentResult.NoRegistryAccess:
                    return Properties.Resources.NoRegistryAccess;

                case DeploymentResult.PlatformIsNonWindowsOrMissingFile:
                    return Properties.Resources.PlatformIsNotNT;

                case DeploymentResult.UnsupportedOperatingSystem:
                    return Properties.Resources.UnsupportedOperatingSystemServicePack;

                case DeploymentResult.NoAdminShareAccess:
                    return Properties.Resources.NoAdminShareAccess;

                case DeploymentResult.MachineNotFound:
                    return Properties.Resources.MachineNotFound;

                case DeploymentResult.CredentialsInvalidOrNoAdminAccess:
                    return Properties.Resources.CredentialsInvalid;

                case DeploymentResult.MachineFoundButIsNotListeningOn139Or445:
                    return Properties.Resources.MachineFoundButIsNotListeningOn139Or445;

                case DeploymentResult.UserNotAdministratorOrNoAdminShareAccess:
                    return Properties.Resources.NotAdministrator;

                case DeploymentResult.Error201NetworkProblem:
                    return Properties.Resources.Error201NetworkProblem;

                case DeploymentResult.MachineNotFoundOn139Or445IsFirewalled:
                    return Properties.Resources.MachineNotFoundOn139Or445IsFirewalled;

                case DeploymentResult.Error202NetworkOrSystemError:
                    return Properties.Resources.Error202NetworkOrSystemError;

                case DeploymentResult.UnknownCE:
                    return Properties.Resources.UnknownCE;

                case DeploymentResult.VirtualStart:
                    return Properties.Resources.VirtualDeploymentFailed;

                case DeploymentResult.VirtualMonitor:
                    return Properties.Resources.VirtualDeploymentInProgress;

                case DeploymentResult.VirtualDeployStartSnapErrorEaten:
                    return Properties.Resources.PreDeploySnapshotFailed;

                case DeploymentResult.VirtualDeployEndConvertErrorEaten:
                    return Properties.Resources.ConvertToVirtualMachineFailed;

                case DeploymentResult.VirtualPackageMcHfxPactFinishedPendingRebootOrStagedNightly:
                    return Properties.Resources.DeploymentFinished;

                // native codes
                case DeploymentResult.NativeError:
                    // NativeError and NativeInterpretedError both show the generic Error text.
                    // IsNativeErrorCode checks the same two values to suppress native code
                    // details.
                    return Properties.Resources.Error;

                case DeploymentResult.VirtualDeployStartDisableNetworkError:
                    return Properties.Resources.DisableNetworkFailed;

                case DeploymentResult.VirtualDeployStartPowerOnError:
                    return Properties.Resources.PowerOnFailed;

                case DeploymentResult.VirtualDeployStartInvalidHostCreds:
                    return Properties.Resources.InvalidHostCredentials;

                case DeploymentResult.VirtualDeployStartInvalidGuestCreds:
                    return Properties.Resources.InvalidGuestCredentials;

                case DeploymentResult.VmwareToolsNotRunning:
                    return Properties.Resources.VMwareToolsNotRunning;

                case DeploymentResult.VirtualMachineLocked:
                    return Properties.Resources.VirtualMachineLocked;

                case DeploymentResult.VirtualDeployEndPowerOffError:
                    return Properties.Resources.PowerOffFailed;

                case DeploymentResult.VirtualDeployEndEnableNetworkError:
                    return Properties.Resources.EnableNetworkFailed;
                case DeploymentResult.VirtualDeployEndEnableSysprepError:
                    return Properties.Resources.EnableSysprepFailed;

                case DeploymentResult.VirtualDeployEndSnapErrorEaten:
                    return Properties.Resources.TakeSnapshotPostDeployFailed;

                case DeploymentResult.VirtualDeployEndRevertErrorEaten:
                    return Properties.Resources.CleanupSnapshotRemovalFailed;

                case DeploymentResult.VirtualDeployEndConvertError:
                    return Properties.Resources.ConvertToTemplateFailed;

                case DeploymentResult.VirtualDeployFailedInvalidState:
                    return Properties.Resources.VirtualDeploymentFailedInvalidState;

                case DeploymentResult.VirtualDeployFailedExpirationTimeExceeded:
                    return Properties.Resources.VirtualDeploymentFailedExpirationTimeExceeded;

                case DeploymentResult.VirtualDeployFailedTimeExceeded:
                    return Properties.Resources.VirtualDeploymentFailedTimeExceeded;

                case DeploymentResult.NativeInterpretedError:
                    return Properties.Resources.Error;

                case DeploymentResult.NativeErrorOfflineDevicesNotSupported:
                    return Properties.Resources.OfflineOperatinsNotSupported;

                case DeploymentResult.NativeErrorVirtualServerConnectionFailed:
                    return Properties.Resources.UnableToConnectToVirtualServer;

                case DeploymentResult.NativeErrorVirtualMachineNotFound:
                    return Properties.Resources.UnableToFindVirtualMachine;

                case DeploymentResult.NativeErrorVirtualMachinePackageCreationError:
                    return Properties.Resources.ErrorCreatingDeploymentPackage;

                case DeploymentResult.NativeErrorFallbackDeployCanceledSuspendedVM:
                    return Properties.Resources.UnableToDeployToSuspendedVirtualMachine;

                case DeploymentResult.NativeErrorFallbackDeployCanceledOfflineVM:
                    return Properties.Resources.UnableToDeployToOfflineVirtualMachineUsingDistributionServers;

                case DeploymentResult.NativeErrorFallbackDeployCanceledLoginFailed:
                    return Properties.Resources.OnlineCredentialsAreNotAvailable;

                case DeploymentResult.PolicyCouldNotBeScheduled:
                    return Properties.Resources.FailedToSchedulePatchDeployment;

                case DeploymentResult.PatchCopyFailed:
                    return Properties.Resources.PatchCopyFailed;

                case DeploymentResult.TargetMachineOutOfDiskSpace:
                    return Properties.Resources.TargetMachineOutOfDiskSpace;

                case DeploymentResult.PatchRemovedDueToMissingFile:
                    return Properties.Resources.PatchRemovedDueToMissingFile;

                case DeploymentResult.KaymProhibited:
                    return Properties.Resources.NotLicensedToDeployPatch;

                case DeploymentResult.PatchLanguageNotAvailable:
                    return Properties.Resources.LanguageDownloadNotAvailable;

                case DeploymentResult.FileValidationFailed:
                    return Properties.Resources.FileValidationFailed;

                case DeploymentResult.FileNotFound:
                    return Properties.Resources.FileIsMissing;

                case DeploymentResult.LicenseExceeded:
                    return Properties.Resources.DeploymentLicensesExceeded;

                case DeploymentResult.VmwareMachineMismatch:
                    return Properties.Resources.MachineMismatch;

                case DeploymentResult.VmwareVmxCouldNotBeOpened:
                    return Properties.Resources.UnableToOpenVmxFile;

                case DeploymentResult.StagedDeploymentScheduled:
                    return Properties.Resources.StagedDeploymentScheduled;

                case DeploymentResult.StagedDeploymentScheduleFailed:
                    return Properties.Resources.FailedToScheduleStagedDeployment;

                // Unmapped results fall through to an empty string instead of throwing.
                default:
                    return String.Empty;
            }
        }
        /// <summary>
        /// Interprets a patch return code only when the field has a value and the deployment status
        /// is not one of the two native error results. In every other case it returns the NoData
        /// text, even if a code is present.
        /// </summary>
        internal static String GetDetailStatus(this Field nativeCodeField, DeploymentResult deploymentStatus)
        {
            if (!HasNullValue(nativeCodeField) && !IsNativeErrorCode(deploymentStatus))
            {
                var nativeCode = GetFieldValue(nativeCodeField);
                // The integer code is read as a PatchReturnCodes value. Only the two installed
                // states have their own text; any other number, for example 1603, is shown inside
                // the unknown-status template.
                switch ((PatchReturnCodes)nativeCode)
                {
                    case PatchReturnCodes.InstalledNoRebootRequired:
                        return Properties.Resources.Installed;

                    case PatchReturnCodes.InstalledRebootRequired:
                        return Properties.Resources.InstalledRebootRequired;

                    default:
                        return String.Format(CultureInfo.InvariantCulture, Properties.Resources.PatchReturnedUnknownStatus_1, nativeCode);
                }
            }

            return Properties.Resources.NoData;
        }
        /// <summary>
        /// Overload without a deployment status: it never interprets the code and only shows the
        /// raw value inside the unknown-status template, or NoData when the field is null or
        /// DBNull.
        /// </summary>
        internal static String GetDetailStatus(this Field nativeCodeField)
        {
            if (HasNullValue(nativeCodeField))
                return Properties.Resources.NoData;

            return String.Format(CultureInfo.InvariantCulture, Properties.Resources.PatchReturnedUnknownStatus_1,
                                 nativeCodeField.Value);
        }
        /// <summary>
        /// Takes the raw field value, not a Field. DBNull reads as false, and a boxed true is the
        /// only value that yields true; a null value is passed to Argument.NotNull first.
        /// </summary>
        internal static Boolean GetFieldBoolean(Object field)
        {
            Argument.NotNull(field, "field");

            return field != DBNull.Value && (Boolean?)field == true;
        }
        /// <summary>
        /// A null Field gives an empty string, and null or DBNull values also come back empty
        /// through the shared date formatter. Otherwise the value is shown as a local short date
        /// and time without seconds.
        /// </summary>
        internal static String GetFieldDate(this Field field)
        {
			return field != null ? ToDateTimeNoSecondsString(field.Value) : String.Empty;
        }
        /// <summary>
        /// Normalizes DBNull to null, so callers only have to test for null.
        /// </summary>
        internal static Object GetFieldObject(this Field field)
        {
            Argument.NotNull(field, "field");

            return (field.Value != DBNull.Value && field.Value != null) ? field.Value : null;
        }
        /// <summary>
        /// A value that reads as true maps to Product; false, null and DBNull all map to Service,
        /// so a missing flag is treated as service level.
        /// </summary>
        internal static PatchLevel GetFieldPatchLevelType(this Field field)
        {
            switch (field.Value != DBNull.Value && field.Value != null ? GetFieldBoolean(field.Value) : false)
            {
                case false:
                    return PatchLevel.Service;
                default:
                    return PatchLevel.Product;
            }
        }
        /// <summary>
        /// Returns the value's text, or null when the value is null or DBNull.
        /// </summary>
        internal static String GetFieldString(this Field field)
        {
            Argument.NotNull(field, "field");

            return (field.Value != DBNull.Value && field.Value != null) ? field.Value.ToString() : null;
        }
        /// <summary>
        /// Same as the one-argument overload, but returns the given default instead of null for a
        /// missing value.
        /// </summary>
        internal static String GetFieldString(this Field field, String defaultValue)
        {
            Argument.NotNull(field, "field");

            return (field.Value != DBNull.Value && field.Value != null) ? field.Value.ToString() : defaultValue;
        }
        /// <summary>
        /// Converts any convertible value to Int32 with invariant formatting, so the string "42"
        /// and a boxed long 42 both give 42. Null and DBNull give 0, which callers cannot tell
        /// apart from a real zero.
        /// </summary>
        internal static Int32 GetFieldValue(this Object value)
        {
            return value != DBNull.Value && value != null ? Convert.ToInt32(value, NumberFormatInfo.InvariantInfo) : 0;
        }
        /// <summary>
        /// Field overload of the conversion above: null and DBNull become 0 after Argument.NotNull
        /// checks the field itself.
        /// </summary>
        internal static Int32 GetFieldValue(this Field field)
        {
            Argument.NotNull(field, "field");

            return field.Value != DBNull.Value && field.Value != null ? Convert.ToInt32(field.Value, NumberFormatInfo.InvariantInfo) : 0;
        }
        /// <summary>
        /// Builds the machine FilterItem fragment. Only smachName's dsRequiredSort flag changes
        /// with the argument, so passing true makes GetSqlOrderByClause sort by machine name and
        /// false leaves machine columns out of the ORDER BY.
        /// </summary>
        internal static String GetMachineFiltering(Boolean requireMachineNameSort)
        {
            return
                "<FilterItem dsName=\"smachDomainName\"  dsAllowFilter=\"1\" />\n" +
                                " <FilterItem dsName=\"ipAddress\"  dsAllowFilter=\"1\" />\n" +
                                " <FilterItem dsName=\"smachName\"  dsAllowFilter=\"1\" dsRequiredSort=\"" + (requireMachineNameSort ? "1" : "0") + "\" />\n" +
                                " <FilterItem dsName=\"mmDescription\"  dsAllowFilter=\"1\" />\n" +
                                " <FilterItem dsName=\"smachNotFoundReasonErrorNum\"  dsAllowFilter=\"1\" />\n" +
                                " <FilterItem dsName=\"smachServerType\"  dsAllowFilter=\"1\" />\n" +
                                " <FilterItem dsName=\"mmOSID\"  dsAllowFilter=\"1\" />\n";
        }
        internal static String GetMachineTitleString(this FieldCollection fields)
        {
            Argument.NotNull(fields, "fields");

            String machineName = GetFieldString(fields["smachName"]);
            String machineDomain = GetFieldString(fields["smachDomainName"]);
            var ipAddressBytes = (Byte[])GetFieldObject(fields["ipAddress"]);
            // The IPAddress constructor accepts only 4-byte (IPv4) or 16-byte (IPv6) arrays, so
            // the ipAddress field must hold bytes of one of those lengths.
            var machineAddress = string.IsNullOrEmpty(machineName) ? (ipAddressBytes != null ? new IPAddress(ipAddressBytes).ToString() : "Unknown") : (ipAddressBytes == null ? machineName : string.Format(CultureInfo.InvariantCulture, "{0} ({1})", machineName, new IPAddress(ipAddressBytes)));
            return String.IsNullOrEmpty(machineDomain) ? machineAddress : String.Format(CultureInfo.InvariantCulture, "{0}\\{1}", machineDomain, machineAddress);
        }
        /// <summary>
        /// Severity and annotation are always filterable but never required sorts. Bulletin id and
        /// Q numbers become required sorts only when requested, and both are flagged together, so
        /// GetSqlOrderByClause orders by bulletin first, then Q numbers.
        /// </summary>
        internal static String GetPatchFiltering(Boolean requireBulletinAndQNumberSort)
        {
            var filterItems = "<FilterItem dsName=\"pspplMSSeverity\"  dsAllowFilter=\"1\" />\n" +
                                      " <FilterItem dsName=\"pspplAnnotation\"  dsAllowFilter=\"1\" />\n";

            if (requireBulletinAndQNumberSort)
                filterItems += "<FilterItem dsName=\"patchBulletinID\"  dsAllowFilter=\"1\" dsRequiredSort=\"1\"/>\n" +
                               " <FilterItem dsName=\"patchQNumbers\"  dsAllowFilter=\"1\" dsRequiredSort=\"1\"/>\n";
            else
                filterItems += "<FilterItem dsName=\"patchBulletinID\"  dsAllowFilter=\"1\" />\n" +
                               " <FilterItem dsName=\"patchQNumbers\"  dsAllowFilter=\"1\" />\n";

            return filterItems;
        }
        /// <summary>
        /// Reads the bulletin id, Q numbers and level from the current record to build a display
        /// id.
        /// </summary>
        internal static String GetPatchIds(this FieldCollection fieldCollection)
        {
            Argument.NotNull(fieldCollection, "fieldCollection");

            String patchBulletinId = GetFieldString(fieldCollection["patchBulletinID"]);
            var patchQNumbers = GetFieldString(fieldCollection["patchQNumbers"]);
            var patchLevel = GetFieldString(fieldCollection["patchLevel"]);
            // The level is compared as text. When it equals "2", only the bulletin id is shown;
            // every other level, including a missing one, combines the bulletin id with the Q
            // numbers.
            return patchLevel == "2" ? patchBulletinId : GetPatchIds(patchBulletinId, patchQNumbers);
        }
        /// <summary>
        /// Joins the two ids with two spaces. For example, "B1" and "Q1" give "B1  Q1". An empty or
        /// null bulletin id returns the Q numbers alone, which may themselves be null.
        /// </summary>
        internal static String GetPatchIds(this String patchBulletinId, String patchQNumbers)
        {
            return String.IsNullOrEmpty(patchBulletinId) ? patchQNumbers : patchBulletinId + "  " + patchQNumbers;
        }
        /// <summary>
        /// Picks the cached icon for a patch item type. WarningMissingVerification uses the
        /// product-level icon only when the level is Product, and the yellow warning icon for any
        /// other level, including the Undefined default. Types without an entry, such as
        /// SpecialWarningProduct, return null, so callers must handle a missing image.
        /// </summary>
        internal static Image GetPatchStatusImage(this ItemType itemType, PatchLevel patchLevel = PatchLevel.Undefined)
        {
            switch (itemType)
            {
                case ItemType.MissingPatch:
                    return _imageCache[2];

                case ItemType.LosingPatches:
                case ItemType.SpecialWarning:
                    return _imageCache[1];

                case ItemType.PatchInstalled:
                    return _imageCache[0];

                case ItemType.WarningMissingVerification:
                    if (patchLevel == PatchLevel.Product)
                        return _imageCache[3];

                    return _imageCache[4];

                case ItemType.EffectivelyInstalled:
                    return _imageCache[5];

                default:
                    return null;
            }
        }
        /// <summary>
        /// Icon for a computed install state. The two yellow states share the info icon, the orange
        /// state uses the warning icon, and any unlisted state returns null.
        /// </summary>
        internal static Image GetPatchStatusImage(this InstallState installState)
        {
            switch (installState)
            {
                case InstallState.GreenEffectiveEntitled:
                    return _imageCache[5];
                case InstallState.YellowInformational:
                case InstallState.YellowActionableInformational:
                    return _imageCache[1];
                case InstallState.RedPatchMissing:
                    return _imageCache[2];
                case InstallState.OrangeActionableAttention:
                    return _imageCache[4];
                case InstallState.GreenPatchInstalled:
                    return _imageCache[0];
                default:
                    return null;
            }
        }
        /// <summary>
        /// Matches display strings instead of enums, comparing against the localized resources.
        /// This only works on text produced in the same UI culture. A Warning item whose level text
        /// equals the localized Yes gets the product-level icon; any other level text gets the
        /// yellow warning icon.
        /// </summary>
        internal static Image GetPatchStatusImage(this String itemType, String patchLevel)
        {
            if (itemType == Properties.Resources.PatchInstalled)
                return _imageCache[0];
            else if (itemType == Properties.Resources.Informational)
                return _imageCache[1];
            else if (itemType == Properties.Resources.MissingPatch)
                return _imageCache[2];
            else if (itemType == Properties.Resources.Warning)
                return patchLevel == Properties.Resources.Yes ? _imageCache[3] : _imageCache[4];
            else if (itemType == Properties.Resources.EffectivelyInstalled)
                return _imageCache[5];
            else
                return null;
        }
        /// <summary>
        /// Localized text for an item type. WarningMissingVerification at product level and
        /// SpecialWarningProduct share the missing-product-level text. LosingPatches and other
        /// unlisted types yield an empty string.
        /// </summary>
        internal static String GetPatchStatusText(this ItemType itemType, PatchLevel patchLevel)
        {
            switch (itemType)
            {
                case ItemType.WarningMissingVerification:
                    if (patchLevel == PatchLevel.Product)
                        return Properties.Resources.MissingProductLevel;

                    return Properties.Resources.Warning;

                case ItemType.SpecialWarning:
                    return Properties.Resources.InformationalItem;

                case ItemType.PatchInstalled:
                    return Properties.Resources.PatchInstalled;

                case ItemType.MissingPatch:
                    return Properties.Resources.MissingPatch;

                case ItemType.EffectivelyInstalled:
                    return Properties.Resources.EffectivelyInstalled;
                case ItemType.SpecialWarningProduct:
                    return Properties.Resources.MissingProductLevel;

                default:
                    return String.Empty;
            }
        }
        /// <summary>
        /// Text for an install state. The yellow informational states have icons in the image
        /// overload but return an empty string here.
        /// </summary>
        internal static String GetPatchStatusText(this InstallState installState)
        {
            switch (installState)
            {
                case InstallState.OrangeActionableAttention:
                    return Properties.Resources.Warning;
                case InstallState.GreenPatchInstalled:
                    return Properties.Resources.Installed;
                case InstallState.RedPatchMissing:
                    return Properties.Resources.MissingPatch;
                case InstallState.GreenEffectiveEntitled:
                    return Properties.Resources.EffectivelyInstalled;
                default:
                    return String.Empty;
            }
        }
        /// <summary>
        /// Null or DBNull patch types give null. Linux patch scans read the number as a PatchType
        /// and use its Linux wording; every other scan type reads it as a PatchCategory, so the
        /// same number can mean different things depending on the scan type.
        /// </summary>
        internal static String GetPatchType(this ScanType scanType, Field patchType)
        {
            return HasNullValue(patchType)
              ? null
              : scanType != ScanType.LINUXPatchScan
                  ? ((PatchCategory)GetFieldValue(patchType.Value)).ToPatchCategoryString()
                  : ((PatchType)GetFieldValue(patchType.Value)).NixPatchType();
        }
        /// <summary>
        /// Only a boxed Int32 is treated as a culture identifier and turned into a presentation
        /// culture name. Null, DBNull and any other type, such as a string or a long, give an empty
        /// string.
        /// </summary>
        internal static String GetRegionLanguageAbbreviation(this Field field)
        {
            Argument.NotNull(field, "field");

            if (field.Value == null || field.Value == DBNull.Value)
                return String.Empty;

            if(field.Value is int)
            {
                var val = (int)field.Value;
                return ControllerExtensions.FindPresentationCultureName(val);
            }
            return String.Empty;
        }
        /// <summary>
        /// Builds a scanned-on line from the record's ScanDate and ScanUser columns. The date is
        /// formatted first and then inserted, together with the user, into the scanned-by template.
        /// When the date is DBNull but a user exists, the template still runs with an empty date.
        /// </summary>
        internal static String GetScannedDisplayString(this FieldCollection fieldCollection)
        {
            Argument.NotNull(fieldCollection, "fieldCollection");

			String scanTitle = String.Empty;
			if (fieldCollection["ScanDate"].Value != DBNull.Value)
				scanTitle += ToDateTimeNoSecondsString(fieldCollection["ScanDate"].Value);
			if (fieldCollection["ScanUser"].Value != DBNull.Value)
				scanTitle = String.Format(CultureInfo.CurrentCulture, Properties.Resources.TargetScannedByUser_2, scanTitle, GetFieldString(fieldCollection["ScanUser"]));
            return scanTitle;
        }
        /// <summary>
        /// Trims the scan name and falls back to the generic Scan resource when it is empty or only
        /// whitespace. A date is appended after a single space only when one is present. For
        /// example, "  Weekly " plus a date gives "Weekly " followed by the local short date and
        /// time.
        /// </summary>
        internal static string GetScanTitle(this string scanName, object scanDate)
        {
            Argument.NotNull(scanName, nameof(scanName));
            scanName = scanName.Trim();

            var scanTitle = new StringBuilder();
            scanTitle.Append(string.IsNullOrEmpty(scanName) ? Properties.Resources.Scan : scanName);

            if (scanDate == null || scanDate == DBNull.Value)
            {
                return scanTitle.ToString();
            }

            scanTitle.Append(' ');
            scanTitle.Append(ToDateTimeNoSecondsString(scanDate));

            return scanTitle.ToString();
        }
        /// <summary>
        /// Null or DBNull severities give null; otherwise the number is read as a PatchSeverity and
        /// turned into its display text.
        /// </summary>
        internal static String GetSeverity(this Field vendorSeverityField)
        {
            return !HasNullValue(vendorSeverityField) ? (((PatchSeverity)GetFieldValue(vendorSeverityField.Value)).SeverityToString()) : null;
        }
        /// <summary>
        /// Lightning icon per severity. Unlike the status icon helpers, an undefined severity value
        /// throws ArgumentOutOfRangeException instead of returning null.
        /// </summary>
        internal static Image GetSeverityImageResource(this PatchSeverity severity)
        {
            switch (severity)
            {
                case PatchSeverity.Critical:
                    return _imageCache[6];

                case PatchSeverity.Important:
                    return _imageCache[7];

                case PatchSeverity.Low:
                    return _imageCache[8];

                case PatchSeverity.Moderate:
                    return _imageCache[9];

                case PatchSeverity.NotRated:
                    return _imageCache[10];

                default:
                    throw new ArgumentOutOfRangeException("severity", severity, Properties.Resources.InvalidSeverity);
            }
        }
        /// <summary>
        /// Every id that matches none of the four ReportMsSeverity values, including any unrated or
        /// unknown id, is shown as not rated.
        /// </summary>
        internal static String GetSeverityResourceFromKey(this Int32 severityId)
        {
            switch (severityId)
            {
                case (int)ReportMsSeverity.Critical:
                    return Properties.Resources.SeverityCritical;

                case (int)ReportMsSeverity.Important:
                    return Properties.Resources.SeverityImportant;

                case (int)ReportMsSeverity.Moderate:
                    return Properties.Resources.SeverityModerate;

                case (int)ReportMsSeverity.Low:
                    return Properties.Resources.SeverityLow;

                default:
                    return Properties.Resources.SeverityNotRated;
            }
        }
        /// <summary>
        /// Turns the FilterItem entries flagged dsRequiredSort="1" into a comma-separated sort
        /// list, optionally prefixed with ORDER BY. For example, items pdID with sort type ASC and
        /// smachName with sort type DESC give "ORDER BY pdID ASC, smachName DESC". Null or empty
        /// input, or input with no flagged items, returns an empty string.
        /// </summary>
        internal static String GetSqlOrderByClause(this String xmlAvailableCriteriaFields, Boolean includeKeyword)
        {
            if (String.IsNullOrEmpty(xmlAvailableCriteriaFields))
                return String.Empty;

            // Both the document and the reader have XmlResolver set to null, so no external DTD or
            // entity is fetched while loading.
            var retXmlDoc = new XmlDocument { XmlResolver = null };

            using (var stringReader = new StringReader(xmlAvailableCriteriaFields))
                using (var xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { XmlResolver = null }))
                    retXmlDoc.Load(xmlReader);

            var orderBy = new StringBuilder();

            // Only FilterItem elements under ReportMetadata/FilterItems are examined, so fragments
            // from the filtering helpers must be wrapped in that structure. A FilterItem without
            // dsRequiredSortType gets an empty string from GetAttribute, so its entry becomes the
            // column name followed by a space.
            XmlNodeList filterItems = retXmlDoc.SelectNodes("ReportMetadata/FilterItems/FilterItem[@dsRequiredSort='1']");
            if (filterItems != null)
                foreach (XmlElement ele in filterItems)
                    orderBy.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}, ", ele.GetAttribute("dsName"), ele.GetAttribute("dsRequiredSortType"));

            // Drops the trailing ", " left by the last appended entry.
            if (orderBy.Length > 0)
                orderBy.Remove(orderBy.Length - 2, 2);

            if (orderBy.Length == 0)
                return String.Empty;

            return includeKeyword ? "ORDER BY " + orderBy : orderBy.ToString();
        }
        /// <summary>
        /// With a user, the scanned-by template is filled with invariant formatting using the user
        /// and the local date. Without a user, only the date text is returned, which is empty when
        /// the date is missing.
        /// </summary>
        internal static String GetUserDateString(this String scanUser, Object scanDate)
        {
            return !String.IsNullOrEmpty(scanUser) ? String.Format(CultureInfo.InvariantCulture, Properties.Resources.ScannedByFormated, scanUser, ToDateTimeNoSecondsString(scanDate)) : ToDateTimeNoSecondsString(scanDate);
        }
        /// <summary>
        /// True for a null field, a null value, or DBNull. This is the missing-value test used by
        /// most helpers here.
        /// </summary>
        internal static Boolean HasNullValue(this Field field)
        {
            return field?.Value == null || field.Value == DBNull.Value;
        }
        /// <summary>
        /// Unlike HasNullValue, this treats DBNull as a value and returns true for it; only a null
        /// field or a null value gives false.
        /// </summary>
        internal static Boolean HasValue(this Field field)
        {
            return field?.Value != null;
        }
        /// <summary>
        /// Only NativeError and NativeInterpretedError count as native error results;
        /// GetDetailStatus uses this check to hide native return codes.
        /// </summary>
        internal static Boolean IsNativeErrorCode(DeploymentResult deploymentResult)
        {
            return deploymentResult == DeploymentResult.NativeInterpretedError || deploymentResult == DeploymentResult.NativeError;
        }
        /// <summary>
        /// Creates a file name for the report title with a .pdf extension, passing null as the
        /// first argument to the file utility.
        /// </summary>
        internal static Task<String> MakePdfFileNameAsync(String reportTitle)
        {
            return FileUtilities.CreateFileNameAsync(null, reportTitle, ".pdf");
        }
        /// <summary>
        /// Fills two text boxes describing the before-install or after-install reboot settings of a
        /// deployment record. The target box always gets the reboot heading, and the details box
        /// gets a multi-line description built from the pdReboot* columns. When the When value is
        /// null, the details are left empty.
        /// </summary>
        internal static void RebootRules(TextBox target, TextBox targetDetails, FieldCollection fields)
        {
            Argument.NotNull(target, "target");
            Argument.NotNull(fields, "fields");

            target.Text = Properties.Resources.RebootTarget;
            var sb = new StringBuilder();
            // The side is chosen from the control name. Only "txtRestartBefore" reads the Before
            // columns; any other name reads the After columns, so renaming that control silently
            // switches it to the After settings.
            var fieldAdjust = target.Name == "txtRestartBefore" ? "Before" : "After";

            // The When value selects the opening line: 0 means do not reboot, 2 reboot at a time,
            // and 3 reboot at the next occurrence. Any other value, such as 1, adds no opening
            // line but still goes through the detail block below.
            if (fields["pdReboot" + fieldAdjust + "When"].Value != null)
            {
                switch (Convert.ToInt32(fields["pdReboot" + fieldAdjust + "When"].Value, NumberFormatInfo.InvariantInfo))
                {
                    case 0:     // None
                        sb = new StringBuilder(Properties.Resources.Donotreboottarget);
                        sb.Append('\n');
                        break;
                    case 2:     // Optional
                        // Both the optional and the next-occurrence lines read
                        // pdRebootAfterEarliestTime, whichever side fieldAdjust selects.
                        sb = new StringBuilder(String.Format(CultureInfo.CurrentCulture, Properties.Resources.RebootAt_1, ToLongTimeString(fields["pdRebootAfterEarliestTime"].Value)));
                        sb.Append('\n');
                        break;
                    case 3:     // Next Occurrence
                        sb = new StringBuilder(String.Format(CultureInfo.CurrentCulture, Properties.Resources.RebootAtNextOccurrence_1, ToDateTimeWithSecondsString(fields["pdRebootAfterEarliestTime"].Value)));
                        sb.Append('\n');
                        break;
                }

                // Every non-zero When value adds the force-reboot rule, the safe-option lines and
                // the dialog timer line. With 0, only the do-not-reboot line is shown.
                if (Convert.ToInt32(fields["pdReboot" + fieldAdjust + "When"].Value, NumberFormatInfo.InvariantInfo) != 0)
                {
                    // The force rule prefers a latest time over a maximum-minutes count. If
                    // neither is set, or the minutes are zero or negative, the do-not-reboot
                    // display message is appended instead.
                    if (fields["pdReboot" + fieldAdjust + "LatestTime"].Value != null && !String.IsNullOrEmpty(fields["pdReboot" + fieldAdjust + "LatestTime"].Value.ToString()))
                        sb.AppendFormat(CultureInfo.CurrentCulture, "{0} \n", String.Format(CultureInfo.CurrentCulture, Properties.Resources.ForceRebootBy_1, ToDateTimeWithSecondsString(fields["pdReboot" + fieldAdjust + "LatestTime"].Value)));
                    else if (fields["pdReboot" + fieldAdjust + "MaxMinutes"].Value != null && Convert.ToInt32(fields["pdReboot" + fieldAdjust + "MaxMinutes"].Value, NumberFormatInfo.InvariantInfo) > 0)
                        sb.AppendFormat(CultureInfo.CurrentCulture, "{0} \n", String.Format(CultureInfo.CurrentCulture, Properties.Resources.ForceRebootInMinutes_1, fields["pdReboot" + fieldAdjust + "MaxMinutes"].Value));
                    else
                        sb.Append(Properties.Resources.DisplayMessageDoNotReboot);

                    // SafeOptions is a bit mask: 1 allows extending, 2 allows cancelling the
                    // timeout, 4 allows cancelling the reboot, 8 disables the timeout, and 16
                    // shuts down instead of restarting. For example, 5 sets the extend and
                    // cancel-reboot lines. The lines are appended in bit order.
                    var safeOptions = Convert.ToInt32(fields["pdReboot" + fieldAdjust + "SafeOptions"].Value, NumberFormatInfo.InvariantInfo);
                    var optionExtend = (safeOptions & 1) == 1;
                    var optionTimeout = (safeOptions & 2) == 2;
                    var optionCancelReboot = (safeOptions & 4) == 4;
                    var optionNoTimeout = (safeOptions & 8) == 8;
                    var optionShutdown = (safeOptions & 16) == 16;

                    if (optionExtend)
                        sb.AppendFormat(CultureInfo.CurrentCulture, "{0} \n", String.Format(CultureInfo.CurrentCulture, Properties.Resources.AllowExtendMinutes_1, fields["pdReboot" + fieldAdjust + "ExtendMinutes"].Value));

                    if (optionTimeout)
                        sb.Append(Properties.Resources.AllowCancelTimeout);

                    if (optionCancelReboot)
                        sb.Append(Properties.Resources.AllowCancelReboot);

                    if (optionNoTimeout)
                        sb.Append(Properties.Resources.NoTimeOut);

                    if (optionShutdown)
                        sb.Append(Properties.Resources.ShutdownNoRestart);

                    // The initial reboot timer line appears only when a latest time is set and the
                    // initial minutes are present and greater than zero.
                    if (fields["pdReboot" + fieldAdjust + "LatestTime"].Value != null && !String.IsNullOrEmpty(fields["pdReboot" + fieldAdjust + "LatestTime"].Value.ToString()) &&
                        fields["pdReboot" + fieldAdjust + "InitialMinutes"].Value != null && !String.IsNullOrEmpty(fields["pdReboot" + fieldAdjust + "InitialMinutes"].Value.ToString()) && Convert.ToInt32(fields["pdReboot" + fieldAdjust + "InitialMinutes"].Value, NumberFormatInfo.InvariantInfo) > 0)
                        sb.AppendFormat(CultureInfo.CurrentCulture, "{0} \n", String.Format(CultureInfo.CurrentCulture, Properties.Resources.StartRebootTimer, fields["pdReboot" + fieldAdjust + "InitialMinutes"].Value));

                    // The default dialog timer line is always the last line for non-zero When
                    // values, filled with the raw DlgSeconds value.
                    sb.AppendFormat(CultureInfo.CurrentCulture, "{0} \n", String.Format(CultureInfo.CurrentCulture, Properties.Resources.DisplayDefaultRebootTimer_1, fields["pdReboot" + fieldAdjust + "DlgSeconds"].Value));
                }
            }

            // Writes the details even when empty, clearing any text left from a previous record.
            targetDetails.Text = sb.ToString();
        }
        /// <summary>
        /// Lets the section document store rendered pages in the user's temp folder instead of
        /// keeping them all in memory.
        /// </summary>
        internal static void SetCacheSettings(this SectionDocument reportDocument)
        {
            reportDocument.CacheToDisk = true;
            reportDocument.CacheToDiskLocation = Path.GetTempPath();
        }
        /// <summary>
        /// Maps the flag to Always or Never, so a hidden item is removed from the layout rather
        /// than only made invisible.
        /// </summary>
        internal static void SetVisibility(this LayoutControlItem item, Boolean visible)
        {
            Argument.NotNull(item, "item");

            item.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }
        /// <summary>
        /// Local short date and time without seconds ("g"). Null and DBNull give an empty string.
        /// </summary>
        internal static String ToDateTimeNoSecondsString(this Object assumedUtcDateValue)
        {
            return FormatAssumedDateTimeValue(assumedUtcDateValue, "g");
        }
        /// <summary>
        /// Local date and time including seconds ("G").
        /// </summary>
        internal static String ToDateTimeWithSecondsString(Object assumedUtcDateValue)
        {
            return FormatAssumedDateTimeValue(assumedUtcDateValue, "G");
        }
        /// <summary>
        /// Local long time only ("T").
        /// </summary>
        internal static String ToLongTimeString(Object assumedUtcDateValue)
        {
            return FormatAssumedDateTimeValue(assumedUtcDateValue, "T");
        }
        /// <summary>
        /// Local short date only ("d").
        /// </summary>
        internal static String ToShortDateString(this Object assumedUtcDateValue)
        {
            return FormatAssumedDateTimeValue(assumedUtcDateValue, "d");
        }
        /// <summary>
        /// Runs the PDF export on a background task with no cancellation. A telemetry operation
        /// named from the report title and page count, for example "exportReport.Patches.12_pages",
        /// wraps the export. The report must already be rendered, because its page count is read
        /// when the name is built.
        /// </summary>
        internal static Task WritePdfToFileAsync(this ReportResult reportResult, String filepath)
        {
            return ThreadingExtensions.Run(() =>
                                             {
                                                 using (TelemetryTracker.StartOperation(string.Format(CultureInfo.InvariantCulture, "exportReport.{0}.{1}_pages", reportResult.Title, reportResult.Report.ReportDocument.Pages.Count)))
                                                 {
                                                     ReportRunner.ExportPdf(reportResult.Report, filepath);
                                                 }
                                             }, System.Threading.CancellationToken.None);
        }
        private static String FormatAssumedDateTimeValue(Object assumedUtcDateValue, String format)
        {
            if (assumedUtcDateValue == null || assumedUtcDateValue == DBNull.Value)
                return String.Empty;

            try
            {
                // ToLocalTime shifts values whose Kind is Utc or Unspecified and leaves Local
                // values unchanged. A stored value that is already local time is therefore shifted
                // a second time unless its Kind is Local.
                var localTime = Convert.ToDateTime(assumedUtcDateValue, DateTimeFormatInfo.InvariantInfo).ToLocalTime();
                return localTime.ToString(format, DateTimeFormatInfo.CurrentInfo);
            }
            catch (FormatException ex)
            {
                Trace.Out().Warning("Problem converting '{0}' to DateTime: {1}", assumedUtcDateValue, ex);
                return assumedUtcDateValue.ToString();
            }
        }
        /// <summary>
        /// Returns the unit label and, through divider, the number of bytes in that unit, testing
        /// from the largest unit down. Each test is strictly greater-than, so a size exactly at a
        /// boundary falls to the next smaller unit.
        /// </summary>
        private static String GetSizeMagnitude(Int64 size, out Double divider)
        {
            // The long literals keep 1024^4 and 1024^3 from overflowing Int32 arithmetic before
            // the comparison.
            if (size > 1024L * 1024 * 1024 * 1024)      // TB
            {
                divider = 1024.0 * 1024 * 1024 * 1024;
                return "TB";
            }
            if (size > 1024L * 1024 * 1024)         // GB
            {
                divider = 1024.0 * 1024 * 1024;
                return "GB";
            }
            if (size > 1024 * 1024)         // MB
            {
                divider = 1024.0 * 1024;
                return "MB";
            }
            if (size > 1024)                // KB
            {
                divider = 1024.0;
                return "KB";
            }
            // Sizes of 1024 or less, including zero and negatives, stay in bytes with a divider of
            // 1.
            divider = 1;
            return "B";
        }
    }
}
