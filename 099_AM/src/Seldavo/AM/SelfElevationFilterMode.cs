/*
 * Names two filter modes and validates a value against a pipe-delimited list of numbers, which
 * IsValid reads on each call.
 */
using System;

namespace Seldavo.AM
{
	public enum SelfElevationFilterMode
	{
		AllowAllExcept = 0,

		DenyAllExcept = 1,
	}

	public class SelfElevationFilterModeHelpers
	{
		public static bool IsValid(SelfElevationFilterMode theValue)
		{
			string str = "|" + ((long)theValue).ToString() + "|";

			if(AllowedValues.IndexOf(str) == -1)
				return false;

			return true;
		}

		/// <summary>
		/// Returns the member name, such as "DenyAllExcept" for 1, after throwing
		/// ArgumentOutOfRangeException for any number that AllowedValues lacks.
		/// </summary>
		public static string GetDescriptionOf(SelfElevationFilterMode theValue)
		{
			if(!IsValid(theValue))
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");

			return theValue.ToString();
		}

		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (AllowAllExcept)|1 (DenyAllExcept)|";
	}
}
