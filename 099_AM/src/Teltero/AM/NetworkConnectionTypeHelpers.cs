/*
 * Checks NetworkConnectionType values against a pipe-delimited list of allowed integers and gives
 * them names. IsValid wraps the integer in pipes, so 2 becomes |2|, and searches AllowedValues for
 * it. GetDescriptionOf throws for any value that check rejects and otherwise returns the enum
 * member's name.
 */
using System;

namespace Teltero.AM {
	public class NetworkConnectionTypeHelpers {
		public static string AllowedValues = @"|0|1|2|";
		public static string AllowedValuesDescription = @"|0 (HostAddress)|1 (IPAddress)|2 (UNCPath)|";
		public static bool IsValid(NetworkConnectionType theValue) {
			string theCheck = @"|" + Convert.ToString((int)theValue) + @"|";
			if(AllowedValues.IndexOf(theCheck) == -1) 
				return false;
			else
				return true;
		}
		public static string GetDescriptionOf(NetworkConnectionType theValue) {
			if(!IsValid(theValue)) { 
				throw new ArgumentOutOfRangeException("theValue", @"The specified value does not exist in the enumeration and therefore has no description. ");
			}
			return Convert.ToString(theValue);
		}
	} // class NetworkConnectionTypeHelpers
} // end namespace
