	/*
	 * Lists the command kinds an EndpointCommand can carry and gives string-based checks for
	 * whether an integer value is one of them.
	 */
	namespace Seldavo.AM {

	using System;

	public enum EndpointCommandType
	{


						NotSet = 0,

						EpaStartInstalledAppsScan = 1,

						EpaStartAppUsageScan = 2,

						EpaStopAppUsageScan = 3,

						RulesAnalyzerStartLogging = 4,

						RulesAnalyzerStopLogging = 5

	}
	public class EndpointCommandTypeHelpers
	{
		public static string AllowedValues = "|0|1|2|3|4|5|";
		public static string AllowedValuesDescription = "|0 (NotSet)|1 (EpaStartInstalledAppsScan)|2 (EpaStartAppUsageScan)|3 (EpaStopAppUsageScan)|4 (RulesAnalyzerStartLogging)|5 (RulesAnalyzerStopLogging)|";
		public static bool IsValid(EndpointCommandType theValue)
		{
			// Pipes on both sides make the search exact: 1 becomes "|1|", which is found, while 6
			// becomes "|6|" and is not.
			string temp = "|" + Convert.ToString((Int32)theValue) + "|";
			if (AllowedValues.IndexOf(temp)==-1)
			{
				return false;
			}
			return true;
		}
		
		public static string GetDescriptionOf(EndpointCommandType theValue)
		{
			if (IsValid(theValue)==false)
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			// Returns the member name; for example, 4 gives "RulesAnalyzerStartLogging".
			return Convert.ToString(theValue);
		}
	}
	}
