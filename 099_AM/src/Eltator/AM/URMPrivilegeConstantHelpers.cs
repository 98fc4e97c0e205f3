/*
 * Checks URMPrivilegeConstant values against the integers 0 to 34 in a pipe-delimited list, and
 * gives a valid value's name. URMPrivilege's Privilege setter depends on IsValid, and the setter's
 * error message quotes AllowedValues.
 */
namespace Eltator.AM {

    using System;
    using System.Resources;
    
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Attributes;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Generic;
    
    public class URMPrivilegeConstantHelpers {
        
        /// <summary>
        /// Lists every integer from 0 to 34 in order. An enum member with a number not in this list
        /// fails IsValid, so the Privilege setter rejects it.
        /// </summary>
        public static string AllowedValues = "|0|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32|33|34|";

        /// <summary>
        /// Pairs each allowed number with a label, in the same order as AllowedValues.
        /// </summary>
        public static string AllowedValuesDescription = "|0 (SeAssignPrimaryTokenPrivilege)|1 (SeAuditPrivilege)|2 (SeBackupPrivilege)|3 (SeChangeNotifyPrivilege)|4 (SeCreateGlobalPrivilege)|5 (SeCreatePagefilePrivilege)|6 (SeCreatePermanentPrivilege)|7 (SeCreateSymbolicLinkPrivilege)|8 (SeCreateTokenPrivilege)|9 (SeDebugPrivilege)|10 (SeEnableDelegationPrivilege)|11 (SeImpersonatePrivilege)|12 (SeIncreaseBasePriorityPrivilege)|13 (SeIncreaseQuotaPrivilege)|14 (SeIncreaseWorkingSetPrivilege)|15 (SeLoadDriverPrivilege)|16 (SeLockMemoryPrivilege)|17 (SeMachineAccountPrivilege)|18 (SeManageVolumePrivilege)|19 (SeProfileSingleProcessPrivilege)|20 (SeRelabelPrivilege)|21 (SeRemoteShutdownPrivilege)|22 (SeRestorePrivilege)|23 (SeSecurityPrivilege)|24 (SeShutdownPrivilege)|25 (SeSyncAgentPrivilege)|26 (SeSystemEnvironmentPrivilege)|27 (SeSystemProfilePrivilege)|28 (SeSystemtimePrivilege)|29 (SeTakeOwnershipPrivilege)|30 (SeTcbPrivilege)|31 (SeTimeZonePrivilege)|32 (SeTrustedCredManAccessPrivilege)|33 (SeUndockPrivilege)|34 (SeUnsolicitedInputPrivilege)|";

        public static bool IsValid(URMPrivilegeConstant theValue) {
            // The surrounding pipes give whole-number matching: 1 becomes "|1|", which matches
            // only that entry, never the 1 inside "|10|", "|11|" or "|21|".
            String parameterString = "|" + System.Convert.ToString((int) theValue) + "|";
            if (AllowedValues.IndexOf(parameterString) == -1) {
                return false;
            }
            return true;
        }

        public static string GetDescriptionOf(URMPrivilegeConstant theValue) {
            if (!(IsValid(theValue)) ) {
                // Values not in the list throw instead of producing a name.
                throw new ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
            }

            // Returns the enum's ToString name rather than the label from
            // AllowedValuesDescription.
            return System.Convert.ToString(theValue);
        }
    }
}
