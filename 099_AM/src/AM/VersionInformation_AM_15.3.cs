/*
 * Declares the enumerations of namespace AM. The configuration manager's namespace finds these
 * names first, which is why that file aliases or fully qualifies the model types it needs. Most
 * members take implicit values counting up from an explicit 0, so inserting or reordering a member
 * changes the number of every member after it. Explicit values mark the places where the numbering
 * jumps.
 */
namespace AM
{
    public enum ANACMessageFrequencyType
    {
		EveryConnectionAttempt = 0,
		Once,
		UseDelayBetweenMessages,
	}

	public enum AppType
    {
        None = 0,
            WinStore, /*An app from the Windows Store.*/
            DesktopAppInImmersiveMode,
    }

	public enum DeviceType
	{
		Computer = 0,
		ConnectingDevice,
		/// <summary>
		/// Either is set explicitly to 2, the value it would get implicitly anyway, so the three
		/// members are 0, 1 and 2.
		/// </summary>
		Either = 2,
	}

	public enum EndpointCommandType
	{
		NotSet = 0,
		EpaStartInstalledAppsScan,
		EpaStartAppUsageScan,
		EpaStopAppUsageScan,
		RulesAnalyzerStartLogging,
		RulesAnalyzerStopLogging,
	}

	public enum ExecutionContext
	{
		PerSessionAsUser = 0,
		PerSessionAsSystem,
		PerComputerAsSystem,
	}

	public enum FileExtensionFilteringScope
	{
		Exclude = 0,
		Include,
	}

	public enum ScriptingLanguage
	{
		VBScript = 0,
		PowerShell,
	}

	public enum SecurityLevel
	{
		Restricted = 0,
		SelfAuthorizing,
		Unrestricted,
		AuditOnly,
	}

	public enum SelfElevationFilterMode
	{
		AllowAllExcept = 0,
		DenyAllExcept,
	}

	public enum SignatureAlgorithm
	{
		SHA1 = 0,
		SHA256,
		Adler32,
	}

	public enum URLRedirectionAction
	{
        Redirect = 0,
        Allow,
    }

	public enum URMControlPanelConstant
	{
		mmcComputerManagement = 0,
		cplAddHardware,
		cplAddRemovePrograms,
		/// <summary>
		/// The explicit 4 leaves 3 unused, and the 15.1 file's URMControlPanelConstant gives 3 to
		/// cplAddPlugPlay. The members from here on therefore keep that file's numbers; for
		/// example, cplClock is 5 in both.
		/// </summary>
		cplAutomaticUpdatesSettings = 4,
		cplClock,
		cplDesktopDPI,
		cplDisplay,
		cplInternetOptions,
		cplPowerOptions,
		cplRegional,
		cplSystem,
		cplFirewallSettings,
		mmcFirewallAdvanced,
		mmcDeviceManager,
		mmcDiskManagement,
		cplIndexingOptions,
		cplWindowsFeatures,
		mmcLocalSecurityPolicy,
		mmcPerformanceMonitor,
		cplLanguages,
		mmcServices,
		/// <summary>
		/// The jump to 27 leaves 22 to 26 unused; in the 15.1 file those are the five cplSysProp
		/// members. As a result, mmcDefrag through cplEasyTransfer are 27 to 47 in both files.
		/// </summary>
		mmcDefrag = 27,
		cplBackupRestore,
		cpliScsiInitiator,
		cplOfflineFiles,
		cpladaptors,
		cplprinters,
		mmcServerManager,
		cplSystemConfig,
		cplClearTypeText,
		cplCalibrateColor,
		mmcCompServices,
		cplRecoveryDisc,
		mmcCertManager,
		cplDataSources,
		cplRecoveryRestore,
		mmcTasksSchedule,
		mmcTrustedPlatform,
		cplTroubleShoot,
		cplBitLockerEnable,
		mmcEventViewer,
		cplEasyTransfer,
		/// <summary>
		/// The explicit 48 equals the implicit value that would follow cplEasyTransfer (47), so
		/// this is where the enum continues past the 15.1 list without changing any numbers.
		/// </summary>
		cpladaptorsAdvancedSharing = 48,
        cpladaptorsWirelessProfile,
        cpladaptorsWirelessPropertiesChars,
        cpladaptorsWirelessPropertiesCopyUSB,
        cpladaptorsNetworkConnectionProperties,
        cpladaptorsNetworkDisableConnection,
        cplFirewallSettingsControlPanel,
        cplFirewallSettingsActionCenter,
        cplProblemReporting,
        cplAddRemoveProgramsChange,
        cplAddRemoveProgramsUninstallUpdate,
        cplWindowsDefender,
        cplDefaultLocation,
        cplAccessCenter,
        cplExplorer,
        /// <summary>
        /// The explicit 63 also equals the implicit value that would follow cplExplorer (62).
        /// </summary>
        cplExplorerCheckDisk = 63,
        cplExplorerEditGroupUser,
        cplExplorerPermissions,
        cplExplorerQuota,
        cplExplorerAdvancedSharing,
        cplIndexingOptionsAdvanced,
        cplIndexingOptionsShowAllLocations,
        cplIndexingOptionsPause,
        /// <summary>
        /// 72 skips 71, which no member uses, so the last four members are 72 to 75.
        /// </summary>
        cplUserAccounts = 72,
        cplUserAccountsUserAccountControl,
        cplUserAccountsManageUserAccounts,
        cplBitLockerSuspendDisable,
    }

