/*
 * Checks whether a host kind's integer value is listed in a pipe-delimited string and returns the
 * member's name for listed values, throwing otherwise.
 */
using System;

namespace AM
{
	public enum HostNameType
	{
		HostName = 0,
		IPAddress = 1,
		ComputerGroup = 2,
		OU = 3
	}

	public class HostNameTypeHelpers
	{
		/// <summary>
		/// IsValid searches this string, so each enum value must appear here between pipes.
		/// </summary>
		static public string AllowedValues = "|0|1|2|3|";
		static public string AllowedValuesDescription = @"|0 (HostName)|1 (IPAddress)|2 (ComputerGroup)|3 (OU)|";

		static public bool IsValid(HostNameType theValue)
		{
			// The surrounding pipes keep one value from matching inside a longer one, so 1 tests
			// as "|1|".
			string theTestValue = "|" + Convert.ToString((int) theValue) + "|";

			return AllowedValues.IndexOf(theTestValue) != -1;
		}

		static public string GetDescriptionOf(HostNameType theValue)
		{
			if (!IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			// For 1 this returns "IPAddress", the member name.
			return Convert.ToString((HostNameType) theValue);
		}
	}
}
