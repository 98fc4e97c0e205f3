/*
 * Checks URMPrivilegeAction values against the allowed numbers 0 to 3. GetDescriptionOf throws
 * ArgumentOutOfRangeException for any other value and otherwise returns the value's own string
 * form.
 */
using System;

namespace AM
{
	public class URMPrivilegeActionHelpers
	{
		public static string AllowedValues = "|0|1|2|3|";
		public static string AllowedValuesDescription = "|0 (NoChange)|1 (Enable)|2 (Disable)|3 (Remove)|";

		static public bool IsValid(URMPrivilegeAction theValue)
		{
			// Example: 3 becomes "|3|" and is found; 4 or -1 is absent, so the result is false.
			String s = "|" + Convert.ToString((int)theValue) + "|";
			if (AllowedValues.IndexOf(s) == -1)
			{
				return false;
			}

			return true;
		}

		static public string GetDescriptionOf(URMPrivilegeAction theValue)
		{
			if (!IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			return Convert.ToString(theValue);
		}
	}
}
