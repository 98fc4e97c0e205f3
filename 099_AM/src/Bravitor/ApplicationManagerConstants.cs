/*
 * Defines the integer-valued option codes of Bravitor.AM: device kinds, endpoint commands and
 * status kinds, execution contexts, filters, hash kinds, privilege-management actions, and the
 * lists of control-panel and privilege items. Every member has an explicit value, so moving a
 * member does not change its number, and code that stores or exchanges these options can cast to
 * and from int. No enum here is marked [Flags], so each value names one choice and not a set of
 * bits.
 */
namespace Bravitor
{
    namespace AM
    {
        /// <summary>
        /// An unassigned field of this type holds 0, which is Computer. Either is its own value, 2,
        /// and not Computer OR ConnectingDevice, because 0 | 1 gives 1, which is ConnectingDevice.
        /// </summary>
        public enum DeviceType
        {
            Computer = 0,
            ConnectingDevice = 1,
            Either = 2,
        }
        /// <summary>
        /// Because NotSet is 0, a command value that was never assigned reads as NotSet and not as
        /// any start or stop request. Each scan or logging feature has separate start and stop
        /// members.
        /// </summary>
        public enum EndpointCommandType
        {
            NotSet = 0,
            EpaStartInstalledAppsScan = 1,
            EpaStartAppUsageScan = 2,
            EpaStopAppUsageScan = 3,
            RulesAnalyzerStartLogging = 4,
            RulesAnalyzerStopLogging = 5,
        }
        /// <summary>
        /// Unlike EndpointCommandType, this enum has no unset member, so a default value reads as
        /// ConnectionStatus.
        /// </summary>
        public enum EndpointStatusType
        {
            ConnectionStatus = 0,
            RulesAnalyzerLoggingStatus = 1,
            EpaApplicationUsageStatus = 2,
            EpaInstalledAppsStatus = 3,
            AgentRunning = 4,
            AgentLicensed = 5,
            AgentVersion = 6,
            AgentUptime = 7,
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
        public enum NetworkConnectionType
        {
            HostAddress = 0,
            IPAddress = 1,
            UNCPath = 2,
        }
        public enum ScriptingLanguage
        {
            VBScript = 0,
            PowerShell = 1,
        }
        /// <summary>
        /// An unassigned level is 0, which is Restricted. AuditOnly is 3 and follows Unrestricted,
        /// so a numeric range test such as level &gt;= SelfAuthorizing also takes in AuditOnly.
        /// </summary>
        public enum SecurityLevel
        {
            Restricted = 0,
            SelfAuthorizing = 1,
            Unrestricted = 2,
            AuditOnly = 3,
        }
        public enum SelfElevationFilterMode
        {
            AllowAllExcept = 0,
            DenyAllExcept = 1,
        }
        public enum SignatureAlgorithm
        {
            SHA1 = 0,
            SHA256 = 1,
            Adler32 = 2,
        }
        /// <summary>
        /// The values are not contiguous: no member is declared for 22 through 26. Casting one of
        /// those ints gives a value that Enum.IsDefined rejects and whose ToString is just the
        /// number.
        /// </summary>
        public enum URMControlPanelConstant
        {
            mmcComputerManagement = 0,
            cplAddHardware = 1,
            cplAddRemovePrograms = 2,
            /// <summary>
            /// Seldavo.AM.URMControlPanelConstant has no member numbered 3. Casting this value to
            /// that type gives an undefined value rather than an error.
            /// </summary>
            cplAddPlugPlay = 3,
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
            /// <summary>
            /// The numbering jumps here from 21 to 27.
            /// </summary>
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
            /// 71 is the second number that Seldavo.AM.URMControlPanelConstant lacks. It behaves
            /// like 3 when cast to that type.
            /// </summary>
            cplMediaSharing = 71,
            cplUserAccounts = 72,
            cplUserAccountsUserAccountControl = 73,
            cplUserAccountsManageUserAccounts = 74,
        }
        public enum URMGroupAction
        {
            Add = 0,
            Drop = 1,
        }
        /// <summary>
        /// Brisafen.AM and Seldavo.AM declare an enum with the same name and values. Those are
        /// separate types, so moving a value between them needs a cast through int.
        /// </summary>
        public enum URMPolicyType
        {
            BuiltInElevateAdmin = 0,
            UserDefined = 1,
        }
        /// <summary>
        /// NoChange is 0, so an action that was never assigned reads as NoChange. Disable and
        /// Remove are distinct values.
        /// </summary>
        public enum URMPrivilegeAction
        {
            NoChange = 0,
            Enable = 1,
            Disable = 2,
            Remove = 3,
        }
        /// <summary>
        /// The values run from 0 to 34 with no gaps, in the same order as Brisafen.AM and
        /// Seldavo.AM. For example, SeDebugPrivilege is 9 in all three, so a cast through int keeps
        /// the name.
        /// </summary>
        public enum URMPrivilegeConstant
        {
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
        /// <summary>
        /// A criterion that was never assigned reads as AndAbove, not AllVersions.
        /// </summary>
        public enum VersionMatchingCriteria
        {
            AndAbove = 0,
            AndBelow = 1,
            Exactly = 2,
            AllVersions = 3,
        }
    }
}
