/*
 * Checks URMPolicyType values against the allowed numbers 0, 1 and 2, and describes only those.
 * IsValid searches for the value wrapped in bars, so 1 becomes "|1|" and is found, while 5 is not.
 */
using System;

namespace AM
{
	public class URMPolicyTypeHelpers
	{
		public static string AllowedValues = "|0|1|2|";
		public static string AllowedValuesDescription = "|0 (BuiltInElevateAdmin)|1 (UserDefined)|2 (BuiltInRestrictAdmin)|";

		static public bool IsValid(URMPolicyType theValue)
		{
			String s = "|" + Convert.ToString((int)theValue) + "|";
			if (AllowedValues.IndexOf(s) == -1)
			{
				return false;
			}

			return true;
		}

		static public string GetDescriptionOf(URMPolicyType theValue)
		{
			if (!IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			return Convert.ToString(theValue);
		}
	}
}
