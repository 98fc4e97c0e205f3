/*
 * Lists four security levels and checks a value against a pipe-delimited string of allowed
 * numbers; GetDescriptionOf refuses any value that this check rejects.
 */
using System;

namespace Seldavo.AM
{
	public enum SecurityLevel
	{
		Restricted = 0,

		SelfAuthorizing = 1,

		Unrestricted = 2,

		AuditOnly = 3,
	}

	public class SecurityLevelHelpers
	{
		public static bool IsValid(SecurityLevel theValue)
		{
			// The pipes on both sides make only whole entries match: AuditOnly becomes "|3|",
			// which is found in "|0|1|2|3|".
			string str = "|" + ((long)theValue).ToString() + "|";

			if(AllowedValues.IndexOf(str) == -1)
				return false;

			return true;
		}

		public static string GetDescriptionOf(SecurityLevel theValue)
		{
			if(!IsValid(theValue))
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");

			return theValue.ToString();
		}

		public static string AllowedValues = "|0|1|2|3|";
		public static string AllowedValuesDescription = "|0 (Restricted)|1 (SelfAuthorizing)|2 (Unrestricted)|3 (AuditOnly)|";
	}
}
