/*
 * Translates between the fixed English names that built-in catalog items carry in storage and the
 * display names read from the Properties.Resources strings, and turns DeploymentResult and
 * DeploymentState values into display text. Each From method compares its input against one or
 * more resource strings and returns the matching private constant, and each To method goes the
 * other way. A name that matches nothing is returned unchanged, so user-created items pass through
 * both directions untouched. The Guid fields are exposed only through read-only properties, for
 * callers to compare template ids against. ToLocalizedString for DeploymentResult handles some
 * statuses itself and hands all others to GetDeploymentStatus with uninstall set to false.
 */
using System;
using System.Globalization;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.BusinessObjects.Scans
{
	/// <summary>
	/// DataLocalizedResources provides localized string resources for built in resources, as well as translations of catalog items
	/// between their under the covers labels and the visible on screen labels
	/// </summary>
	public static class DataLocalizedResources
	{
        #region private constants
		/// <summary>
		/// Backend catalog names as stored on the server. They are never localized: the From
		/// methods return them and the To methods match against them. If a value here changed,
		/// items already stored under the old name would no longer be recognized and would pass
		/// through untranslated.
		/// </summary>
		private const string BuiltInAgentStandardDeployTemplate = "Agent Standard";
	    /// <summary>
	    /// Discovery filter names have no spaces, while the matching machine group names below do.
	    /// So the same on-screen EntireNetwork text becomes EntireNetwork or Entire Network,
	    /// depending on whether FromLocalizedDiscoveryFilterName or FromLocalizedMachineGroupName
	    /// is called.
	    /// </summary>
	    private const string BuiltInEntireNetworkDiscoveryFilter = "EntireNetwork";
		private const string BuiltInEntireNetworkGroup = "Entire Network";
		private const string BuiltInFullAssetScanTemplate = "Full Asset Scan";
		/// <summary>
		/// Holds the same text as BuiltInWindowsAllPatchesScanTemplate, so a stored All Patches
		/// name alone does not tell Linux from Windows. The caller's choice of
		/// ToLocalizedLinuxPatchScanTemplateName or ToLocalizedWindowsPatchScanTemplateName decides
		/// which resource string is shown.
		/// </summary>
		private const string BuiltInLinuxAllPatchesScanTemplate = "All Patches";
		private const string BuiltInLinuxSecurityPatchesScanTemplate = "Security Patches";
		private const string BuiltInLinuxUpdateAllDeployTemplate = "Update All";
		private const string BuiltInMyDomainDiscoveryFilter = "MyDomain";
		private const string BuiltInMyDomainGroup = "My Domain";
		private const string BuiltInMyMachineDiscoveryFilter = "MyMachine";
		private const string BuiltInMyMachineGroup = "My Machine";
		/// <summary>
		/// My Test Machines exists only as a group name; no discovery filter constant corresponds
		/// to it.
		/// </summary>
		private const string BuiltInMyTestMachinesGroup = "My Test Machines";
		private const string BuiltInVirtualMachineDeployTemplate = "Virtual Machine Standard";
		private const string BuiltInWindowsAllPatchesScanTemplate = "All Patches";
		private const string BuiltInWindowsSecurityPatchScanTemplate = "Security Patch Scan";
		private const string BuiltInWindowsStandardDeployTemplate = "Standard";
		/// <summary>
		/// FromLocalizedWindowsDeployTemplateName produces this name, but
		/// ToLocalizedWindowsPatchDeployTemplateName does not test for it. A stored name with this
		/// value is therefore shown as stored rather than as the WindowsDeployWithCleanupPatches
		/// resource text.
		/// </summary>
		private const string BuiltInWindowsStandardWithPatchCleanupDeployTemplate = "Standard With Patch Clean-Up";
        
        // these both have to be here, even though we can't read them from resources until runtime, because
        // we need them to compare against which are the 'right' value (either the key for the language stored in the db, or the GUID of the template)
		private static readonly Guid _builtInAgentStandardDeploymentTemplateId = new Guid("61F3F1A7-0698-4B2B-8EF1-32AA136ED9F7");
        /// <summary>
        /// Unlike the names, these ids do not vary with language. A caller can identify a built-in
        /// item by id even when its displayed name has been translated.
        /// </summary>
        private static readonly Guid _builtInFullAssetScanId = new Guid("425A55B6-FC2D-4F4D-AE3E-728347D8E858");
        private static readonly Guid _builtInLinuxDeployConfigId = new Guid("AD8AA1E4-33EF-4D2D-84E4-11657642134E");
        private static readonly Guid _builtInLinuxScanForAllConfigId = new Guid("275B374F-8F01-4A80-8DA2-B952280A68EE");
        private static readonly Guid _builtInLinuxScanForSecurityConfigId = new Guid("EC661B38-3DFF-412A-9509-515B9C2782E5");

        private static readonly Guid _builtInStandardPowerPolicyId = new Guid("18C44F81-5574-4878-A3F5-8987A78248B6");
        
        private static readonly Guid _builtInVirtualMachineStandardTemplateId = new Guid("0B6A3562-8281-4030-98EC-685325550D06");

        private static readonly Guid _builtInWindowsCleanupPatchesDeploymentTemplateId = new Guid("4764D87F-7941-4AEB-8704-A9EB1A6EC2CB");
        private static readonly Guid _builtInWindowsScanForAllPatchesPatchScanTemplateId = new Guid("0ACEA94E-38FA-487E-BBE7-54B95AA3C883");
        private static readonly Guid _builtInWindowsSecurityPatchScanTemplateId = new Guid("4C7069EB-6E1C-4352-91FC-04D4D8ABC07B");
        private static readonly Guid _builtInWindowsStandardDeploymentTemplateId = new Guid("7B5BC7E4-7437-47AC-AE2E-569FFDB0CCF8");
        #endregion

		#region public static properties

		/// <summary>
		/// Each string property reads Properties.Resources on every access instead of keeping the
		/// text in a field, so the value follows the resource culture in effect at that moment. The
		/// From methods compare their input against these properties.
		/// </summary>
		public static string AgentStandard => Properties.Resources.AgentStandard;

		public static string AssetScanTemplateName => Properties.Resources.AssetScanTemplateName;

		/// <summary>
		/// The Guid properties only return the static readonly fields, so callers can read the ids
		/// but cannot replace them.
		/// </summary>
		public static Guid BuiltInAgentStandardDeploymentTemplateId => _builtInAgentStandardDeploymentTemplateId;

		public static Guid BuiltInFullAssetScanId => _builtInFullAssetScanId;

		public static Guid BuiltInLinuxDeployConfigId => _builtInLinuxDeployConfigId;

		public static Guid BuiltInLinuxScanForAllConfigId => _builtInLinuxScanForAllConfigId;

		public static Guid BuiltInLinuxScanForSecurityConfigId => _builtInLinuxScanForSecurityConfigId;

		public static Guid BuiltInStandardPowerPolicyId => _builtInStandardPowerPolicyId;

		public static Guid BuiltInVirtualMachineStandardTemplateId => _builtInVirtualMachineStandardTemplateId;

		public static Guid BuiltInWindowsCleanupPatchesDeploymentTemplateId => _builtInWindowsCleanupPatchesDeploymentTemplateId;

		public static Guid BuiltInWindowsScanForAllPatchesPatchScanTemplateId => _builtInWindowsScanForAllPatchesPatchScanTemplateId;

		public static Guid BuiltInWindowsSecurityPatchScanTemplateId => _builtInWindowsSecurityPatchScanTemplateId;

		public static Guid BuiltInWindowsStandardDeploymentTemplateId => _builtInWindowsStandardDeploymentTemplateId;

		/// <summary>
		/// EntireNetwork, MyDomain and MyMachine serve both the discovery-filter and the
		/// machine-group translations, so one display string maps back to two different backend
		/// names.
		/// </summary>
		public static string EntireNetwork => Properties.Resources.EntireNetwork;

		public static string LinuxDeploymentConfig => Properties.Resources.LinuxDeploymentConfig;

		public static string LinuxScanForAllConfig => Properties.Resources.LinuxScanForAllConfig;

		public static string LinuxScanForSecurityConfig => Properties.Resources.LinuxScanForSecurityConfig;

		public static string MyDomain => Properties.Resources.MyDomain;

		public static string MyMachine => Properties.Resources.MyMachine;

		public static string MyTestMachines => Properties.Resources.MyTestMachines;

		public static string VirtualMachineStandard => Properties.Resources.VirtualMachineStandard;

		public static string WindowsAllPatchesScanTemplateName => Properties.Resources.WindowsAllPatchesScanTemplateName;

		/// <summary>
		/// The property name and the resource key differ here: this reads
		/// SecurityPatchScanTemplateName. That is the same key
		/// ToLocalizedWindowsPatchScanTemplateName returns, so both directions use identical text.
		/// </summary>
		public static string WindowsSecurityPatchScanTemplateName => Properties.Resources.SecurityPatchScanTemplateName;

		/// <summary>
		/// Reads the Standard resource, the same key ToLocalizedWindowsPatchDeployTemplateName
		/// returns for the stored Standard name.
		/// </summary>
		public static string WindowsStandardDeployTemplateName => Properties.Resources.Standard;

		/// <summary>
		/// Reads WindowsDeployWithCleanupPatches; FromLocalizedWindowsDeployTemplateName maps this
		/// text to Standard With Patch Clean-Up.
		/// </summary>
		public static string WindowsStandardDeployTemplateWithCleanupPatches => Properties.Resources.WindowsDeployWithCleanupPatches;

		#endregion

        #region from local to catalog static

        /// <summary>
		/// Gets the unlocalized(on the server), backend facing catalog name based on its localized(to the client), front end facing name
		/// </summary>
		/// <param name="localizedName">The localized name.</param>
		/// <returns>System.String.</returns>
		public static string FromLocalizedAssetScanTemplateName(this string localizedName)
		{
			// Declared as an extension on string. The comparison is ordinal and ignores case, so
			// the resource text in any casing maps to Full Asset Scan. Any other input, such as a
			// user-named template or null, is returned as given.
			return String.Equals(localizedName, Properties.Resources.AssetScanTemplateName, StringComparison.OrdinalIgnoreCase) ? DataLocalizedResources.BuiltInFullAssetScanTemplate : localizedName;
		}

		/// <summary>
		/// Gets the backend facing (unlocalized) discovery filter name based on its localized(to the client), front end facing name
		/// </summary>
		/// <param name="localizedName">The localized name.</param>
		/// <returns>System.String.</returns>
		public static string FromLocalizedDiscoveryFilterName(string localizedName)
		{
			// Checks run in order and the first match wins. With three distinct resource strings
			// at most one can match, but if a translation made two of them equal, the earlier
			// backend name would be returned.
			if (String.Equals(localizedName, EntireNetwork, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInEntireNetworkDiscoveryFilter;
			}

			if (String.Equals(localizedName, MyDomain, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInMyDomainDiscoveryFilter;
			}

			// Example: the current MyMachine resource text, in any casing, yields MyMachine, while
			// a custom filter name such as Lab PCs is returned unchanged.
			return String.Equals(localizedName, MyMachine, StringComparison.OrdinalIgnoreCase) ? DataLocalizedResources.BuiltInMyMachineDiscoveryFilter : localizedName;
		}

		/// <summary>
		/// Gets the unlocalized(on the server), backend facing Linux Patch Deployment Configuration name based on its localized(to the client), front end facing name
		/// </summary>
		/// <param name="localizedName">The localized name.</param>
		/// <returns>System.String.</returns>
		public static string FromLocalizedLinuxPatchDeployConfigurationName(string localizedName)
			=> String.Equals(localizedName, LinuxDeploymentConfig, StringComparison.OrdinalIgnoreCase)
				? DataLocalizedResources.BuiltInLinuxUpdateAllDeployTemplate
				: localizedName;

		/// <summary>
		/// Gets the unlocalized(on the server), backend facing Linux Patch Scan Configuration name based on its localized(to the client), front end facing name
		/// </summary>
		/// <param name="localizedName">The localized name.</param>
		/// <returns>System.String.</returns>
		public static string FromLocalizedLinuxPatchScanTemplateName(string localizedName)
		{
			// The security configuration is tested first. Both possible results are fixed backend
			// names, and All Patches is the same text the Windows all-patches translation returns.
			if (String.Equals(localizedName, LinuxScanForSecurityConfig, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInLinuxSecurityPatchesScanTemplate;
			}

			return String.Equals(localizedName, LinuxScanForAllConfig, StringComparison.OrdinalIgnoreCase)
				? DataLocalizedResources.BuiltInLinuxAllPatchesScanTemplate
				: localizedName;
		}

		/// <summary>
		/// Gets the backend facing (unlocalized) machine group name based on its localized(to the client), front end facing name
		/// </summary>
		/// <param name="localizedName">The localized name.</param>
		/// <returns>System.String.</returns>
		public static string FromLocalizedMachineGroupName(string localizedName)
		{
			// Returns the spaced group names, whereas FromLocalizedDiscoveryFilterName maps the
			// same three display strings to unspaced filter names. This method also recognizes My
			// Test Machines, which has no discovery-filter counterpart.
			if (String.Equals(localizedName, EntireNetwork, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInEntireNetworkGroup;
			}

			if (String.Equals(localizedName, MyDomain, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInMyDomainGroup;
			}

			if (String.Equals(localizedName, MyTestMachines, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInMyTestMachinesGroup;
			}

			// Example: the MyMachine resource text gives My Machine here, while the
			// discovery-filter translation of the same text gives MyMachine.
			return String.Equals(localizedName, MyMachine, StringComparison.OrdinalIgnoreCase) ? DataLocalizedResources.BuiltInMyMachineGroup : localizedName;
		}

		/// <summary>
		/// Gets the unlocalized(on the server), backend facing deploy template name based on its localized(to the client), front end facing name
		/// </summary>
		/// <param name="localizedName">The localized name.</param>
		/// <returns>System.String.</returns>
		public static string FromLocalizedWindowsDeployTemplateName(string localizedName)
		{
			// Four built-in deploy templates are recognized, tested in the order Standard,
			// Standard With Patch Clean-Up, Agent Standard, Virtual Machine Standard. Whole-string
			// equality means the Standard display text cannot match the longer clean-up text as a
			// prefix.
			if (String.Equals(localizedName, WindowsStandardDeployTemplateName, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInWindowsStandardDeployTemplate;
			}

			if (String.Equals(localizedName, WindowsStandardDeployTemplateWithCleanupPatches, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInWindowsStandardWithPatchCleanupDeployTemplate;
			}

			if (String.Equals(localizedName, AgentStandard, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInAgentStandardDeployTemplate;
			}

			return String.Equals(localizedName, VirtualMachineStandard, StringComparison.OrdinalIgnoreCase) ? DataLocalizedResources.BuiltInVirtualMachineDeployTemplate : localizedName;
		}

		/// <summary>
		/// Gets the unlocalized(on the server), backend facing Windows Scan template name based on its localized(to the client), front end facing name
		/// </summary>
		/// <param name="localizedName">The localized name.</param>
		/// <returns>System.String.</returns>
		public static string FromLocalizedWindowsPatchScanTemplateName(string localizedName)
		{
			// Example: the SecurityPatchScanTemplateName resource text becomes Security Patch
			// Scan. Passing that to ToLocalizedWindowsPatchScanTemplateName yields the same
			// resource text again, so built-in names round-trip.
			if (String.Equals(localizedName, WindowsSecurityPatchScanTemplateName, StringComparison.OrdinalIgnoreCase))
			{
				return DataLocalizedResources.BuiltInWindowsSecurityPatchScanTemplate;
			}

			return String.Equals(localizedName, WindowsAllPatchesScanTemplateName, StringComparison.OrdinalIgnoreCase)
				? DataLocalizedResources.BuiltInWindowsAllPatchesScanTemplate
				: localizedName;
		}

        /// <summary>
        /// Gets the localized string from a locale string
        /// </summary>
        /// <param name="status">The DeploymentResult value of the status object.</param>
        /// <param name="uninstall">True if we want the uninstall equivalent of the status</param>
		/// <param name="nativeErrorCode">From deployment status/summary</param>
		/// <param name="nativeErrorMessage">From deployment status/summary</param>
		public static string GetDeploymentStatus(this DeploymentResult status, bool uninstall, int? nativeErrorCode, string nativeErrorMessage)
		{
		    // Declared as an extension on DeploymentResult. Each listed status maps straight to a
		    // resource string. The uninstall flag matters only for FinishedPendingReboot,
		    // SucceededUninstall, FailedUninstall, Completed and Running. The native error code
		    // and message are used only by the ExecutionError and SSUpdateWindowsFailure branch.
		    switch (status)
		    {
                case DeploymentResult.UserCanceled:
		            return Properties.Resources.UserCanceled;
                case DeploymentResult.BuildingDeploymentPackage:
                    return Properties.Resources.BuildingDeploymentPackage;
                case DeploymentResult.FilesCopied:
		            return Properties.Resources.FilesCopied;
                case DeploymentResult.DeployingPackage:
		            return Properties.Resources.DeployingPackages;
                case DeploymentResult.Executed:
		            return Properties.Resources.Executed;
                case DeploymentResult.Executing:
		            return Properties.Resources.Executing;
                case DeploymentResult.Failed:
		            return Properties.Resources.Failed;
                case DeploymentResult.FailedToSchedulePatchDeployment:
		            return Properties.Resources.FailedToSchedulePatchDeployment;
                case DeploymentResult.Scheduled:
		            return Properties.Resources.Scheduled;
                case DeploymentResult.ExecutedPendingReboot:
		            return Properties.Resources.ExecutedPendingReboot;
                case DeploymentResult.Finished:
		            return Properties.Resources.Finished;
                case DeploymentResult.FinishedPendingReboot:
		            // With uninstall true the uninstall wording is chosen; otherwise the install
		            // wording, which is the same text ToLocalizedString returns for this status.
		            return uninstall ? Properties.Resources.UninstallFinishedPendingReboot : Properties.Resources.FinishedPendingReboot;
                case DeploymentResult.SucceededUninstall:
		            // This case returns a different resource depending on uninstall. It mirrors
		            // the FailedUninstall case below.
		            return uninstall ? Properties.Resources.UninstallSucceeded : Properties.Resources.SuccessfullyInstalled;
                // Uninstall true gives the uninstall failure text, otherwise the installation
                // failure text.
                case DeploymentResult.FailedUninstall:
		            return uninstall ? Properties.Resources.UninstallFailed : Properties.Resources.InstallationFailed;
                case DeploymentResult.Completed:
		            // Completed yields the same pair of strings as SucceededUninstall:
		            // UninstallSucceeded when uninstall is true, otherwise SuccessfullyInstalled.
		            return uninstall ? Properties.Resources.UninstallSucceeded : Properties.Resources.SuccessfullyInstalled;
                case DeploymentResult.Running:
                    // With uninstall true, Running shows the vendor patch uninstalling text;
                    // otherwise it shows the general deployment running text.
                    return uninstall ? Properties.Resources.VendorPatchesUninstalling : Properties.Resources.DeploymentRunning;
                case DeploymentResult.UnableToVerify:
                    return Properties.Resources.UnableToVerify;
                case DeploymentResult.Canceled:
		            return Properties.Resources.Canceled;
                case DeploymentResult.ExecutedVerificationUnknow:
		            return Properties.Resources.CompleteNotVerified;
                case DeploymentResult.PendingScheduledRescan:
		            return Properties.Resources.PendingRescan;
                case DeploymentResult.RunningScheduledRescan:
		            return Properties.Resources.RescanInProgress;
                case DeploymentResult.Downloaded:
		            return Properties.Resources.Downloaded;
                case DeploymentResult.Rebooted:
		            return Properties.Resources.Rebooted;
                case DeploymentResult.AwaitAgentSynchronisation:
		            return Properties.Resources.WaitForServer;
                case DeploymentResult.PreDeployPreCheck:
		            return Properties.Resources.InitializingVirtialMachine;
                case DeploymentResult.DisableNetwork:
		            return Properties.Resources.DisableNetwork;
                case DeploymentResult.PowerOn:
		            return Properties.Resources.PowerOn;
                case DeploymentResult.MonitorStatus:
		            return Properties.Resources.MonitorStatus;
                case DeploymentResult.PowerOff:
		            return Properties.Resources.PowerOff;
                case DeploymentResult.EnableNetwork:
		            return Properties.Resources.EnableNetwork;
                case DeploymentResult.EnableSysprep:
		            return Properties.Resources.EnableSysprep;
                case DeploymentResult.ExternalRebootRequested:
		            return Properties.Resources.ExternalRebootRequested;
                case DeploymentResult.TakeSnapshot:
		            return Properties.Resources.TakeSnapshot;
                case DeploymentResult.CleanupSnapshots:
		            return Properties.Resources.CleanupSnapshots;
                case DeploymentResult.ConvertToTemplate:
		            return Properties.Resources.ConvertToTemplate;
                case DeploymentResult.PatchDownloadRetry:
		            return Properties.Resources.PatchDownloadRetry;
                case DeploymentResult.DownloadingFiles:
		            return Properties.Resources.DownloadingFiles;
                case DeploymentResult.FileDownloadStarted:
		            return Properties.Resources.FileDownloadStarted;
                case DeploymentResult.FileDownloadFailed:
		            return Properties.Resources.FileDownloadFailed;
                case DeploymentResult.FileDownloadComplted:
		            return Properties.Resources.FileDownloadCompleted;
                case DeploymentResult.FileDownloadsComplete:
		            return Properties.Resources.FileDownloadsComplete;
                // Completing with errors shares the FileDownloadFailed resource with the
                // single-file failure above, so the two statuses display identically.
                case DeploymentResult.FileDownloadsCompleteWithErrors:
		            return Properties.Resources.FileDownloadFailed;
                case DeploymentResult.DeploymentInitialization:
		            return Properties.Resources.DeploymentInitializing;
                case DeploymentResult.NotScanned_Error201NetworkProblem:
		            return Properties.Resources.Error201NetworkProblem;
                case DeploymentResult.NotScanned_Error202NetworkOrSystemError:
		            return Properties.Resources.Error202NetworkOrSystemError;
                case DeploymentResult.NotScanned_Roll231_230:
		            return Properties.Resources.NotScannedReason230;
                case DeploymentResult.NotScanned_Roll231_452:
		            return Properties.Resources.NotScannedReason452;
                case DeploymentResult.NotScanned_Roll231_453:
		            return Properties.Resources.NotScannedReason453;
                case DeploymentResult.NotScanned_CredentialsInvalid:
		            return Properties.Resources.CredentialsInvalid;
                case DeploymentResult.NotScanned_MachineFoundButIsNotListeningOn139Or445:
		            return Properties.Resources.MachineFoundButIsNotListeningOn139Or445;
                case DeploymentResult.NotScanned_MachineNotFound:
		            return Properties.Resources.MachineNotFound;
                case DeploymentResult.NotScanned_MachineNotFoundOn139Or445IsFirewalled:
		            return Properties.Resources.MachineNotFoundOn139Or445IsFirewalled;
                case DeploymentResult.NotScanned_NoAdminShareAccess:
		            return Properties.Resources.NoAdminShareAccess;
                case DeploymentResult.NotScanned_NoRegistryAccess:
		            return Properties.Resources.NoRegistryAccess;
                case DeploymentResult.NotScanned_NotAnAdministrator:
		            return Properties.Resources.NotAdministrator;
                case DeploymentResult.NotScanned_PlatformIsNotNT:
		            return Properties.Resources.PlatformIsNotNT;
                case DeploymentResult.NotScanned_UnknownCE:
		            return Properties.Resources.UnknownCE;
                case DeploymentResult.NotScanned_UnsupportedOperatingSystemOrLevel:
		            return Properties.Resources.UnsupportedOperatingSystemServicePack;
                case DeploymentResult.VirtualDeploymentFailed:
		            return Properties.Resources.VirtualDeploymentFailed;
                case DeploymentResult.VirtualDeploymentInProgress:
		            return Properties.Resources.VirtualDeploymentInProgress;
                case DeploymentResult.PreDeploySnapshotFailed:
		            return Properties.Resources.PreDeploySnapshotFailed;
                case DeploymentResult.ConvertToVirtualMachineFailed:
		            return Properties.Resources.ConvertToVirtualMachineFailed;
                case DeploymentResult.OfflineOperationsNotSupported:
		            return Properties.Resources.OfflineOperationsNotSupported;
                case DeploymentResult.UnableToConnectToVirtualServer:
		            return Properties.Resources.UnableToConnectToVirtualServer;
                case DeploymentResult.UnableToFindVirtualMachine:
		            return Properties.Resources.UnableToFindVirtualMachine;
                case DeploymentResult.UnableToDeployToSuspendedVirtualMachine:
		            return Properties.Resources.UnableToDeployToSuspendedVirtualMachine;
                case DeploymentResult.UnableToDeployToOfflineVirtualMachineUsingDistributionServers:
		            return Properties.Resources.UnableToDeployToOfflineVirtualMachineUsingDistributionServers;
                case DeploymentResult.OnlineCredentialsAreNotAvailable:
		            return Properties.Resources.OnlineCredentialsAreNotAvailable;
                case DeploymentResult.PatchCopyFailed:
		            return Properties.Resources.PatchCopyFailed;
                case DeploymentResult.PatchRemovedDueToMissingFile:
		            return Properties.Resources.PatchRemovedDueToMissingFile;
                case DeploymentResult.NotLicensedToDeployPatch:
		            return Properties.Resources.NotLicensedToDeployPatch;
                case DeploymentResult.LanguageDownloadNotAvailable:
		            return Properties.Resources.LanguageDownloadNotAvailable;
                case DeploymentResult.FileValidationFailed:
		            return Properties.Resources.FileValidationFailed;
                case DeploymentResult.FileIsMissing:
		            return Properties.Resources.FileIsMissing;
                case DeploymentResult.DeploymentLicensesExceeded:
		            return Properties.Resources.DeploymentLicensesExceeded;
                case DeploymentResult.NotScanned_InvalidGuestCredentials:
		            return Properties.Resources.InvalidGuestCredentials;
                case DeploymentResult.VMwareToolsNotRunning:
		            return Properties.Resources.VMwareToolsNotRunning;
                case DeploymentResult.VirtualDiskLocked:
		            return Properties.Resources.VirtualDiskLocked;
                case DeploymentResult.ErrorCreatingDeploymentPackage:
		            return Properties.Resources.ErrorCreatingDeploymentPackage;
                case DeploymentResult.TargetMachineOutOfDiskSpace:
		            return Properties.Resources.TargetMachineOutOfDiskSpace;
                case DeploymentResult.MachineMismatch:
		            return Properties.Resources.MachineMismatch;
                case DeploymentResult.UnableToOpenVmxFile:
		            return Properties.Resources.UnableToOpenVmxFile;
                case DeploymentResult.CompletedUninstall:
		            // CompletedUninstall ignores the uninstall flag and always yields the
		            // uninstall success text.
		            return Properties.Resources.UninstallSucceeded;
                case DeploymentResult.StagedDeploymentScheduled:
		            return Properties.Resources.StagedDeploymentScheduled;
                case DeploymentResult.FailedToScheduleStagedDeployment:
		            return Properties.Resources.FailedToScheduleStagedDeployment;
                case DeploymentResult.ExecutionError:
                case DeploymentResult.SSUpdateWindowsFailure:
			        // ExecutionError and SSUpdateWindowsFailure share this branch. With a code
			        // present, for example code 42 and message Disk full, the
			        // ErrorWithMessageAndCode_2 format receives the message as argument 0 and the
			        // code as argument 1; a null message formats as empty text. Without a code,
			        // the message is dropped and the generic Error text is returned.
			        if (nativeErrorCode != null)
			        {
						return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ErrorWithMessageAndCode_2, nativeErrorMessage, nativeErrorCode);
			        }

		            return Properties.Resources.Error;
		        default:
		            // Any unlisted status falls back to the enum value's own text, such as its
		            // member name, formatted with the current culture. That text is not localized.
		            return String.Format(CultureInfo.CurrentCulture, "{0}", status);
		    }
		}

		#endregion

		#region from catalog to local static
		/// <summary>
		/// Gets the localized(to the client), front end facing name based on its unlocalized(on the server), backend facing catalog name
		/// </summary>
		/// <param name="constantTemplateName">Name of the constant template.</param>
		/// <returns>System.String.</returns>
		public static string ToLocalizedAssetScanTemplateName(string constantTemplateName)
		{
			// Reverse of FromLocalizedAssetScanTemplateName: the stored Full Asset Scan name, in
			// any casing, becomes the AssetScanTemplateName resource text. Any other name is
			// returned as stored.
			return String.Equals(constantTemplateName, DataLocalizedResources.BuiltInFullAssetScanTemplate, StringComparison.OrdinalIgnoreCase) ? Properties.Resources.AssetScanTemplateName : constantTemplateName;
		}

		/// <summary>
		/// Gets the localized(to the client), front end facing name from its (unlocalized) back end name
		/// </summary>
		/// <param name="sourceName">Name of the constant.</param>
		/// <returns>System.String.</returns>
		public static string ToLocalizedDiscoveryFilterName(string sourceName)
		{
			// A string switch compares by exact, case-sensitive matching, unlike the ignore-case
			// checks elsewhere, so a stored value such as myMachine is returned unchanged. A null
			// input reaches the default branch and comes back as null.
			switch (sourceName)
			{
				case DataLocalizedResources.BuiltInMyMachineDiscoveryFilter:
					return Properties.Resources.MyMachine;

				case DataLocalizedResources.BuiltInMyDomainDiscoveryFilter:
					return Properties.Resources.MyDomain;

				case DataLocalizedResources.BuiltInEntireNetworkDiscoveryFilter:
					return Properties.Resources.EntireNetwork;

				default:
					return sourceName;
			}
		}

		/// <summary>
		/// Gets the localized(to the client), front end facing name from its(unlocalized(on the back end) name
		/// </summary>
		/// <param name="sourceName">Name of the constant.</param>
		/// <returns>System.String.</returns>
		public static string ToLocalizedGroupName(this string sourceName)
		{
			// Also an extension on string. Only the exact, case-sensitive spaced group names
			// match, so discovery-filter spellings such as EntireNetwork fall through to default
			// and are returned unchanged.
			switch (sourceName)
			{
				case DataLocalizedResources.BuiltInMyMachineGroup:
					return Properties.Resources.MyMachine;

				case DataLocalizedResources.BuiltInMyDomainGroup:
					return Properties.Resources.MyDomain;

				case DataLocalizedResources.BuiltInMyTestMachinesGroup:
					return Properties.Resources.MyTestMachines;

				case DataLocalizedResources.BuiltInEntireNetworkGroup:
					return Properties.Resources.EntireNetwork;

				default:
					return sourceName;
			}
		}

		/// <summary>
		/// Gets the localized(to the client), front end facing Linux deployment configuration name based on its unlocalized(on the server), backend facing name
		/// </summary>
		/// <param name="constantTemplateName">Name of the constant template.</param>
		/// <returns>System.String.</returns>
		public static string ToLocalizedLinuxPatchDeployTemplateName(string constantTemplateName)
			=> String.Equals(constantTemplateName, DataLocalizedResources.BuiltInLinuxUpdateAllDeployTemplate, StringComparison.OrdinalIgnoreCase)
				? Properties.Resources.LinuxDeploymentConfig
				: constantTemplateName;

		/// <summary>
		/// Gets the localized(to the client), front end facing Linux scan configuration name based on its unlocalized(on the server), backend facing name
		/// </summary>
		/// <param name="constantTemplateName">Name of the constant template.</param>
		/// <returns>System.String.</returns>
		public static string ToLocalizedLinuxPatchScanTemplateName(this string constantTemplateName)
		{
			// The stored Linux names are matched ignoring case. Windows uses the same All Patches
			// text, so calling this method on a Windows template name would return the Linux
			// display string.
			if (String.Equals(constantTemplateName, DataLocalizedResources.BuiltInLinuxSecurityPatchesScanTemplate, StringComparison.OrdinalIgnoreCase))
			{
				return Properties.Resources.LinuxScanForSecurityConfig;
			}

			return String.Equals(constantTemplateName, DataLocalizedResources.BuiltInLinuxAllPatchesScanTemplate, StringComparison.OrdinalIgnoreCase)
				? Properties.Resources.LinuxScanForAllConfig
				: constantTemplateName;
		}

		/// <summary>
		/// Gets the equivalent deployment status resource string for the given deployment state
		/// </summary>
		/// <param name="value">The deployment state value to translate to deployment status string resource</param>
		public static string ToLocalizedString(this DeploymentResult value, int? nativeErrorCode = null, string nativeErrorMessage = null)
		{
			string localizedState;
			// Statuses listed here set localizedState and break, which leads to the
			// message-appending step after the switch. All other statuses return early through the
			// default branch.
			switch (value)
			{
				case DeploymentResult.UserCanceled:
					localizedState = Properties.Resources.UserCanceled;
					break;
				case DeploymentResult.BuildingDeploymentPackage:
					// Uses BuildingDeploymentFiles here, and CopyingFiles for DeployingPackage
					// below. For those two statuses GetDeploymentStatus reads
					// BuildingDeploymentPackage and DeployingPackages, so the text shown depends
					// on which method is called.
					localizedState = Properties.Resources.BuildingDeploymentFiles;
					break;
				case DeploymentResult.FilesCopied:
					localizedState = Properties.Resources.FilesCopied;
					break;
				case DeploymentResult.DeployingPackage:
					localizedState = Properties.Resources.CopyingFiles;
					break;
				case DeploymentResult.Executed:
					localizedState = Properties.Resources.Executed;
					break;
				case DeploymentResult.Executing:
					localizedState = Properties.Resources.Executing;
					break;
				case DeploymentResult.Failed:
					localizedState = Properties.Resources.Failed;
					break;
				case DeploymentResult.FailedToSchedulePatchDeployment:
					localizedState = Properties.Resources.FailedToSchedulePatchDeployment;
					break;
				case DeploymentResult.Finished:
					localizedState = Properties.Resources.Finished;
					break;
				case DeploymentResult.FinishedPendingReboot:
					// Always the install wording, since this method has no uninstall flag;
					// GetDeploymentStatus gives the uninstall text when its flag is true.
					localizedState = Properties.Resources.FinishedPendingReboot;
					break;
				// NotScanned_InvalidHostCredentials, VirtualDeploymentFailedInvalidState, the two
				// expiration and time statuses, and the virtual machine step statuses ending in
				// Failed are listed only here. GetDeploymentStatus would render them through its
				// default branch as the enum's own text.
				case DeploymentResult.NotScanned_InvalidHostCredentials:
					localizedState = Properties.Resources.InvalidHostCredentials;
					break;
				case DeploymentResult.NotScanned_InvalidGuestCredentials:
					localizedState = Properties.Resources.InvalidGuestCredentials;
					break;
				case DeploymentResult.VMwareToolsNotRunning:
					localizedState = Properties.Resources.VMwareToolsNotRunning;
					break;
				case DeploymentResult.VirtualDeploymentFailedInvalidState:
					localizedState = Properties.Resources.VirtualDeploymentFailedInvalidState;
					break;
				case DeploymentResult.VirtualDeploymentFailedExpirationTimeExceeded:
					localizedState = Properties.Resources.VirtualDeploymentFailedExpirationTimeExceeded;
					break;
				case DeploymentResult.VirtualDeploymentFailedTimeExceeded:
					localizedState = Properties.Resources.VirtualDeploymentFailedTimeExceeded;
					break;
				case DeploymentResult.UnableToConnectToVirtualServer:
					localizedState = Properties.Resources.UnableToConnectToVirtualServer;
					break;
				case DeploymentResult.UnableToFindVirtualMachine:
					localizedState = Properties.Resources.UnableToFindVirtualMachine;
					break;
				case DeploymentResult.ErrorCreatingDeploymentPackage:
					localizedState = Properties.Resources.ErrorCreatingDeploymentPackage;
					break;
				case DeploymentResult.UnableToDeployToSuspendedVirtualMachine:
					localizedState = Properties.Resources.UnableToDeployToSuspendedVirtualMachine;
					break;
				case DeploymentResult.UnableToDeployToOfflineVirtualMachineUsingDistributionServers:
					localizedState = Properties.Resources.UnableToDeployToOfflineVirtualMachineUsingDistributionServers;
					break;
				case DeploymentResult.OnlineCredentialsAreNotAvailable:
					localizedState = Properties.Resources.OnlineCredentialsAreNotAvailable;
					break;
				case DeploymentResult.DisableNetworkFailed:
					localizedState = Properties.Resources.DisableNetworkFailed;
					break;
				case DeploymentResult.PowerOnFailed:
					localizedState = Properties.Resources.PowerOnFailed;
					break;
				case DeploymentResult.PowerOffFailed:
					localizedState = Properties.Resources.PowerOffFailed;
					break;
				case DeploymentResult.EnableNetworkFailed:
					localizedState = Properties.Resources.EnableNetworkFailed;
					break;
				case DeploymentResult.EnableSysprepFailed:
					localizedState = Properties.Resources.EnableSysprepFailed;
					break;
				case DeploymentResult.TakeSnapshotPostDeployFailed:
					localizedState = Properties.Resources.TakeSnapshotPostDeployFailed;
					break;
				case DeploymentResult.CleanupSnapshotRemovalFailed:
					localizedState = Properties.Resources.CleanupSnapshotRemovalFailed;
					break;
				case DeploymentResult.ConvertToTemplateFailed:
					localizedState = Properties.Resources.ConvertToTemplateFailed;
					break;
				case DeploymentResult.PatchCopyFailed:
					localizedState = Properties.Resources.PatchCopyFailed;
					break;
				case DeploymentResult.PatchRemovedDueToMissingFile:
					localizedState = Properties.Resources.PatchRemovedDueToMissingFile;
					break;
				case DeploymentResult.NotLicensedToDeployPatch:
					localizedState = Properties.Resources.NotLicensedToDeployPatch;
					break;
				case DeploymentResult.LanguageDownloadNotAvailable:
					localizedState = Properties.Resources.LanguageDownloadNotAvailable;
					break;
				case DeploymentResult.FileValidationFailed:
					localizedState = Properties.Resources.FileValidationFailed;
					break;
				case DeploymentResult.FileIsMissing:
					localizedState = Properties.Resources.FileIsMissing;
					break;
				case DeploymentResult.DeploymentLicensesExceeded:
					localizedState = Properties.Resources.DeploymentLicensesExceeded;
					break;
				case DeploymentResult.CompletedUninstall:
					localizedState = Properties.Resources.UninstallSucceeded;
					break;
				default:
					// Unlisted statuses such as Completed or ExecutionError are delegated with
					// uninstall false, so Completed becomes the install success text. Delegated
					// results skip the message-appending step below, and only this path makes use
					// of nativeErrorCode.
					return GetDeploymentStatus(value, false, nativeErrorCode, nativeErrorMessage);
			}

			// For statuses handled in this method, a non-empty message is appended after a dash:
			// Failed with message Disk full gives the Failed text followed by " - Disk full". A
			// null or empty message leaves the resource text alone, and nativeErrorCode is ignored
			// here.
			return string.IsNullOrEmpty(nativeErrorMessage) ? localizedState : string.Format(CultureInfo.CurrentCulture, "{0} - {1}", localizedState, nativeErrorMessage);
		}

		/// <summary>
		/// Gets the equivalent deployment state resource string for the given deployment state
		/// </summary>
		/// <param name="deployState">State of the deploy.</param>
		/// <returns></returns>
		public static string ToLocalizedString(this DeploymentState deployState)
		{
			// Maps the three listed DeploymentState values; any other value, including one outside
			// the enum, returns the Unknown resource text.
			switch (deployState)
			{
				case DeploymentState.Completed:
					return Properties.Resources.Complete;
				case DeploymentState.Failed:
					return Properties.Resources.Failed;
				case DeploymentState.InProgress:
					return Properties.Resources.InProgress;
				default:
					return Properties.Resources.Unknown;
			}
		}

		/// <summary>
		/// Gets the localized(to the client), front end facing Windows patch deployment template name based on its unlocalized(on the server), backend facing name
		/// </summary>
		/// <param name="constantTemplateName">Name of the constant template.</param>
		/// <returns>System.String.</returns>
		public static string ToLocalizedWindowsPatchDeployTemplateName(string constantTemplateName)
		{
			// Recognizes Standard, Agent Standard and Virtual Machine Standard in that order,
			// ignoring case. Standard With Patch Clean-Up is not tested here, so a stored name
			// with that value is returned as it is.
			if (String.Equals(constantTemplateName, BuiltInWindowsStandardDeployTemplate, StringComparison.OrdinalIgnoreCase))
			{
				return Properties.Resources.Standard;
			}

			if (String.Equals(constantTemplateName, BuiltInAgentStandardDeployTemplate, StringComparison.OrdinalIgnoreCase))
			{
				return Properties.Resources.AgentStandard;
			}

			return String.Equals(constantTemplateName, DataLocalizedResources.BuiltInVirtualMachineDeployTemplate, StringComparison.OrdinalIgnoreCase)
				? Properties.Resources.VirtualMachineStandard
				: constantTemplateName;
		}

		/// <summary>
		/// Gets the localized(to the client), front end facing Windows patch scan template name based on its unlocalized(on the server), backend facing name
		/// </summary>
		/// <param name="constantTemplateName">Name of the constant template.</param>
		/// <returns>System.String.</returns>
		public static string ToLocalizedWindowsPatchScanTemplateName(string constantTemplateName)
		{
			// Matches the same All Patches text as the Linux translation; which display string
			// comes back depends only on the caller using this Windows method.
			if (String.Equals(constantTemplateName, BuiltInWindowsSecurityPatchScanTemplate, StringComparison.OrdinalIgnoreCase))
			{
				return Properties.Resources.SecurityPatchScanTemplateName;
			}

			return String.Equals(constantTemplateName, BuiltInWindowsAllPatchesScanTemplate, StringComparison.OrdinalIgnoreCase)
				? Properties.Resources.WindowsAllPatchesScanTemplateName
				: constantTemplateName;
		}

		#endregion
	}
}
