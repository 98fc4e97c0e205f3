/*
 * Declares the option codes of Seldavo.AM as int-backed enums with explicit values: message
 * frequency, app kind, control-panel policy, device and host-name kinds, local event-log target,
 * network connection kind, hash kind, and the privilege-management actions and item lists. Several
 * types share names and numbers with those in Bravitor.AM and Brisafen.AM but are distinct types,
 * so a value moves between them by a cast to int or a parse by name. In each enum, the member
 * numbered 0 is what an unassigned field or default(T) reads as.
 */
namespace Seldavo.AM
{
    /// <summary>
    /// These enums match Bravitor by name and value, except URMControlPanelConstant, which drops
    /// two members.
    /// </summary>
    public enum ANACMessageFrequencyType
    {
        /// <summary>
        /// Because this member is 0, any frequency left unassigned reads as EveryConnectionAttempt.
        /// </summary>
        EveryConnectionAttempt = 0,
        Once = 1,
        UseDelayBetweenMessages = 2,
    }

    public enum AppType
    {
        /// <summary>
        /// None is 0, so an unset AppType reads as None rather than WinStore.
        /// </summary>
        None = 0,
        WinStore = 1,
        DesktopAppInImmersiveMode = 2,
    }

    public enum ControlPanelURMPolicy
    {
        /// <summary>
        /// BuiltinElevate, at 0, is the default. Bravitor.AM has no enum of this name.
        /// </summary>
        BuiltinElevate = 0,
        BuiltinRestrict = 1,
    }

    public enum DeviceType
    {
        Computer = 0,
        ConnectingDevice = 1,
        Either = 2,
    }

    public enum ExecutionContext
    {
        PerSessionAsUser = 0,
        PerSessionAsSystem = 1,
        PerComputerAsSystem = 2,
    }

    public enum FileExtensionFilteringScope
    {
        Exclude = 0,
        Include = 1,
    }

    public enum HostNameType
    {
        /// <summary>
        /// HostName, at 0, is the default. IPAddress is 1 here and also 1 in NetworkConnectionType,
        /// but they belong to different types, so equal numbers do not make the two
        /// interchangeable.
        /// </summary>
        HostName = 0,
        IPAddress = 1,
        ComputerGroup = 2,
        OU = 3,
    }

    public enum LocalEventLogging
    {
        /// <summary>
        /// None is 0, so an unassigned setting reads as no local logging target.
        /// </summary>
        None = 0,
        WindowsApplication = 1,
        ApplicationManager = 2,
    }

    public enum NetworkConnectionType
    {
        HostAddress = 0,
        IPAddress = 1,
        UNCPath = 2,
    }

    public enum SignatureAlgorithm
    {
        SHA1 = 0,
        SHA256 = 1,
        Adler32 = 2,
    }

