using System;

namespace Bravitor.AM
{
	public enum AppType
	{
		None = 0,
		WinStore = 1,
		DesktopAppInImmersiveMode = 2
	}

	/// <summary>
	/// Returns non-enumeration helper information for the values in the AppType enumeration.
	/// </summary>
	public class AppTypeHelpers
	{
		/// <summary>
		/// Each value is framed by pipes, so a lookup for "|1|" can never match part of a longer
		/// number. This list must be kept in step with the members of AppType.
		/// </summary>
		public static string AllowedValues = "|0|1|2|";
		public static string AllowedValuesDescription = "|0 (None)|1 (WinStore)|2 (DesktopAppInImmersiveMode)|";

		public static bool IsValid(AppType theValue)
		{
			// verify the value against the list of allowed values...
			string valueString = "|" + Convert.ToString((int)theValue) + "|";
			// Any integer cast to AppType that is not listed fails. For example, 5 gives "|5|",
			// which is not found, so the result is false.
			if (AllowedValues.IndexOf(valueString) == -1)
			{
				return false;
			}
			return true;
		}

		public static string GetDescriptionOf(AppType theValue)
		{
        	// Values outside the enumeration throw instead of returning a number as text.
        	if (!IsValid(theValue))
			{
				throw new System.ArgumentOutOfRangeException("theValue","The specified value does not exist in the enumeration and therefore has no description. ");	
			}
			// This returns the member name, for example "WinStore" for 1, not the text in
			// AllowedValuesDescription.
			return Convert.ToString(theValue);
		}
	}
}
