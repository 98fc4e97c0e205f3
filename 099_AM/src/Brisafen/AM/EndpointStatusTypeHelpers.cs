/*
 * Validates EndpointStatusType values against the codes listed in AllowedValues and returns the
 * enum name of valid values.
 */
namespace Brisafen.AM
{
	using ValroTro.Aom.Generic;

    public class EndpointStatusTypeHelpers
	{
		public static string AllowedValues = "|0|1|2|3|4|5|6|7|";
		public static string AllowedValuesDescription = "|0 (ConnectionStatus)|1 (RulesAnalyzerLoggingStatus)|2 (EpaApplicationUsageStatus)|3 (EpaInstalledAppsStatus)|4 (AgentRunning)|5 (AgentLicensed)|6 (AgentVersion)|7 (AgentUptime)|";
		public static bool IsValid(EndpointStatusType theValue)
		{
			// Wraps the numeric value in bars so only whole codes match. For example, 3 gives
			// "|3|", which is found, while 10 gives "|10|", which is absent even though "1" and
			// "0" appear.
			string value = "|" + System.Convert.ToString((System.Int64)theValue) + "|";
			if (AllowedValues.IndexOf(value) == -1)
			{
				return false ;
			}
			return true;
		}
		public static string GetDescriptionOf(EndpointStatusType theValue)
		{
			if (!IsValid(theValue))
			{
				throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			return System.Convert.ToString(theValue);
		}
	}

}//namespace
