/*
 * Validates DataType values against a pipe-delimited list of allowed numbers.
 */
using System;

namespace Common.Auditing
{
	/// <summary>
	/// Summary description for DataTypeHelpers.
	/// </summary>
	public class DataTypeHelpers
	{
		public static bool IsValid(DataType theValue)
		{
			// Pipes surround the number so only whole entries match: 1 gives "|1|", which is
			// found, while 12 gives "|12|", which is not, even though "1|2" occurs in the list.
			string temp = @"|" + Convert.ToString((long)theValue) + @"|";
			if (AllowedValues.IndexOf(temp) == -1)
				return false;
			return true;
		}

		public static string GetDescriptionOf(DataType theValue)
		{
			if (IsValid(theValue) == false)
				throw new ArgumentOutOfRangeException("theValue",
					@"The specified value does not exist in the enumeration and therefore has no description. ");
			return Convert.ToString(theValue);
		}

		public static string AllowedValues = @"|0|1|2|";
		public static string AllowedValuesDescription = @"|0 (String)|1 (Integer)|2 (DateTime)|";
	}
}