    /// <summary>
    /// Compared with Bravitor.AM.URMControlPanelConstant, this enum lacks 3 and 71, and both lack
    /// 22 to 26. A Bravitor value of 3 cast to this type fails Enum.IsDefined and prints as 3.
    /// Enum.Parse on the name cplAddPlugPlay throws instead.
    /// </summary>
    public enum URMControlPanelConstant
    {
        mmcComputerManagement = 0,
        cplAddHardware = 1,
        cplAddRemovePrograms = 2,
        /// <summary>
        /// The numbering jumps from 2 to 4. Each later member keeps the number it has in Bravitor,
        /// so casts of the shared members stay aligned.
        /// </summary>
        cplAutomaticUpdatesSettings = 4,
        cplClock = 5,
        cplDesktopDPI = 6,
        cplDisplay = 7,
        cplInternetOptions = 8,
        cplPowerOptions = 9,
        cplRegional = 10,
        cplSystem = 11,
        cplFirewallSettings = 12,
        mmcFirewallAdvanced = 13,
        mmcDeviceManager = 14,
        mmcDiskManagement = 15,
        cplIndexingOptions = 16,
        cplWindowsFeatures = 17,
        mmcLocalSecurityPolicy = 18,
        mmcPerformanceMonitor = 19,
        cplLanguages = 20,
        mmcServices = 21,
        mmcDefrag = 27,
        cplBackupRestore = 28,
        cpliScsiInitiator = 29,
        cplOfflineFiles = 30,
        cpladaptors = 31,
        cplprinters = 32,
        mmcServerManager = 33,
        cplSystemConfig = 34,
        cplClearTypeText = 35,
        cplCalibrateColor = 36,
        mmcCompServices = 37,
        cplRecoveryDisc = 38,
        mmcCertManager = 39,
        cplDataSources = 40,
        cplRecoveryRestore = 41,
        mmcTasksSchedule = 42,
        mmcTrustedPlatform = 43,
        cplTroubleShoot = 44,
        cplBitLockerEnable = 45,
        mmcEventViewer = 46,
        cplEasyTransfer = 47,
        cpladaptorsAdvancedSharing = 48,
        cpladaptorsWirelessProfile = 49,
        cpladaptorsWirelessPropertiesChars = 50,
        cpladaptorsWirelessPropertiesCopyUSB = 51,
        cpladaptorsNetworkConnectionProperties = 52,
        cpladaptorsNetworkDisableConnection = 53,
        cplFirewallSettingsControlPanel = 54,
        cplFirewallSettingsActionCenter = 55,
        cplProblemReporting = 56,
        cplAddRemoveProgramsChange = 57,
        cplAddRemoveProgramsUninstallUpdate = 58,
        cplWindowsDefender = 59,
        cplDefaultLocation = 60,
        cplAccessCenter = 61,
        cplExplorer = 62,
        cplExplorerCheckDisk = 63,
        cplExplorerEditGroupUser = 64,
        cplExplorerPermissions = 65,
        cplExplorerQuota = 66,
        cplExplorerAdvancedSharing = 67,
        cplIndexingOptionsAdvanced = 68,
        cplIndexingOptionsShowAllLocations = 69,
        cplIndexingOptionsPause = 70,
        /// <summary>
        /// 71 is skipped, so cplUserAccounts keeps 72, as in Bravitor.
        /// </summary>
        cplUserAccounts = 72,
        cplUserAccountsUserAccountControl = 73,
        cplUserAccountsManageUserAccounts = 74,
    }

    public enum URMGroupAction
    {
        Add = 0,
        Drop = 1,
    }

    public enum URMPolicyType
    {
        BuiltInElevateAdmin = 0,
        UserDefined = 1,
    }

    public enum URMPrivilegeAction
    {
        NoChange = 0,
        Enable = 1,
        Disable = 2,
        Remove = 3,
    }

    /// <summary>
    /// The numbering matches Brisafen and Bravitor exactly, and the values map to stored
    /// policies, so never reorder them.
    /// </summary>
    public enum URMPrivilegeConstant
    {
        /// <summary>
        /// The numbering starts at 0 with SeAssignPrimaryTokenPrivilege and ends at 34 with
        /// SeUnsolicitedInputPrivilege. Any int outside 0 to 34 cast to this type is undefined.
        /// </summary>
        SeAssignPrimaryTokenPrivilege = 0,
        SeAuditPrivilege = 1,
        SeBackupPrivilege = 2,
        SeChangeNotifyPrivilege = 3,
        SeCreateGlobalPrivilege = 4,
        SeCreatePagefilePrivilege = 5,
        SeCreatePermanentPrivilege = 6,
        SeCreateSymbolicLinkPrivilege = 7,
        SeCreateTokenPrivilege = 8,
        SeDebugPrivilege = 9,
        SeEnableDelegationPrivilege = 10,
        SeImpersonatePrivilege = 11,
        SeIncreaseBasePriorityPrivilege = 12,
        SeIncreaseQuotaPrivilege = 13,
        SeIncreaseWorkingSetPrivilege = 14,
        SeLoadDriverPrivilege = 15,
        SeLockMemoryPrivilege = 16,
        SeMachineAccountPrivilege = 17,
        SeManageVolumePrivilege = 18,
        SeProfileSingleProcessPrivilege = 19,
        SeRelabelPrivilege = 20,
        SeRemoteShutdownPrivilege = 21,
        SeRestorePrivilege = 22,
        SeSecurityPrivilege = 23,
        SeShutdownPrivilege = 24,
        SeSyncAgentPrivilege = 25,
        SeSystemEnvironmentPrivilege = 26,
        SeSystemProfilePrivilege = 27,
        SeSystemtimePrivilege = 28,
        SeTakeOwnershipPrivilege = 29,
        SeTcbPrivilege = 30,
        SeTimeZonePrivilege = 31,
        SeTrustedCredManAccessPrivilege = 32,
        SeUndockPrivilege = 33,
        SeUnsolicitedInputPrivilege = 34,
    }

}
