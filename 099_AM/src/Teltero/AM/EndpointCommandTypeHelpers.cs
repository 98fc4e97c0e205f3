/*
 * Checks EndpointCommandType values against a pipe-delimited list of the allowed integers.
 */
using System;

namespace Teltero.AM
{
	public class EndpointCommandTypeHelpers
	{
		public static string AllowedValues = "|0|1|2|3|4|5|";
		public static string AllowedValuesDescription = "|0 (NotSet)|1 (EpaStartInstalledAppsScan)|2 (EpaStartAppUsageScan)|3 (EpaStopAppUsageScan)|4 (RulesAnalyzerStartLogging)|5 (RulesAnalyzerStopLogging)|";
		
		public static bool IsValid(Teltero.AM.EndpointCommandType theValue)
		{
			// Surrounding the number with pipes makes the match exact: value 1 searches for |1|,
			// so it cannot match inside a longer number like |12|, and value 6 finds nothing and
			// returns false.
			string s = "|" + Convert.ToString((int)theValue) + "|";
			if ( AllowedValues.IndexOf(s) == -1 )
				return false;
			return true;
		}

		public static string GetDescriptionOf(Teltero.AM.EndpointCommandType theValue)
		{
			if ( IsValid(theValue) == false )
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			return Convert.ToString(theValue);;
		}
	}
}
