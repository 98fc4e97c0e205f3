/*
 * Validates URMPrivilegeConstant values against a pipe-delimited list of allowed integers and
 * returns a value's text form once it passes.
 */
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System;


namespace Bravitor.AM
{
    /// <summary>AM.URMPrivilegeConstant</summary>
    /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
    /// <AomStaticSchemaName>AM</AomStaticSchemaName>
    public class URMPrivilegeConstantHelpers
    {
        /// <summary>
        /// A pipe-delimited list running from 0 to 34 with no gaps. IsValid looks for "|n|" in it,
        /// so the leading and trailing pipes are needed for the first and last entries to match.
        /// </summary>
        public static string AllowedValues = "|0|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32|33|34|";
        /// <summary>
        /// Pairs each number with a label, but neither method here reads it.
        /// </summary>
        public static string AllowedValuesDescription = "|0 (SeAssignPrimaryTokenPrivilege)|1 (SeAuditPrivilege)|2 (SeBackupPrivilege)|3 (SeChangeNotifyPrivilege)|4 (SeCreateGlobalPrivilege)|5 (SeCreatePagefilePrivilege)|6 (SeCreatePermanentPrivilege)|7 (SeCreateSymbolicLinkPrivilege)|8 (SeCreateTokenPrivilege)|9 (SeDebugPrivilege)|10 (SeEnableDelegationPrivilege)|11 (SeImpersonatePrivilege)|12 (SeIncreaseBasePriorityPrivilege)|13 (SeIncreaseQuotaPrivilege)|14 (SeIncreaseWorkingSetPrivilege)|15 (SeLoadDriverPrivilege)|16 (SeLockMemoryPrivilege)|17 (SeMachineAccountPrivilege)|18 (SeManageVolumePrivilege)|19 (SeProfileSingleProcessPrivilege)|20 (SeRelabelPrivilege)|21 (SeRemoteShutdownPrivilege)|22 (SeRestorePrivilege)|23 (SeSecurityPrivilege)|24 (SeShutdownPrivilege)|25 (SeSyncAgentPrivilege)|26 (SeSystemEnvironmentPrivilege)|27 (SeSystemProfilePrivilege)|28 (SeSystemtimePrivilege)|29 (SeTakeOwnershipPrivilege)|30 (SeTcbPrivilege)|31 (SeTimeZonePrivilege)|32 (SeTrustedCredManAccessPrivilege)|33 (SeUndockPrivilege)|34 (SeUnsolicitedInputPrivilege)|";

		#region Class Methods
		/// <summary>Returns a value to indicate whether or not the provided value exists in the enumeration [URMPrivilegeConstant].</summary>
		/// <param name="theValue">The value that should be checked.</param>
		public static bool IsValid(Bravitor.AM.URMPrivilegeConstant theValue)
		{
            // Wrapping the number in pipes means only a whole entry can match. "|1|" does not
            // match inside "|10|", and a negative value such as -1 gives "|-1|", which is never
            // found.
            string stringValue = "|" + Convert.ToString((int)theValue) + "|";
			
			// IndexOf returns -1 only when the delimited text is absent, which makes the value
			// invalid.
			if (AllowedValues.IndexOf(stringValue) == -1)
				return false;
		
			return true;
		}

		/// <summary>Returns the description associated with the specified enumeration value.</summary>
		/// <param name="theValue">The value of URMPrivilegeConstant to retrieve the description for.</param>
		public static string GetDescriptionOf(Bravitor.AM.URMPrivilegeConstant theValue)
		{
			// Unlisted values throw before any text is produced. A valid value is returned as the
			// enum's own ToString text, not as the label from AllowedValuesDescription.
			if (IsValid(theValue) == false)
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			else
                return Convert.ToString(theValue);
		}
		#endregion Class Methods
    }   // URMPrivilegeConstantHelpers
}
