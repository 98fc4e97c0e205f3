using System;
using Bravitor.AM;

namespace Bravitor.AM
{
	public class EndpointCommandTypeHelpers
	{
		// Return true if the given enumeration value is valid.
		public static bool IsValid(EndpointCommandType theValue)
		{
			// Each allowed value is wrapped in bars, so 1 matches "|1|" and is not found inside a
			// value like "|11|".
			string search = "|" + Convert.ToString((int)theValue) + "|";
			if(AllowedValues.IndexOf(search) == -1)
			{
				return false;
			}
			return true;
		}

		// Return the description in the enumeration definition for the given value.
		public static string GetDescriptionOf(EndpointCommandType theValue)
		{
			if (!IsValid(theValue))
			{
				throw new System.ArgumentOutOfRangeException("theValue", 
					"The specified value does not exist in the enumeration and therefore has no description. ");
			}
			// Returns the enum member name, such as "EpaStartAppUsageScan" for 2, not the text
			// from AllowedValuesDescription.
			return Convert.ToString(theValue);
		}

		/// <summary>
		/// Values must stay bar-delimited and in step with EndpointCommandType, since IsValid
		/// searches this string.
		/// </summary>
		public static string AllowedValues = "|0|1|2|3|4|5|";
		public static string AllowedValuesDescription = "|0 (NotSet)|1 (EpaStartInstalledAppsScan)|2 (EpaStartAppUsageScan)|3 (EpaStopAppUsageScan)|4 (RulesAnalyzerStartLogging)|5 (RulesAnalyzerStopLogging)|";
	}
}
