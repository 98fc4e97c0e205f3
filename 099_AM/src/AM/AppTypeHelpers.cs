/*
 * Validates AppType values against a pipe-delimited list of allowed integers and returns a valid
 * value's enum name as its description.
 */
using System;
using System.Security.Permissions;

namespace AM
{
	public class AppTypeHelpers
	{
		public static String AllowedValues = 
		"|0|1|2|";

		public static String AllowedValuesDescription =
		"|0 (None)|1 (WinStore)|2 (DesktopAppInImmersiveMode)|";

		public static Boolean IsValid(AppType theValue)
		{
			// The pipes on both sides prevent partial matches: 1 gives "|1|", which is found, but
			// 12 gives "|12|", which is not.
			String val = "|" + Convert.ToString((Int32)theValue) + "|";
			if (AllowedValues.IndexOf(val) == -1) return false;

			return true;
		}

		public static String GetDescriptionOf(AppType theValue)
		{
			if(!IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			
			return Convert.ToString(theValue);
		}
	}
}
