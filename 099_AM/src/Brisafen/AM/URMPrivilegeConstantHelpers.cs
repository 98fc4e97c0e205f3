using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace Brisafen.AM
{
    /// <summary> These are helper methods for the URMPrivilegeConstant enum			
    /// 
    /// <p>Example of how to use this enum:
    /// <code>
    /// if (URMPrivilegeConstantHelpers.IsValid(URMPrivilegeConstant.SeAuditPrivilege))
    /// {
    ///   // it's OK;
    ///   // Because of the restriction of attribute values (URMPrivilegeConstant enum does not support additional prefix) the caller code will have to convert the numeric value to the 
    ///   // associated description. In this case for the value 1 the return value will be 'SeAuditPrivilege'. 
    /// }
    /// </code>
    /// </p>
    /// </summary>	
    /// 
    public class URMPrivilegeConstantHelpers
    {

        /// <summary>This is a string with the values which can be assigned to a variable of URMPrivilegeConstant  			
        /// </summary>
        public static string AllowedValues = "|0|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32|33|34|";

        /// <summary>This is a string with descriptions of the values that can be assigned to a variable of URMPrivilegeConstant			
        /// </summary>
        public static string AllowedValuesDescription = "|0 (SeAssignPrimaryTokenPrivilege)|1 (SeAuditPrivilege)|2 (SeBackupPrivilege)|3 (SeChangeNotifyPrivilege)|4 (SeCreateGlobalPrivilege)|5 (SeCreatePagefilePrivilege)|6 (SeCreatePermanentPrivilege)|7 (SeCreateSymbolicLinkPrivilege)|8 (SeCreateTokenPrivilege)|9 (SeDebugPrivilege)|10 (SeEnableDelegationPrivilege)|11 (SeImpersonatePrivilege)|12 (SeIncreaseBasePriorityPrivilege)|13 (SeIncreaseQuotaPrivilege)|14 (SeIncreaseWorkingSetPrivilege)|15 (SeLoadDriverPrivilege)|16 (SeLockMemoryPrivilege)|17 (SeMachineAccountPrivilege)|18 (SeManageVolumePrivilege)|19 (SeProfileSingleProcessPrivilege)|20 (SeRelabelPrivilege)|21 (SeRemoteShutdownPrivilege)|22 (SeRestorePrivilege)|23 (SeSecurityPrivilege)|24 (SeShutdownPrivilege)|25 (SeSyncAgentPrivilege)|26 (SeSystemEnvironmentPrivilege)|27 (SeSystemProfilePrivilege)|28 (SeSystemtimePrivilege)|29 (SeTakeOwnershipPrivilege)|30 (SeTcbPrivilege)|31 (SeTimeZonePrivilege)|32 (SeTrustedCredManAccessPrivilege)|33 (SeUndockPrivilege)|34 (SeUnsolicitedInputPrivilege)|";

        /// <summary> this function verifies if the passed value is an acceptable value for this enumeration URMPrivilegeConstant			
        /// </summary>
        public static bool IsValid(URMPrivilegeConstant theValue)
        {
            // With values up to 34, the delimiters keep 3 from matching "|33|" or "|34|".
            string theValueString = "|" + Convert.ToString((int)theValue) + "|";
            if (AllowedValues.IndexOf(theValueString) == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary> Retrieves the descriptive text for a URMPrivilegeConstant value.			
        /// </summary>
        public static string GetDescriptionOf(URMPrivilegeConstant theValue)
        {
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            // The result is the member name, e.g. 9 yields "SeDebugPrivilege".
            return Convert.ToString(theValue);

        }
    }
}
