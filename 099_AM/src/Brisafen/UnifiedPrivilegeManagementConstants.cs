/*
 * Repeats three of the privilege-management enums under Brisafen.AM, with the same names and
 * numbers that Bravitor.AM and Seldavo.AM give them. Each namespace creates its own type, so code
 * that moves a value between them casts through int. That cast lands on the same member here
 * because the numbering agrees member for member.
 */
namespace Brisafen
{
    namespace AM
    {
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
        /// The numbers are written out explicitly. A cast from another copy lands on the same name
        /// only while both copies give that name the same number, as with SeTcbPrivilege, which is
        /// 30 in each.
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
