/*
 * Checks EndpointCommandType values against a pipe-delimited list of allowed integers and turns
 * valid values into their enum member names.
 */
using System;

namespace Eltator.AM
{
    public class EndpointCommandTypeHelpers
    {
        public static string AllowedValues = "|0|1|2|3|4|5|";
        public static string AllowedValuesDescription = "|0 (NotSet)|1 (EpaStartInstalledAppsScan)|2 (EpaStartAppUsageScan)|3 (EpaStopAppUsageScan)|4 (RulesAnalyzerStartLogging)|5 (RulesAnalyzerStopLogging)|";

        public static bool IsValid(Eltator.AM.EndpointCommandType theValue)
        {
			// Wrapping the number in pipes means only whole entries can match: 3 becomes "|3|" and
			// is found, while 6 or -1 is not found, so IsValid returns false.
			string checkValue = "|" + System.Convert.ToString((long)theValue) + "|";
			
            if (AllowedValues.IndexOf(checkValue) == -1)
            {
                return false;
            }
            
            return true;
        }

        public static string GetDescriptionOf(EndpointCommandType theValue)
        {
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }

			return System.Convert.ToString(theValue);
        }
    }
}
