namespace Brisafen
{
    namespace AM
    {
        /// <summary>
        /// Each member keeps the number saved policies store for it, so a value must never be
        /// renumbered or reused. 22 to 26 are skipped, which leaves those stored numbers without a
        /// name here.
        /// </summary>
        public enum URMControlPanelConstant
        {
            mmcComputerManagement = 0,
            cplAddHardware = 1,
            cplAddRemovePrograms = 2,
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
            /// Numbering resumes at 27 after mmcServices at 21. Values 22 to 26 read from a policy
            /// map to no named member, and an Enum.IsDefined check on them returns false.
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
        }
        /// <summary>
        /// The numbers match the same enum in the 0808 and 1000 sets, so a stored value carries
        /// across with a plain cast.
        /// </summary>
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
        /// <summary>
        /// NoChange is 0, so an unset or default field leaves the privilege untouched rather than
        /// enabling or removing it.
        /// </summary>
        public enum URMPrivilegeAction
        {
            NoChange = 0,
            Enable = 1,
            Disable = 2,
            Remove = 3,
        }
        /// <summary>
        /// The values 0 to 34 run with no gaps and in alphabetical order of the Windows privilege
        /// names. Any insertion would shift every later stored value, and the 0808 and 1000 copies
        /// must stay identical.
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
    }
}
