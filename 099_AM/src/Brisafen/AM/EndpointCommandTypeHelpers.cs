/*
 * Checks EndpointCommandType values against the pipe-delimited AllowedValues list and gives their
 * text; the CommandType setter calls IsValid before storing and quotes AllowedValues in its error.
 */
using System;

namespace Brisafen.AM
{
	/// <summary>
	/// Enumerates all allowed states defined by property AM.EndpointCommand.CommandType
	/// </summary>
	public class EndpointCommandTypeHelpers
	{
		public static string AllowedValues = "|0|1|2|3|4|5|";

		public static string AllowedValuesDescription = "|0 (NotSet)"
			+ "|1 (EpaStartInstalledAppsScan)|2 (EpaStartAppUsageScan)|3 (EpaStopAppUsageScan)"
			+ "|4 (RulesAnalyzerStartLogging)|5 (RulesAnalyzerStopLogging)|";

		public static bool IsValid(EndpointCommandType theValue)
		{
			// The surrounding pipes make only a whole entry match: 3 becomes "|3|" and is found,
			// while 6 becomes "|6|" and is rejected.
			string testValue = "|" + Convert.ToString((int)theValue) + "|";
			if (AllowedValues.IndexOf(testValue) == -1)
				return false;
			else
				return true;
		}
		public static string GetDescriptionOf(EndpointCommandType theValue)
		{
			if (!IsValid(theValue))
				throw (new ArgumentOutOfRangeException("theValue", "The specified value does not exist " +
					"in the enumeration and therefore has no description. "));
			// Returns the enum's own string form, not the AllowedValuesDescription entry.
			return Convert.ToString(theValue);
		}
	}
}
