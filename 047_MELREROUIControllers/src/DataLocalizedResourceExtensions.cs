/*
 * Turns enum values, built-in template and group ids, and a few domain objects into display
 * strings for the UI controllers, mostly from the Resources class of this assembly and partly from
 * the business-object DataLocalizedResources class. Built-in scan, deployment and power templates
 * are recognized by comparing a Guid with fixed ids. A match replaces the stored name or
 * description with localized text, and any other id keeps the caller's text. Several methods
 * forward to others: ToPolicyPartName picks a template-name method by part type, the group-object
 * overloads of ToMachineGroupName use the string overload, KnownPatchType labels go through
 * ToPatchCategoryString, and the nullable deployment status reaches the business-object status
 * method. Values a method does not handle fall back, depending on the method, to the enum name,
 * the caller's text, an empty string or NotRecorded, while ToOsTypeDisplayName throws instead.
 */
using System;
using System.Configuration;
using System.Runtime.CompilerServices;
using MELRERO.Branding;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Deployment;
using MELRERO.Engines;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Licensing.Protect;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers.Properties;
using PatchType = MELRERO.Engines.Policy.Capabilities.LinuxPatch.PatchType;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Static extension methods with no fields, so each result depends only on the arguments and
    /// the resource lookups made during the call.
    /// </summary>
    public static class DataLocalizedResourceExtensions
    {
        /// <summary>
        /// The Guid properties read fixed ids from the business-object DataLocalizedResources
        /// class, so the template comparisons below and outside callers can use shorter names.
        /// </summary>
        public static Guid BuiltInAgentStandardDeploymentTemplateId
        {
            get { return MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInAgentStandardDeploymentTemplateId; }
        }

        public static Guid BuiltInFullAssetScanId
        {
            get { return MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInFullAssetScanId; }
        }

        public static Guid BuiltInLinuxDeployConfigId
        {
            get { return MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInLinuxDeployConfigId; }
        }

        public static Guid BuiltInLinuxScanForAllConfigId
        {
            get { return MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInLinuxScanForAllConfigId; }
        }

        /// <summary>
        /// Despite the shorter name, this reads the Windows security patch scan template id, which
        /// ToScanTemplateName and ToScanTemplateDescription test first.
        /// </summary>
        public static Guid BuiltInSecurityPatchScanTemplateId
        {
            get { return MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInWindowsSecurityPatchScanTemplateId; }
        }

        public static Guid BuiltInStandardPowerPolicyId
        {
            get { return MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInStandardPowerPolicyId; }
        }

        /// <summary>
        /// Passes null and an empty string as the two extra arguments of the business-object
        /// GetDeploymentStatus, which decides what they mean. The nullable overload further down
        /// ends up here once it has a value.
        /// </summary>
        public static string GetDeploymentStatus(this DeploymentResult status, Boolean uninstall)
        {
            return MELRERO.BusinessObjects.Scans.DataLocalizedResources.GetDeploymentStatus(status, uninstall, null, string.Empty);
        }

        /// <summary>
        /// Checks run server, workstation, application control, then federal entitlement, and the
        /// first that accepts the name picks the label. A name none of them accept is returned
        /// unchanged as the display text.
        /// </summary>
        public static String GetLeaProductName(String leaProductName)
        {
            // A null or empty name is rejected here before any ProtectLeaClient check sees it.
            Argument.NotNullOrEmpty(leaProductName, "leaProductName");
            if (ProtectLeaClient.IsServerEntitlement(leaProductName))
            {
                return Resources.ServerLicenseName;
            }
            if (ProtectLeaClient.IsWorkstationEntitlement(leaProductName))
            {
                return Resources.WorkstationLicenseName;
            }
            if (ProtectLeaClient.IsApplicationControlEntitlement(leaProductName))
            {
                return Resources.ApplicationControlLicenseName;
            }
            if (ProtectLeaClient.IsFederalEntitlement(leaProductName))
            {
                return Resources.FederalLicenseName;
            }
            return leaProductName;
        }

        /// <summary>
        /// A ResolutionException supplies its own localized message. Any other exception type shows
        /// its Message text as is.
        /// </summary>
        public static String GetResolverErrorMessage(this MachineResolutionResult failedMachine)
        {
            Argument.NotNull(failedMachine, "failedMachine");

            // The 'as' cast yields null for every error that is not a ResolutionException, which
            // selects the raw-message branch below.
            var resolutionException = failedMachine.Error as ResolutionException;
            if (resolutionException == null)
            {
                return failedMachine.Error.Message;
            }

            return resolutionException.ToLocalizedMessage();
        }

        /// <summary>
        /// Only RedHat and CentOS have resource labels. Every other distribution shows its enum
        /// member name through ToString.
        /// </summary>
        public static String NixDistribution(this Distribution distribution)
        {
            switch (distribution)
            {
                case Distribution.RedHat:
                    return Resources.RedHat;
                case Distribution.CentOS:
                    return Resources.CentOS;
                default:
                    return distribution.ToString();
            }
        }

        /// <summary>
        /// PatchType here is the LinuxPatch enum chosen by the using alias at the top. Security,
        /// Bug and Enhancement are localized, and other values show their ToString text.
        /// </summary>
        public static String NixPatchType(this PatchType patchType)
        {
            switch (patchType)
            {
                case PatchType.Security:
                    return Resources.Security;
                case PatchType.Bug:
                    return Resources.Bug_fix;
                case PatchType.Enhancement:
                    return Resources.Enhancement;
                default:
                    return patchType.ToString();
            }
        }

        /// <summary>
        /// The five named severities map to resources, and any other value falls back to its
        /// ToString text.
        /// </summary>
        public static String SeverityToString(this PatchSeverity severity)
        {
            switch (severity)
            {
                case PatchSeverity.Critical:
                    return Resources.Critical;
                case PatchSeverity.Important:
                    return Resources.Important;
                case PatchSeverity.Moderate:
                    return Resources.Moderate;
                case PatchSeverity.Low:
                    return Resources.Low;
                case PatchSeverity.Unassigned:
                    return Resources.Unassigned;
                default:
                    return severity.ToString();
            }
        }

        /// <summary>
        /// Replaces the stored description only for the five built-in deployment template ids. For
        /// any other id the description comes back exactly as passed, including null. The ids
        /// checked match ToDeploymentTemplateName one for one, so a new built-in template needs a
        /// case in both methods.
        /// </summary>
        public static String ToDeploymentTemplateDescription(this String description, Guid partId)
        {
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInWindowsStandardDeploymentTemplateId)
            {
                return Resources.WindowsStandardDeploymentTemplateDescription;
            }
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInWindowsCleanupPatchesDeploymentTemplateId)
            {
                return Resources.WindowsStandardDeploymentTemplateWithCleanupPatchesDescription;
            }
            // The agent and Linux ids are read through this class's own properties, which return
            // the same business-object values that the other checks read directly.
            if (partId == DataLocalizedResourceExtensions.BuiltInAgentStandardDeploymentTemplateId)
            {
                return Resources.AgentStandardDescription;
            }
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInVirtualMachineStandardTemplateId)
            {
                return Resources.VirtualMachineStandardDeploymentTemplateDescription;
            }
            if (partId == DataLocalizedResourceExtensions.BuiltInLinuxDeployConfigId)
            {
                return Resources.LinuxDeploymentConfigDescription;
            }
            return description;
        }

        /// <summary>
        /// Built-in names come from the business-object DataLocalizedResources, while the matching
        /// descriptions above come from this assembly's Resources. For a user-defined template the
        /// stored name is returned.
        /// </summary>
        public static String ToDeploymentTemplateName(this String name, Guid partId)
        {
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInWindowsStandardDeploymentTemplateId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.WindowsStandardDeployTemplateName;
            }
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInWindowsCleanupPatchesDeploymentTemplateId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.WindowsStandardDeployTemplateWithCleanupPatches;
            }
            if (partId == DataLocalizedResourceExtensions.BuiltInAgentStandardDeploymentTemplateId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.AgentStandard;
            }
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInVirtualMachineStandardTemplateId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.VirtualMachineStandard;
            }
            if (partId == DataLocalizedResourceExtensions.BuiltInLinuxDeployConfigId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.LinuxDeploymentConfig;
            }
            return name;
        }

        /// <summary>
        /// Not an extension method, so it is called as
        /// DataLocalizedResourceExtensions.ToDetectedNixPatchState(state). A null state and any
        /// code without a case both fall through to NotRecorded.
        /// </summary>
        public static string ToDetectedNixPatchState(CompletionCode? deploymentState)
        {
            if (deploymentState != null)
            {
                switch (deploymentState.Value)
                {
                    case CompletionCode.Installed:
                        return Resources.PatchInstalled;
                    case CompletionCode.AccessDenied:
                        return Resources.AccessIsDenied;
                    case CompletionCode.FileAlreadyExists:
                        return Resources.FileAlreadyExists;
                    case CompletionCode.LicenseExcludesFeature:
                        return Resources.LicenseExcludesFeature;
                    case CompletionCode.LicenseExpired:
                        return Resources.LicenseExpired;
                    case CompletionCode.LicenseSignatureUnverified:
                        return Resources.LicenseSignatureUnverified;
                    case CompletionCode.FailedOperation:
                        return Resources.Failed;
                    case CompletionCode.InvalidOperation:
                        return Resources.Invalid;
                    case CompletionCode.PatchMissing:
                        return Resources.PatchMissing;
                    // PatchNotExecuted is shown with the NotSpecified label rather than a
                    // dedicated text.
                    case CompletionCode.PatchNotExecuted:
                        return Resources.NotSpecified;
                    // NotApplicable and CatalogUnsupportedVersion below both display
                    // ItemNotSupported, so the two codes cannot be told apart in the UI.
                    case CompletionCode.NotApplicable:
                        return Resources.ItemNotSupported;
                    case CompletionCode.CatalogSignatureUnverified:
                        return Resources.CatalogSignatureUnverified;
                    case CompletionCode.CatalogMalformed:
                        return Resources.InvalidCatalog;
                    case CompletionCode.CatalogUnsupportedVersion:
                        return Resources.ItemNotSupported;
                    case CompletionCode.ScanGeneralFailure:
                        return Resources.ScanFailed;
                    case CompletionCode.ScanUninitialized:
                        return Resources.ScanUninitialized;
                    case CompletionCode.ScanBusy:
                        return Resources.ScanBusy;
                    // RebootThenResume is shown as executed and pending reboot.
                    case CompletionCode.RebootThenResume:
                        return Resources.ExecutedPendingReboot;
                }
            }
            // Reached for null and for every CompletionCode without a case above.
            return Resources.NotRecorded;
        }

        /// <summary>
        /// AMD64 is labelled with the X64 resource. Any architecture without a case shows its enum
        /// name.
        /// </summary>
        public static String ToLocalizedString(this Architecture architecture)
        {
            switch (architecture)
            {
                case Architecture.AMD64:
                    return Resources.X64;
                case Architecture.x86:
                    return Resources.X86;
                case Architecture.IA64:
                    return Resources.IA64;
                case Architecture.PPC:
                    return Resources.PowerPC;
                case Architecture.SPARC:
                    return Resources.Sparc;
                case Architecture.Unknown:
                    return Resources.Unknown;
                default:
                    return architecture.ToString();
            }
        }

        /// <summary>
        /// There is no case for an agentless member: any value other than Agent or Api reads as
        /// Agentless.
        /// </summary>
        public static String ToLocalizedString(this SourceType source)
        {

            switch (source)
            {
                case SourceType.Agent:
                    return Resources.Agent;
                case SourceType.Api:
                    return Resources.API;
                default:
                    return Resources.Agentless;
            }

        }

        /// <summary>
        /// PatchDefinitions and PatchDefinitionsAndDownloads share the CoreEnginesDefinitions
        /// label. Unlisted operations give an empty string, not the enum name.
        /// </summary>
        public static String ToLocalizedString(this Configuration.SyncOperation value)
        {
            switch (value)
            {
                case Configuration.SyncOperation.PatchDefinitions:
                    return Resources.CoreEnginesDefinitions;
                case Configuration.SyncOperation.PatchDownloads:
                    return Resources.PatchDownloads;
                case Configuration.SyncOperation.All:
                    return Resources.SyncAll;
                case Configuration.SyncOperation.PatchDefinitionsAndDownloads:
                    return Resources.CoreEnginesDefinitions;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each of the four deployment types has its own label. Any other value returns an empty
        /// string, so the UI shows it blank.
        /// </summary>
        public static string ToLocalizedString(this DeploymentType type)
        {
            switch (type)
            {
                case DeploymentType.CopyFilesOnly:
                    return Resources.CopyFilesOnly;
                case DeploymentType.Immediately:
                    return Resources.InstallImmediately;
                case DeploymentType.NextBoot:
                    return Resources.InstallAtNextBoot;
                case DeploymentType.Schedule:
                    return Resources.ScheduledInstall;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same Critical, Important, Moderate and Low resources as SeverityToString, so
        /// urgency and severity columns read alike. Unlisted values give an empty string.
        /// </summary>
        public static String ToLocalizedString(this BulletinUrgency value)
        {
            switch (value)
            {
                case BulletinUrgency.NotApplicable:
                    return Resources.NotApplicable;
                case BulletinUrgency.Unknown:
                    return Resources.Unknown;
                case BulletinUrgency.Critical:
                    return Resources.Critical;
                case BulletinUrgency.Important:
                    return Resources.Important;
                case BulletinUrgency.Moderate:
                    return Resources.Moderate;
                case BulletinUrgency.Low:
                    return Resources.Low;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Security and Critical here reuse the resources used by the other severity and category
        /// methods. Unlisted values give an empty string.
        /// </summary>
        public static String ToLocalizedString(this BulletinSeverity value)
        {
            switch (value)
            {
                case BulletinSeverity.None:
                    return Resources.None;
                case BulletinSeverity.Unknown:
                    return Resources.Unknown;
                case BulletinSeverity.Critical:
                    return Resources.Critical;
                case BulletinSeverity.Security:
                    return Resources.Security;
                case BulletinSeverity.General:
                    return Resources.General;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A null method returns an empty string before the switch, so callers can pass an unset
        /// value from a patch record directly.
        /// </summary>
        public static String ToLocalizedString(this DownloadMethod? value)
        {
            if (!value.HasValue)
                return string.Empty;

            if (value.HasValue)
            switch (value.Value)
            {
                case DownloadMethod.Automatic:
                    return Resources.Automatic;
                case DownloadMethod.Unavailable:
                    return Resources.Unavailable;
                case DownloadMethod.AcceptEula:
                    return Resources.AcceptEula;
                case DownloadMethod.AcquireFromVendor:
                    return Resources.AcquireFromVendor;
                case DownloadMethod.EnterCaptcha:
                    return Resources.EnterCaptcha;
            }

            return "value";
        }

        /// <summary>
        /// Security and SecurityIdenticalUAU both display Security, and Miscellaneous and
        /// OtherIdenticalUAU both display Other. Unlisted values give an empty string.
        /// </summary>
        public static String ToLocalizedString(this BulletinCategory value)
        {
            switch (value)
            {
                case BulletinCategory.None:
                    return Resources.None;
                case BulletinCategory.Unknown:
                    return Resources.Unknown;
                case BulletinCategory.Miscellaneous:
                    return Resources.Other;
                case BulletinCategory.Security:
                    return Resources.Security;
                case BulletinCategory.SecurityIdenticalUAU:
                    return Resources.Security;
                case BulletinCategory.OtherIdenticalUAU:
                    return Resources.Other;
                case BulletinCategory.SecurityFix:
                    return Resources.Other;
                case BulletinCategory.BugFix:
                    return Resources.Bug_fix;
                case BulletinCategory.Enhancement:
                    return Resources.Enhancement;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Converts KnownPatchType to PatchCategory through chained conditionals, then labels it
        /// with ToPatchCategoryString. For example SecurityPatch becomes SecurityPatches and shows
        /// PatchTypeSecurity. Any other type becomes PatchCategory.Unknown, which has no case
        /// there, so the result is an empty string.
        /// </summary>
        public static String ToLocalizedString(this KnownPatchType value)
        {
            var patchCategory = value == KnownPatchType.CustomActions
                ? PatchCategory.CustomActions
                : value == KnownPatchType.SecurityTools
                    ? PatchCategory.SecurityTools
                    : value == KnownPatchType.SoftwareDistribution
                        ? PatchCategory.SoftwareDistribution
                        : value == KnownPatchType.SecurityPatch
                            ? PatchCategory.SecurityPatches
                            : value == KnownPatchType.NonSecurityPatch ? PatchCategory.NonSecurityPatches : PatchCategory.Unknown;

            return patchCategory.ToPatchCategoryString();
        }

        /// <summary>
        /// Every search operator has its own resource. WithinThePastDays uses
        /// SearchOperatorWithinPastDays. Unlisted operators give an empty string.
        /// </summary>
        public static String ToLocalizedString(this SearchOperator value)
        {
            switch (value)
            {
                case SearchOperator.Contains:
                    return Resources.SearchOperatorContains;
                case SearchOperator.DoesNotContain:
                    return Resources.SearchOperatorDoesNotContain;
                case SearchOperator.Is:
                    return Resources.SearchOperatorIs;
                case SearchOperator.IsNot:
                    return Resources.SearchOperatorIsNot;
                case SearchOperator.StartsWith:
                    return Resources.SearchOperatorStartsWith;
                case SearchOperator.EndsWith:
                    return Resources.SearchOperatorEndsWith;
                case SearchOperator.IsBefore:
                    return Resources.SearchOperatorIsBefore;
                case SearchOperator.IsAfter:
                    return Resources.SearchOperatorIsAfter;
                case SearchOperator.IsLessThan:
                    return Resources.SearchOperatorIsLessThan;
                case SearchOperator.IsGreaterThan:
                    return Resources.SearchOperatorIsGreaterThan;
                case SearchOperator.WithinThePastDays:
                    return Resources.SearchOperatorWithinPastDays;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The four default groups, identified by SystemGroupOrder, get fixed localized
        /// descriptions. Any other group shows its stored Description, which may be null.
        /// </summary>
        public static String ToMachineGroupDescription(this ManagedGroupDetails machineGroup)
        {
            Argument.NotNull(machineGroup, "machineGroup");

            switch (machineGroup.SystemGroupOrder)
            {
                case ManagedGroupDefault.EntireNetwork:
                    return Resources.DescriptionEntireNetwork;
                case ManagedGroupDefault.MyDomain:
                    return Resources.DescriptionMyDomain;
                case ManagedGroupDefault.MyTestMachines:
                    return Resources.DescriptionMyTestMachines;
                case ManagedGroupDefault.MyMachine:
                    return Resources.DescriptionMyMachine;
                default:
                    return machineGroup.Description;
            }
        }

        /// <summary>
        /// For the four default groups the stored name is ignored and the localized business-object
        /// name is used, so renaming those groups in data does not change what is shown. Other
        /// groups keep the name passed in.
        /// </summary>
        public static String ToMachineGroupName(this String name, ManagedGroupDefault groupDefault)
        {
            switch (groupDefault)
            {
                case ManagedGroupDefault.EntireNetwork:
                    return MELRERO.BusinessObjects.Scans.DataLocalizedResources.EntireNetwork;
                case ManagedGroupDefault.MyDomain:
                    return MELRERO.BusinessObjects.Scans.DataLocalizedResources.MyDomain;
                case ManagedGroupDefault.MyTestMachines:
                    return MELRERO.BusinessObjects.Scans.DataLocalizedResources.MyTestMachines;
                case ManagedGroupDefault.MyMachine:
                    return MELRERO.BusinessObjects.Scans.DataLocalizedResources.MyMachine;
                default:
                    return name;
            }
        }

        /// <summary>
        /// Checks for null, then passes Name and SystemGroupOrder to the string overload, so a
        /// details object and a summary object for the same group display the same name.
        /// </summary>
        public static String ToMachineGroupName(this ManagedGroupDetails machineGroup)
        {
            Argument.NotNull(machineGroup, "machineGroup");
            return ToMachineGroupName(machineGroup.Name, machineGroup.SystemGroupOrder);
        }

      /// <summary>
      /// Same forwarding as the details overload, for summary objects.
      /// </summary>
      public static String ToMachineGroupName(this ManagedGroupSummary machineGroup)
      {
         Argument.NotNull(machineGroup, "machineGroup");
         return ToMachineGroupName(machineGroup.Name, machineGroup.SystemGroupOrder);
      }

      /// <summary>
      /// Returns fixed English literals rather than resources. An OSType with no case throws
      /// ArgumentOutOfRangeException instead of falling back like the other methods.
      /// </summary>
      public static String ToOsTypeDisplayName(this OSType osType)
      {
         switch (osType)
         {
            case OSType.AIX:
               return "Aix";
            case OSType.HPUX:
               return "Hpux";
            case OSType.Linux:
               return "Linux";
            case OSType.Mac:
               return "Mac";
            case OSType.Solaris:
               return "Solaris";
            case OSType.Windows:
               return "Windows";
            case OSType.Unknown:
               return "Unknown";
            default:
               throw new ArgumentOutOfRangeException("osType");
         }
      }

        /// <summary>
        /// SecurityPatches and RolledUpSecurity share the security label. Unknown and any category
        /// without a case reach the empty string after the switch.
        /// </summary>
        public static String ToPatchCategoryString(this PatchCategory value)
        {
            switch (value)
            {
                case PatchCategory.SecurityPatches:
                case PatchCategory.RolledUpSecurity:
                    return Resources.PatchTypeSecurity;
                case PatchCategory.NonSecurityPatches:
                    return Resources.PatchTypeNonSecurity;
                case PatchCategory.SecurityTools:
                    return Resources.PatchTypeSecurityTool;
                case PatchCategory.SoftwareDistribution:
                    return Resources.PatchTypeSoftwareDistro;
                case PatchCategory.CustomActions:
                    return Resources.PatchTypeCustomAction;
            }
            return string.Empty;
        }

        /// <summary>
        /// Scan, quick scan and monitor parts use scan template names. Deployment and unmanage
        /// parts use deployment template names, and power parts use the power name. Any other part
        /// type keeps the name passed in, so its built-in id is not recognized here.
        /// </summary>
        public static String ToPolicyPartName(this PolicyPartType partType, String name, Guid id)
        {
            switch (partType)
            {
                case PolicyPartType.AgentScan:
                case PolicyPartType.AgentQuickScan:
                case PolicyPartType.AgentMonitor:
                    return ToScanTemplateName(name, id);

                case PolicyPartType.AgentDeployment:
                case PolicyPartType.AgentUnmanage:
                    return ToDeploymentTemplateName(name, id);

                case PolicyPartType.AgentPower:
                    return ToPowerTemplateName(name, id);

                default:
                    return name;
            }
        }

        /// <summary>
        /// Only the standard power policy id is recognized, and every other id keeps its stored
        /// description.
        /// </summary>
        public static String ToPowerTemplateDescription(this String description, Guid id)
        {
            if (id == BuiltInStandardPowerPolicyId)
            {
                return Resources.StandardPowerDescription;
            }
            return description;
        }

        /// <summary>
        /// Returns the same StandardPowerScanTemplateName resource that ToScanTemplateName uses for
        /// this id, so both paths agree on the power policy's name.
        /// </summary>
        public static String ToPowerTemplateName(this String name, Guid id)
        {
            if (id == BuiltInStandardPowerPolicyId)
            {
                return Resources.StandardPowerScanTemplateName;
            }
            return name;
        }

        /// <summary>
        /// Recognizes five built-in scan ids. The power policy id, which ToScanTemplateName does
        /// handle, has no description case here, so power descriptions come from
        /// ToPowerTemplateDescription. Other ids return the description unchanged.
        /// </summary>
        public static String ToScanTemplateDescription(this String description, Guid partId)
        {
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInWindowsSecurityPatchScanTemplateId)
            {
                return Resources.SecurityPatchScanTemplateDescription;
            }
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInWindowsScanForAllPatchesPatchScanTemplateId)
            {
                return Resources.WindowsAllPatchesPatchScanTemplateDescription;
            }
            if (partId == DataLocalizedResourceExtensions.BuiltInFullAssetScanId)
            {
                return Resources.AssetScanTemplateDescription;
            }
            if (partId == DataLocalizedResourceExtensions.BuiltInLinuxScanForAllConfigId)
            {
                return Resources.LinuxScanForAllConfigDescription;
            }
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInLinuxScanForSecurityConfigId)
            {
                return Resources.LinuxScanForSecurityConfigDescription;
            }
            return description;
        }

        /// <summary>
        /// Reads Name and Uid from the template with no null check, so a null template throws
        /// NullReferenceException on member access.
        /// </summary>
        public static String ToScanTemplateName(this PatchScanTemplate template) => template.Name.ToScanTemplateName(template.Uid);

        /// <summary>
        /// Checks six built-in ids, including the standard power policy, and returns the caller's
        /// name when none match. Linux and Windows scan names come from business-object resources,
        /// and the power name comes from this assembly's Resources.
        /// </summary>
        public static String ToScanTemplateName(this String name, Guid partId)
        {
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInWindowsSecurityPatchScanTemplateId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.WindowsSecurityPatchScanTemplateName;
            }
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInWindowsScanForAllPatchesPatchScanTemplateId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.WindowsAllPatchesScanTemplateName;
            }
            if (partId == DataLocalizedResourceExtensions.BuiltInFullAssetScanId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.AssetScanTemplateName;
            }
            if (partId == DataLocalizedResourceExtensions.BuiltInStandardPowerPolicyId)
            {
                return Resources.StandardPowerScanTemplateName;
            }
            if (partId == DataLocalizedResourceExtensions.BuiltInLinuxScanForAllConfigId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.LinuxScanForAllConfig;
            }
            if (partId == MELRERO.BusinessObjects.Scans.DataLocalizedResources.BuiltInLinuxScanForSecurityConfigId)
            {
                return MELRERO.BusinessObjects.Scans.DataLocalizedResources.LinuxScanForSecurityConfig;
            }
            return name;
        }

        /// <summary>
        /// Maps true and false to the localized Yes and No resources.
        /// </summary>
        public static String ToYesNo(this bool value)
        {
            return (value ? Resources.Yes : Resources.No);
        }

        /// <summary>
        /// A missing status shows NoStatus. Otherwise the value is unwrapped and passed to the
        /// public overload with the same uninstall flag.
        /// </summary>
        internal static string GetDeploymentStatus(this DeploymentResult? status, bool uninstall)
        {
            return !status.HasValue ? Resources.NoStatus : status.Value.GetDeploymentStatus(uninstall);
        }

        /// <summary>
        /// Each discovery filter type has a base label, and each File variant appends
        /// ManagedGroupLink to it. For example IPRangeFile gives ManagedGroupIPRange followed by
        /// ManagedGroupLink. includeChild affects only OfflineDirectory, name is used only for
        /// Criteria, and unlisted types show NotRecorded.
        /// </summary>
        internal static string ToDiscoveryFilterPresentationValues(this DiscoveryFilterType category, bool includeChild = false, string name = null)
        {
           switch (category)
            {
                case DiscoveryFilterType.Domain:
                    return Resources.ManagedGroupDomain;
                case DiscoveryFilterType.DomainFile:
                    // DomainFile has no label of its own, so it combines the domain label with the
                    // link suffix.
                    return Resources.ManagedGroupDomain + Resources.ManagedGroupLink;
                case DiscoveryFilterType.OrganizationalUnit:
                    return Resources.ManagedGroupOU;
                case DiscoveryFilterType.IPAddress:
                    return Resources.IPAddress;
                case DiscoveryFilterType.IPv6:
                    return Resources.IPv6Address;
                case DiscoveryFilterType.IPAddressFile:
                    return Resources.IPAddress + Resources.ManagedGroupLink;
                case DiscoveryFilterType.IPRange:
                    return Resources.ManagedGroupIPRange;
                case DiscoveryFilterType.IPRangeFile:
                    return Resources.ManagedGroupIPRange + Resources.ManagedGroupLink;
                case DiscoveryFilterType.MachineFile:
                    return Resources.ManagedGroupMachine + Resources.ManagedGroupLink;
                case DiscoveryFilterType.MachineName:
                    return Resources.ManagedGroupMachine;
                case DiscoveryFilterType.NestedGroup:
                    return Resources.ManagedGroupNested;
                case DiscoveryFilterType.OfflineDirectory:
                    // With includeChild set, AndSubdirectories is appended, so a directory filter
                    // that also covers child folders reads differently from one that does not.
                    string path = Resources.ManagedGroupOfflineDirectory;
                    if (includeChild)
                        path += Resources.AndSubdirectories;

                    return path;
                case DiscoveryFilterType.OfflineDirectoryFile:
                    return Resources.ManagedGroupOfflineDirectory + Resources.ManagedGroupLink;
                case DiscoveryFilterType.OfflineImage:
                    return Resources.ManagedGroupVMOffline;
                case DiscoveryFilterType.OfflineImageFile:
                    return Resources.ManagedGroupVMOffline + Resources.ManagedGroupLink;
                case DiscoveryFilterType.EsxHostedOfflineSystem:
                    return Resources.ManagedGroupVMwareESXServer;
                case DiscoveryFilterType.VirtualCenterHostedOfflineSystem:
                    return Resources.ManagedGroupVCenterServer;
                case DiscoveryFilterType.VirtualServerWildcard:
                   return Resources.VirtualServer;
                case DiscoveryFilterType.Criteria:
                   // Criteria filters show the caller-supplied name. With the default null
                   // argument the method returns null for this type.
                   return name;
                default:
                    return Resources.NotRecorded;
            }
        }

        /// <summary>
        /// A null summary is rejected before any field is read.
        /// </summary>
        internal static string ToLocalizedString(this EventSummary summary)
        {
            Argument.NotNull(summary, "summary");

            // Deploy events return the Deployment label whatever their ScanType holds. Only
            // non-deploy events are labelled by scan type.
            if (summary.ItemType == EventType.Deploy)
            {
                return Resources.Deployment;
            }
            switch (summary.ScanType)
            {
                case ScanType.WindowsPatch:
                    return Resources.PatchScan;
                case ScanType.Asset:
                    return Resources.AssetScan;
                case ScanType.PowerStatus:
                    return Resources.PowerStatusScan;
                // Scan types without a label here, and any other event kind, return an empty
                // string.
                default:
                    return String.Empty;
            }
        }
    }
}
