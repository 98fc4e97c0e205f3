/*
 * Maps domain values such as machines, deployment states, patch flags, credentials, operations and
 * template ids to the SvgImage icons that forms display. Each extension method either switches on
 * the value or looks it up in one of the private static tables at the end of the class, and
 * returns a fixed fallback icon when no case or entry matches. The deployment status methods chain
 * together: GetStatusImage picks a state and then calls one of the two ToStatusImage overloads.
 * Those overloads read _imageDescriptorCache and _deploymentStateSequenceCache, so those tables
 * must keep the keys and the order the methods depend on. Nothing is mutated after type
 * initialization, so the tables are shared read-only state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils.Svg;
using MELRERO.BusinessObjects.Patch;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.PowerStatus;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Logging;
using MELRERO.Engines;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Protect.Forms.Deploy;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.Virtual.Vim;
using ToolsVersionStatus = MELRERO.Data.Protect.Machines.VirtualMachines.ToolsVersionStatus;

namespace MELRERO.Protect.Forms
{
    public static class ImageExtensions
    {
        /// <summary>
        /// Picks the icon for a machine's name cell. Container-like machine types win first. Then
        /// any machine that has a virtual machine gets the hosted icon. Only after both checks is
        /// the operating system icon chosen. The first three cases hold the same pairs as
        /// _machineNameImage, which ToImage(MachineType) reads, so the two mappings have to be
        /// changed together.
        /// </summary>
        internal static SvgImage GetMachineNameImage(this UI.Controllers.Machines.Machine machine)
        {
            switch (machine.MachineType)
            {
                case MachineType.VirtualServerHost:
                    return UI.UserControls.SvgImages.VMTemplate;
                case MachineType.Container:
                    return UI.UserControls.SvgImages.VirtualMachine;
                case MachineType.FolderView:
                    return UI.UserControls.SvgImages.FolderBlue;
            }

            // This runs after the type switch, so a hosted machine of a listed type still gets its
            // type icon.
            if (machine.HasVirtualMachine)
            {
                return UI.UserControls.SvgImages.OnlineHosted;
            }

            return GetOnlineImage(machine.OperatingSystemTypeValue);
        }

        /// <summary>
        /// The order of the checks sets the priority. A Schedule operation state wins even when
        /// currentStatus is null. A null status gives the NotSelected icon. A ChildParent result
        /// code shows as aborted whatever the operation state is. The patches list is read only
        /// when the operation state is Complete.
        /// </summary>
        internal static SvgImage GetStatusImage(this MachineDeploymentStatus currentStatus, DeploymentState operationState, IReadOnlyList<DeploymentTrackingInfo> patches)
        {
            if (operationState == DeploymentState.Schedule)
            {
                return DeploymentState.Schedule.ToStatusImage();
            }
            if (currentStatus == null)
            {
                return DeploymentState.NotSelected.ToStatusImage();
            }
            // currentStatus is known to be non-null from here on, so its Code can be read safely
            // in the rest of the method.
            if (currentStatus.Code == DeploymentResult.ChildParent)
            {
                return DeploymentState.Aborted.ToStatusImage();
            }
            if (operationState == DeploymentState.Complete)
            {
                // Counts the patches whose overall state is Aborted. For example, 3 aborted out of
                // 3 gives the Aborted icon, and 1 out of 3 gives the Schedule (information) icon.
                // With an empty list the count is 0, which equals Count, so the result is also the
                // Aborted icon.
                var count = patches.Count(p => p.OverallState == DeploymentState.Aborted);
                if (count == patches.Count)
                {
                    return DeploymentState.Aborted.ToStatusImage();
                }
                if (count > 0)
                {
                    return DeploymentState.Schedule.ToStatusImage();
                }
            }
            // Falls through to the sequence-array overload. A ScheduledForLater result turns a
            // Pending state into the calendar icon, and every other state keeps the same icon the
            // one-argument overload would give.
            return operationState.ToStatusImage(currentStatus.Code == DeploymentResult.ScheduledForLater);
        }

        /// <summary>
        /// An AgentInstallState with no entry in _agentStatesByImage shows the red warning icon
        /// rather than a blank.
        /// </summary>
        internal static SvgImage ToAgentStateImage(this UI.Controllers.Machines.Machine machine)
        {
            if (!_agentStatesByImage.TryGetValue(machine.AgentStateValue, out var image))
            {
                return UI.UserControls.SvgImages.WarningRed;
            }

            return image;
        }

        /// <summary>
        /// Decides the download icon in three steps. The IsDownloaded flag wins first. An empty or
        /// null Downloaded text shows nothing. Otherwise the text is compared, ignoring case, with
        /// the yes text from true.ToYesNo(), so only a match counts as downloaded.
        /// </summary>
        internal static SvgImage ToDownloadedImage(this PatchBase patchComposite)
        {
            if (patchComposite.IsDownloaded)
            {
                return _imageDescriptorCache[ImageDescriptor.DownloadGreen];
            }

            var downloaded = patchComposite.Downloaded;
            if (string.IsNullOrEmpty(downloaded))
            {
                return UI.UserControls.SvgImages.Empty;
            }

            // Any non-empty text that is not the yes text, including the no text, gives the plain
            // (not green) download icon.
            if (!string.Equals(downloaded, true.ToYesNo(), StringComparison.OrdinalIgnoreCase))
            {
                return _imageDescriptorCache[ImageDescriptor.Download];
            }

            return _imageDescriptorCache[ImageDescriptor.DownloadGreen];
        }

        /// <summary>
        /// Uses the same three-step rule as the PatchBase overload, applied to a deployment
        /// information item's IsDownloaded flag and Downloaded text.
        /// </summary>
        internal static SvgImage ToDownloadedImage(this PatchDeploymentInformationItem item)
        {
            if (item.IsDownloaded)
            {
                return _imageDescriptorCache[ImageDescriptor.DownloadGreen];
            }

            var downloaded = item.Downloaded;
            if (string.IsNullOrEmpty(downloaded))
            {
                return UI.UserControls.SvgImages.Empty;
            }

            if (!string.Equals(downloaded, true.ToYesNo(), StringComparison.OrdinalIgnoreCase))
            {
                return _imageDescriptorCache[ImageDescriptor.Download];
            }

            return _imageDescriptorCache[ImageDescriptor.DownloadGreen];
        }

        /// <summary>
        /// The item's Image value is used as an ImageDescriptor key. An unmapped descriptor yields
        /// the empty icon rather than throwing.
        /// </summary>
        internal static SvgImage ToImage(this IEventDisplayItem item)
        {
            if (!_imageDescriptorCache.TryGetValue(item.Image, out var image))
            {
                return UI.UserControls.SvgImages.Empty;
            }

            return image;
        }

        /// <summary>
        /// An unmapped severity falls back to the NA entry (a blank icon). This requires NA to stay
        /// in _severityImageCache, or the indexer throws KeyNotFoundException.
        /// </summary>
        internal static SvgImage ToImage(this PatchSeverity severity)
        {
            if (!_severityImageCache.TryGetValue(severity, out var image))
            {
                return _severityImageCache[PatchSeverity.NA];
            }

            return image;
        }

        /// <summary>
        /// Safe lookup into _imageDescriptorCache, returning the empty icon for descriptors with no
        /// entry.
        /// </summary>
        internal static SvgImage ToImage(this ImageDescriptor source)
        {
            if (!_imageDescriptorCache.TryGetValue(source, out var image))
            {
                return UI.UserControls.SvgImages.Empty;
            }

            return image;
        }

        /// <summary>
        /// Only the two definite power states get icons. Any other PowerState shows blank.
        /// </summary>
        internal static SvgImage ToImage(this PowerState powerState)
        {
            switch (powerState)
            {
                case PowerState.TurnedOff:
                    return UI.UserControls.SvgImages.MachineOffline;
                case PowerState.TurnedOn:
                    return UI.UserControls.SvgImages.MachineOnline;
                default:
                    return UI.UserControls.SvgImages.Blank;
            }
        }

        /// <summary>
        /// Falls back to the generic machine icon for any type not among the three keys of
        /// _machineNameImage.
        /// </summary>
        internal static SvgImage ToImage(this MachineType machineType)
        {
            if (!_machineNameImage.TryGetValue(machineType, out var image))
            {
                return UI.UserControls.SvgImages.Machine;
            }

            return image;
        }

        /// <summary>
        /// Unlike ToImage(PowerState), a powered-on machine here shows its operating system icon
        /// rather than the generic online icon.
        /// </summary>
        internal static SvgImage ToImage(this UI.Controllers.Machines.MachinePowerStatusResultItem machine)
        {
            switch (machine.PowerStatusValue)
            {
                case PowerState.TurnedOff:
                    return UI.UserControls.SvgImages.MachineOffline;
                case PowerState.TurnedOn:
                    return GetOnlineImage(machine.OperatingSystemTypeValue);
                default:
                    return UI.UserControls.SvgImages.Blank;
            }
        }

        /// <summary>
        /// A missing credential is shown with the grey key, and any present credential with the
        /// normal key.
        /// </summary>
        internal static SvgImage ToImage(this UserCredential credential)
        {
            return credential == null ? UI.UserControls.SvgImages.KeyGray : UI.UserControls.SvgImages.Key;
        }

        /// <summary>
        /// Several usage types share icons. SshPublicKey, NamedKey and Discovery all use the key
        /// icon, WinRM and WsMan share the sync icon, and Tenable and Cifs share the machine icon.
        /// Unlisted types show empty.
        /// </summary>
        internal static SvgImage ToImage(this UserCredentialUsageType usageType)
        {
            switch (usageType)
            {
                case UserCredentialUsageType.CorporatePolicy:
                    return UI.UserControls.SvgImages.Policy;
                case UserCredentialUsageType.ProtectService:
                    return UI.UserControls.SvgImages.Gear;
                case UserCredentialUsageType.SshPublicKey:
                    return UI.UserControls.SvgImages.Key;
                case UserCredentialUsageType.Location:
                    return UI.UserControls.SvgImages.GlobeComputerBlue;
                case UserCredentialUsageType.NamedKey:
                    return UI.UserControls.SvgImages.Key;
                case UserCredentialUsageType.WinRM:
                case UserCredentialUsageType.WsMan:
                    return UI.UserControls.SvgImages.Sync;
                case UserCredentialUsageType.Smtp:
                    return UI.UserControls.SvgImages.MailYellow;
                case UserCredentialUsageType.Tenable:
                    return UI.UserControls.SvgImages.Machine;
                case UserCredentialUsageType.Discovery:
                    return UI.UserControls.SvgImages.Key;
                case UserCredentialUsageType.Cifs:
                    return UI.UserControls.SvgImages.Machine;
                case UserCredentialUsageType.VMware:
                    return UI.UserControls.SvgImages.VCenter;
                case UserCredentialUsageType.Proxmox:
                    return UI.UserControls.SvgImages.Hypervisor;
                case UserCredentialUsageType.Cloud:
                    return UI.UserControls.SvgImages.Cloud;
                case UserCredentialUsageType.LicenseManager:
                    return UI.UserControls.SvgImages.Globe;
                case UserCredentialUsageType.Scheduled:
                    return UI.UserControls.SvgImages.Clock;
                default:
                    return UI.UserControls.SvgImages.Empty;
            }
        }

        /// <summary>
        /// Unmanaged virtual servers show the hypervisor icon and managed ones the vCenter icon.
        /// </summary>
        internal static SvgImage ToImage(this VirtualServerType categoryValue)
        {
            switch (categoryValue)
            {
                case VirtualServerType.Unmanaged:
                    return UI.UserControls.SvgImages.Hypervisor;
                case VirtualServerType.Managed:
                    return UI.UserControls.SvgImages.VCenter;
                default:
                    return UI.UserControls.SvgImages.Empty;
            }
        }

        /// <summary>
        /// Looks the category up in _discoveryFilterImageCache and falls back to the caller's
        /// typeImage when the category is missing. Other always returns typeImage. With the default
        /// argument, an unmapped category returns null, so callers must handle a null image.
        /// </summary>
        internal static SvgImage ToImage(this DiscoveryFilterType category, SvgImage typeImage = null)
        {
            if (!_discoveryFilterImageCache.TryGetValue(category, out var image))
            {
                image = typeImage;
            }

            return category != DiscoveryFilterType.Other ? image : typeImage;
        }

        /// <summary>
        /// Criticality levels map to flag colours from red (Critical) down to brown (Low). The same
        /// colour scale is used for BulletinUrgency below.
        /// </summary>
        internal static SvgImage ToImage(this MachineCriticality criticality)
        {
            switch (criticality)
            {
                case MachineCriticality.Critical:
                    return UI.UserControls.SvgImages.FlagRed;
                case MachineCriticality.High:
                    return UI.UserControls.SvgImages.FlagOrange;
                case MachineCriticality.Medium:
                    return UI.UserControls.SvgImages.FlagYellow;
                case MachineCriticality.Low:
                    return UI.UserControls.SvgImages.FlagBrown;
                default:
                    return UI.UserControls.SvgImages.Blank;
            }
        }

        /// <summary>
        /// Uses the same flag colours as MachineCriticality, with Important in the orange slot that
        /// High takes there.
        /// </summary>
        internal static SvgImage ToImage(this BulletinUrgency value)
        {
            switch (value)
            {
                case BulletinUrgency.Critical:
                    return UI.UserControls.SvgImages.FlagRed;
                case BulletinUrgency.Important:
                    return UI.UserControls.SvgImages.FlagOrange;
                case BulletinUrgency.Moderate:
                    return UI.UserControls.SvgImages.FlagYellow;
                case BulletinUrgency.Low:
                    return UI.UserControls.SvgImages.FlagBrown;
                default:
                    return UI.UserControls.SvgImages.Blank;
            }
        }

        /// <summary>
        /// Only the security categories (Security and SecurityAndBugFix) and BugFix get a visible
        /// icon. Every other category, listed or not, shows the empty icon.
        /// </summary>
        internal static SvgImage ToImage(this BulletinCategory value)
        {
            switch (value)
            {
                case BulletinCategory.Enhancement:
                    return UI.UserControls.SvgImages.Empty;
                case BulletinCategory.Security:
                case BulletinCategory.SecurityAndBugFix:
                    return UI.UserControls.SvgImages.SecurityYellow;
                case BulletinCategory.Update:
                    return UI.UserControls.SvgImages.Empty;
                case BulletinCategory.Optional:
                    return UI.UserControls.SvgImages.Empty;
                case BulletinCategory.None:
                    return UI.UserControls.SvgImages.Empty;
                case BulletinCategory.Driver:
                    return UI.UserControls.SvgImages.Empty;
                case BulletinCategory.BugFix:
                    return UI.UserControls.SvgImages.Bug;
                case BulletinCategory.Firmware:
                    return UI.UserControls.SvgImages.Empty;
                default:
                    return UI.UserControls.SvgImages.Empty;
            }
        }

        /// <summary>
        /// Groups tools states into three levels. Missing, blacklisted or failed tools are red.
        /// Different, unmanaged or too-new versions count as acceptable (green). Outdated, not
        /// running and any unlisted status show the yellow warning.
        /// </summary>
        internal static SvgImage ToImage(this ToolsVersionStatus toolsStatus)
        {
            switch (toolsStatus)
            {
                case ToolsVersionStatus.NotInstalled:
                case ToolsVersionStatus.BlackListed:
                case ToolsVersionStatus.ToolsFailed:
                    return UI.UserControls.SvgImages.WarningRed;
                case ToolsVersionStatus.Different:
                case ToolsVersionStatus.UnManaged:
                case ToolsVersionStatus.TooNew:
                    return UI.UserControls.SvgImages.CheckGreenCircle;
                case ToolsVersionStatus.Outdated:
                case ToolsVersionStatus.NotRunning:
                    return UI.UserControls.SvgImages.WarningYellow;
                default:
                    return UI.UserControls.SvgImages.WarningYellow;
            }
        }

        /// <summary>
        /// Error and Fail share the red warning icon. Cancelled uses the delete icon, and an
        /// unlisted status shows empty.
        /// </summary>
        internal static SvgImage ToImage(this OperationStatus operationStatus)
        {
            switch (operationStatus)
            {
                case OperationStatus.Error:
                    return UI.UserControls.SvgImages.WarningRed;
                case OperationStatus.Fail:
                    return UI.UserControls.SvgImages.WarningRed;
                case OperationStatus.Pending:
                    return UI.UserControls.SvgImages.InProgress;
                case OperationStatus.Success:
                    return UI.UserControls.SvgImages.CheckGreenCircle;
                case OperationStatus.Cancelled:
                    return UI.UserControls.SvgImages.Delete;
                default:
                    return UI.UserControls.SvgImages.Empty;
            }
        }

        /// <summary>
        /// Operation kinds that share a purpose share an icon. The prerequisite, general and
        /// operational-status checks all use sync, both download kinds use the green download icon,
        /// and both report kinds use the document icon.
        /// </summary>
        internal static SvgImage ToImage(this OperationType operationType)
        {
            switch (operationType)
            {
                case OperationType.Scan:
                    return UI.UserControls.SvgImages.Database;
                case OperationType.CheckPrerequisites:
                case OperationType.Operation:
                case OperationType.CheckOperationalStatus:
                    return UI.UserControls.SvgImages.Sync;
                case OperationType.GetPolicy:
                    return UI.UserControls.SvgImages.Policy;
                case OperationType.Policy:
                    return UI.UserControls.SvgImages.Gear;
                case OperationType.DownloadFile:
                case OperationType.DownloadMetadata:
                    return UI.UserControls.SvgImages.DownloadGreen;
                case OperationType.RequestFile:
                    return UI.UserControls.SvgImages.Cloud;
                case OperationType.Report:
                case OperationType.ReportEmail:
                    return UI.UserControls.SvgImages.Document;
                case OperationType.PatchHypervisor:
                    return UI.UserControls.SvgImages.HypervisorPatch;
                case OperationType.ProtectAgentCertificateRefresh:
                    return UI.UserControls.SvgImages.AgentDefault;
                case OperationType.SpaceUsage:
                    return UI.UserControls.SvgImages.Charts;
                case OperationType.CredentialsExpirationCheck:
                    return UI.UserControls.SvgImages.Clock;
                case OperationType.TenableScan:
                    return UI.UserControls.SvgImages.Api;
                case OperationType.DeploymentSchedule:
                    return UI.UserControls.SvgImages.ClockDelete;
                default:
                    return UI.UserControls.SvgImages.Empty;
            }
        }

        /// <summary>
        /// Reads _imageDescriptorCache with the indexer, so each descriptor named here must stay in
        /// that table. The images it returns match the first five slots of
        /// _deploymentStateSequenceCache.
        /// </summary>
        internal static SvgImage ToStatusImage(this DeploymentState state)
        {
            switch (state)
            {
                case DeploymentState.NotSelected:
                    return _imageDescriptorCache[ImageDescriptor.Blank];
                case DeploymentState.Pending:
                    return _imageDescriptorCache[ImageDescriptor.Process];
                case DeploymentState.Complete:
                    return _imageDescriptorCache[ImageDescriptor.Succeeded];
                case DeploymentState.Aborted:
                    return _imageDescriptorCache[ImageDescriptor.Fail];
                case DeploymentState.Schedule:
                    return _imageDescriptorCache[ImageDescriptor.Information];
                default:
                    return _imageDescriptorCache[ImageDescriptor.Blank];
            }
        }

        /// <summary>
        /// Indexes _deploymentStateSequenceCache by the state's offset from NotSelected, so the
        /// array order must follow the DeploymentState numeric order. A value past the last slot
        /// throws IndexOutOfRangeException.
        /// </summary>
        internal static SvgImage ToStatusImage(this DeploymentState state, bool isScheduled)
        {
            // A scheduled Pending state takes the slot just after Schedule. For example, if
            // NotSelected is 0 and Schedule is 4, the index is 4 - 0 + 1 = 5, which is the
            // calendar entry. Every other case uses the plain offset, so a scheduled Complete
            // still shows the completion icon.
            var index = isScheduled && state == DeploymentState.Pending
                ? (int) DeploymentState.Schedule - (int) DeploymentState.NotSelected + 1
                : (int) state - (int) DeploymentState.NotSelected;
            return _deploymentStateSequenceCache[index];
        }

        /// <summary>
        /// Checks the built-in template ids before the item kind, so a built-in template gets its
        /// own icon whatever NamedItem value is passed. Unmatched items show empty.
        /// </summary>
        internal static SvgImage ToTemplateImage(this NamedItem item, Guid partId)
        {
            if (partId == DataLocalizedResources.BuiltInWindowsSecurityPatchScanTemplateId) return UI.UserControls.SvgImages.PatchScan;
            if (partId == DataLocalizedResources.BuiltInWindowsScanForAllPatchesPatchScanTemplateId) return UI.UserControls.SvgImages.PatchesAll;
            if (partId == DataLocalizedResources.BuiltInFullAssetScanId) return UI.UserControls.SvgImages.AssetScan;
            if (partId == DataLocalizedResources.BuiltInStandardPowerPolicyId) return UI.UserControls.SvgImages.PowerGreenCheck;

            switch (item)
            {
                case NamedItem.AssetScan: return UI.UserControls.SvgImages.AssetScanTemplate;
                case NamedItem.Other_Patch_Deploy_Temp_: return UI.UserControls.SvgImages.PatchDeployTemplate; 
                case NamedItem.Other_FastPatch_Deploy_Temp_: return UI.UserControls.SvgImages.PatchDeployTemplate;
                case NamedItem.LinuxScriptCommandTemp: return UI.UserControls.SvgImages.PowerShellTemplate;
                case NamedItem.BuiltIn_Power_Policy: return UI.UserControls.SvgImages.PowerGray;
                case NamedItem.Other_Patch_Scan_Temp_: return UI.UserControls.SvgImages.PatchScanTemplate; 
                case NamedItem.Full_Policy_Scan: return UI.UserControls.SvgImages.PatchScanTemplate;
                default: return UI.UserControls.SvgImages.Empty;
            }
        }

        /// <summary>
        /// All six listed OS types have entries in _osTypeImageCache, and Unknown and Other map to
        /// the empty icon. A value outside the list is logged as an error with its display name and
        /// shown with the bug icon.
        /// </summary>
        private static SvgImage GetOnlineImage(OSType osType)
        {
            switch (osType)
            {
                case OSType.MacOSX:
                case OSType.Windows:
                case OSType.Linux:
                case OSType.SuSe:
                case OSType.Unknown:
                case OSType.Other:
                    return _osTypeImageCache.TryGetValue(osType, out var image)
                        ? image
                        : UI.UserControls.SvgImages.Bug;
            }

            Trace.Out().Error("Unknown OS type {0}", osType.ToOsTypeDisplayName());

            return UI.UserControls.SvgImages.Bug;
        }

        #region Private Fields

        /// <summary>
        /// Keyed by agent install state. Unknown and None both show blank. States missing from this
        /// table are shown in red by ToAgentStateImage.
        /// </summary>
        private static readonly Dictionary<AgentInstallState, SvgImage> _agentStatesByImage = new Dictionary<AgentInstallState, SvgImage>
        {
            { AgentInstallState.Unknown, UI.UserControls.SvgImages.Blank },
            { AgentInstallState.None, UI.UserControls.SvgImages.Blank },
            { AgentInstallState.UnknownAgentInstalled, UI.UserControls.SvgImages.UndoRed },
            { AgentInstallState.PendingInstall, UI.UserControls.SvgImages.Clock },
            { AgentInstallState.PendingUpgrade, UI.UserControls.SvgImages.InProgress },
            { AgentInstallState.PendingReconfigure, UI.UserControls.SvgImages.InProgress },
            { AgentInstallState.ProtectAgentInstalled, UI.UserControls.SvgImages.AgentDefault },
        };
        /// <summary>
        /// The position of each entry is its index in ToStatusImage(state, isScheduled). The sixth
        /// slot exists only for a scheduled Pending state, and reordering or inserting entries
        /// shifts which icon every state gets.
        /// </summary>
        private static readonly SvgImage[] _deploymentStateSequenceCache =
        {
            UI.UserControls.SvgImages.Circle, // == NotSelected
            UI.UserControls.SvgImages.InProgress, // == Pending,
            UI.UserControls.SvgImages.CheckGreenCircle, // == Complete
            UI.UserControls.SvgImages.WarningRed, // == Aborted
            UI.UserControls.SvgImages.Info, // == Scheduled
            UI.UserControls.SvgImages.Calendar // == Pending Scheduled
        };

        /// <summary>
        /// Other has no entry here, so ToImage(DiscoveryFilterType) returns the caller's image for
        /// it. Most directory and LDAP filter kinds share the network icon.
        /// </summary>
        private static readonly IReadOnlyDictionary<DiscoveryFilterType, SvgImage> _discoveryFilterImageCache = new Dictionary<DiscoveryFilterType, SvgImage>
        {
            { DiscoveryFilterType.ActiveDirectory, UI.UserControls.SvgImages.NetworkSquares },
            { DiscoveryFilterType.StActiveDirectory, UI.UserControls.SvgImages.NetworkSquares },
            { DiscoveryFilterType.StAzureActiveDirectory, UI.UserControls.SvgImages.Globe },
            { DiscoveryFilterType.LDAP, UI.UserControls.SvgImages.NetworkSquares },
            { DiscoveryFilterType.LDAPUser, UI.UserControls.SvgImages.NetworkSquares },
            { DiscoveryFilterType.LDAPGroup, UI.UserControls.SvgImages.NetworkSquares },
            { DiscoveryFilterType.LDAPComputer, UI.UserControls.SvgImages.NetworkSquares },
            { DiscoveryFilterType.LDAPOrganizationUnit, UI.UserControls.SvgImages.NetworkSquares },
            { DiscoveryFilterType.ComputerCSVFile, UI.UserControls.SvgImages.MachineFile },
            { DiscoveryFilterType.Computer, UI.UserControls.SvgImages.Machine },
            { DiscoveryFilterType.ComputerSet, UI.UserControls.SvgImages.MachineGroup },
            { DiscoveryFilterType.Folder, UI.UserControls.SvgImages.FolderBlue },
            { DiscoveryFilterType.Manual, UI.UserControls.SvgImages.Link },
            { DiscoveryFilterType.Virtual, UI.UserControls.SvgImages.FolderBlue },
            { DiscoveryFilterType.VirtualMachine, UI.UserControls.SvgImages.VirtualMachine },
            { DiscoveryFilterType.VirtualTemplate, UI.UserControls.SvgImages.VirtualMachine },
            { DiscoveryFilterType.VirtualServerHost, UI.UserControls.SvgImages.Hypervisor },
            { DiscoveryFilterType.VirtualServer, UI.UserControls.SvgImages.VCenter },
            { DiscoveryFilterType.LDAPOrganizationUnitDomain, UI.UserControls.SvgImages.Hypervisor },
            { DiscoveryFilterType.Unknown, UI.UserControls.SvgImages.WarningRed }
        };

        /// <summary>
        /// Several methods read this table with the indexer rather than TryGetValue, so Blank,
        /// Process, Succeeded, Fail, Information, Download and DownloadGreen must stay present.
        /// Info maps to the product-level icon, while Information maps to the info icon.
        /// </summary>
        private static readonly Dictionary<ImageDescriptor, SvgImage> _imageDescriptorCache = new Dictionary<ImageDescriptor, SvgImage>
        {
            [ImageDescriptor.None] = UI.UserControls.SvgImages.Empty,
            [ImageDescriptor.Info] = UI.UserControls.SvgImages.ProductLevel,
            [ImageDescriptor.XRed] = UI.UserControls.SvgImages.XRed,
            [ImageDescriptor.CheckGreen] = UI.UserControls.SvgImages.CheckGreen,
            [ImageDescriptor.CheckGreenArrowRight] = UI.UserControls.SvgImages.CheckGreenArrowRight,
            [ImageDescriptor.Information] = UI.UserControls.SvgImages.Info,
            [ImageDescriptor.Deploy] = UI.UserControls.SvgImages.Deploy,
            [ImageDescriptor.Edit] = UI.UserControls.SvgImages.Edit,
            [ImageDescriptor.Failed] = UI.UserControls.SvgImages.WarningRed,
            [ImageDescriptor.EmailSent] = UI.UserControls.SvgImages.MailYellow,
            [ImageDescriptor.EmailNotSent] = UI.UserControls.SvgImages.MailGray,
            [ImageDescriptor.Missing] = UI.UserControls.SvgImages.WarningYellow,
            [ImageDescriptor.Succeeded] = UI.UserControls.SvgImages.CheckGreenCircle,
            [ImageDescriptor.Fail] = UI.UserControls.SvgImages.WarningRed,
            [ImageDescriptor.Process] = UI.UserControls.SvgImages.InProgress,
            [ImageDescriptor.Blank] = UI.UserControls.SvgImages.Circle,
            [ImageDescriptor.Security] = UI.UserControls.SvgImages.Clock,
            [ImageDescriptor.Download] = UI.UserControls.SvgImages.Download,
            [ImageDescriptor.DownloadGreen] = UI.UserControls.SvgImages.DownloadGreen,
            [ImageDescriptor.AgentDefault] = UI.UserControls.SvgImages.AgentDefault,
            [ImageDescriptor.PatchBandageGreen] = UI.UserControls.SvgImages.PatchBandageGreen,
            [ImageDescriptor.PatchScan] = UI.UserControls.SvgImages.PatchScan,
            [ImageDescriptor.CheckBlue] = UI.UserControls.SvgImages.CheckBlue,
            [ImageDescriptor.PowerGreenCheck] = UI.UserControls.SvgImages.PowerGreenCheck,
        };

        /// <summary>
        /// Same three pairs as the switch in GetMachineNameImage. Types outside these keys use the
        /// generic machine icon in ToImage(MachineType).
        /// </summary>
        private static readonly Dictionary<MachineType, SvgImage> _machineNameImage = new Dictionary<MachineType, SvgImage>
        {
            {MachineType.VirtualServerHost, UI.UserControls.SvgImages.VMTemplate},
            {MachineType.Container, UI.UserControls.SvgImages.VirtualMachine},
            {MachineType.FolderView, UI.UserControls.SvgImages.FolderBlue}
        };

        /// <summary>
        /// Linux and SuSe share the Tux icon. Unknown and Other show empty rather than the bug icon
        /// that GetOnlineImage returns for types outside this table.
        /// </summary>
        private static readonly Dictionary<OSType, SvgImage> _osTypeImageCache = new Dictionary<OSType, SvgImage>
        {
            { OSType.MacOSX, UI.UserControls.SvgImages.Mac },
            { OSType.Windows, UI.UserControls.SvgImages.Windows },
            { OSType.Linux, UI.UserControls.SvgImages.Tux },
            { OSType.SuSe, UI.UserControls.SvgImages.Tux },
            { OSType.Unknown, UI.UserControls.SvgImages.Empty },
            { OSType.Other, UI.UserControls.SvgImages.Empty },
        };

        /// <summary>
        /// NA is the fallback entry for unmapped severities, so ToImage(PatchSeverity) throws if it
        /// is removed.
        /// </summary>
        private static readonly Dictionary<PatchSeverity, SvgImage> _severityImageCache = new Dictionary<PatchSeverity, SvgImage>
        {
            { PatchSeverity.NA, UI.UserControls.SvgImages.Blank },
            { PatchSeverity.Critical, UI.UserControls.SvgImages.LightningRed },
            { PatchSeverity.Important, UI.UserControls.SvgImages.LightningOrange },
            { PatchSeverity.Optional, UI.UserControls.SvgImages.LightningGray },
            { PatchSeverity.Moderate, UI.UserControls.SvgImages.LightningYellow }
        };

        #endregion
    }
}
