/*
 * Declares this namespace's enumerations using implicit values only, so every member's number is
 * its position in the list, starting at 0. Several match same-named enums in the other namespaces
 * member for member, but they stay separate types.
 */
namespace Eltator.AM
{
	public enum ANACMessageFrequencyType
	{
		EveryConnectionAttempt = 0,
		Once,
		UseDelayBetweenMessages,
	}

	/// <summary>
	/// There are only two members here; the 15.3 DeviceType adds Either as 2.
	/// </summary>
	public enum DeviceType
	{
		Computer = 0,
		ConnectingDevice,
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

	public enum EndpointStatusType
	{
		ConnectionStatus = 0,
		RulesAnalyzerLoggingStatus,
		EpaApplicationUsageStatus,
		EpaInstalledAppsStatus,
		AgentRunning,
		AgentLicensed,
		AgentVersion,
		AgentUptime,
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

	/// <summary>
	/// There are no explicit values here, so cplAddPlugPlay is 3 and the five cplSysProp members
	/// are 22 to 26. These are exactly the numbers that the 15.3 enum leaves unused, so every
	/// member the two lists share has the same value in both.
	/// </summary>
	public enum URMControlPanelConstant
	{
		mmcComputerManagement = 0,
		cplAddHardware,
		cplAddRemovePrograms,
		cplAddPlugPlay,
		cplAutomaticUpdatesSettings,
		cplClock,
		cplDesktopDPI,
		cplDisplay,
		cplInternetOptions,
		cplPowerOptions,
		cplRegional,
		cplSystemPreVista,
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
		cplSysPropAdvanced,
		cplSysPropCompName,
		cplSysPropPerf,
		cplSysPropRemote,
		cplSysPropProtection,
		mmcDefrag,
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
	}

	public enum URMGroupAction
	{
        Add = 0,
        Drop,
    }

    /// <summary>
    /// There are only the values 0 and 1 here; the 15.3 enum appends a third member as 2.
    /// </summary>
    public enum URMPolicyType
    {
		BuiltInElevateAdmin = 0,
		UserDefined,
	}

	public enum URMPrivilegeAction
	{
		NoChange = 0,
		Enable,
		Disable,
		Remove,
	}

	/// <summary>
	/// The list ends at SeUnsolicitedInputPrivilege (34). The 15.3 enum adds its members after that
	/// point, so values 0 to 34 agree in both.
	/// </summary>
	public enum URMPrivilegeConstant
	{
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
	}
}
