/*
 * Checks EndpointStatusType values against eight allowed integers, using the same pipe-wrapped
 * search as the other helper classes.
 */
using System;

namespace Eltator.AM{
		public class EndpointStatusTypeHelpers {
			public static bool IsValid(EndpointStatusType theValue)
			{
				// The value is cast to Int32 before formatting. For example, 7 becomes "|7|",
				// which AllowedValues contains, while 8 becomes "|8|", which it does not.
				string enumValue = "|"+Convert.ToString((Int32)theValue) + "|";

				if (AllowedValues.IndexOf(enumValue) == -1){
					return false;
				}
				return true;
			}

			public static string AllowedValues = "|0|1|2|3|4|5|6|7|";			

			public static string AllowedValuesDescription = "|0 (ConnectionStatus)|1 (RulesAnalyzerLoggingStatus)|2 (EpaApplicationUsageStatus)|3 (EpaInstalledAppsStatus)|4 (AgentRunning)|5 (AgentLicensed)|6 (AgentVersion)|7 (AgentUptime)|";
			
			public static string GetDescriptionOf(EndpointStatusType theValue)
			{
				if (!IsValid(theValue))
				{
					throw new ArgumentOutOfRangeException("theValue","The specified value does not exist in the enumeration and therefore has no description. ");
				}
				return Convert.ToString(theValue);
			}
		}
}
