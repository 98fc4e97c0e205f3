/*
 * Checks NetworkConnectionType values against the pipe-delimited AllowedValues list and returns a
 * value's name once it passes that check.
 */
using System;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
	public class NetworkConnectionTypeHelpers 
	{
		public static string AllowedValues = "|0|1|2|";
		public static string AllowedValuesDescription = "|0 (HostAddress)|1 (IPAddress)|2 (UNCPath)|";

		public static bool IsValid (NetworkConnectionType theValue) 
		{
			// Wrapping the number in pipes prevents partial matches: value 1 becomes "|1|", which
			// is found in "|0|1|2|", while 12 becomes "|12|" and is rejected.
			string value = "|" + Convert.ToString((long) theValue) + "|";
			if (AllowedValues.IndexOf(value) == -1) { return false; }
			return true;
		}

		public static string GetDescriptionOf (NetworkConnectionType theValue) 
		{
			if (!IsValid(theValue)) { throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. "); }
			return Convert.ToString(theValue);
		}
	}
}