	public enum URMGroupAction
	{
        Add = 0,
        Drop,
    }

    public enum URMPolicyType
    {
		/// <summary>
		/// BuiltInRestrictAdmin comes last as 2, so the two members shared with the 15.1
		/// URMPolicyType keep the values 0 and 1.
		/// </summary>
		BuiltInElevateAdmin = 0,
		UserDefined,
		BuiltInRestrictAdmin,
	}

	public enum URMPrivilegeAction
	{
		NoChange = 0,
		Enable,
		Disable,
		Remove,
	}

	public enum URMPrivilegeConstant
	{
		/// <summary>
		/// The values are implicit and follow declaration order, which is alphabetical through
		/// SeUnsolicitedInputPrivilege (34). The two extra members sit after it, so inserting a
		/// privilege in its alphabetical place would renumber both of them.
		/// </summary>
		SeAssignPrimaryTokenPrivilege = 0,
		SeAuditPrivilege,
		SeBackupPrivilege,
		SeChangeNotifyPrivilege,
		SeCreateGlobalPrivilege,
		SeCreatePagefilePrivilege,
		SeCreatePermanentPrivilege,
		SeCreateSymbolicLinkPrivilege,
		SeCreateTokenPrivilege,
		SeDebugPrivilege,
		SeEnableDelegationPrivilege,
		SeImpersonatePrivilege,
		SeIncreaseBasePriorityPrivilege,
		SeIncreaseQuotaPrivilege,
		SeIncreaseWorkingSetPrivilege,
		SeLoadDriverPrivilege,
		SeLockMemoryPrivilege,
		SeMachineAccountPrivilege,
		SeManageVolumePrivilege,
		SeProfileSingleProcessPrivilege,
		SeRelabelPrivilege,
		SeRemoteShutdownPrivilege,
		SeRestorePrivilege,
		SeSecurityPrivilege,
		SeShutdownPrivilege,
		SeSyncAgentPrivilege,
		SeSystemEnvironmentPrivilege,
		SeSystemProfilePrivilege,
		SeSystemtimePrivilege,
		SeTakeOwnershipPrivilege,
		SeTcbPrivilege,
		SeTimeZonePrivilege,
		SeTrustedCredManAccessPrivilege,
		SeUndockPrivilege,
		SeUnsolicitedInputPrivilege,
		/// <summary>Kept in a policy but never shown in the privilege grid (35).</summary>
		SeUidRead,
		/// <summary>The terminal (remote display) privilege; never given to a new policy (36).</summary>
		REMOTEDISPLAY,
	}

	public enum VersionMatchingCriteria
	{
		AndAbove = 0,
		AndBelow,
		Exactly,
		AllVersions,
	}
}
