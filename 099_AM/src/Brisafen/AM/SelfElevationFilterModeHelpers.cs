using System;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;

namespace Brisafen.AM
{
	/// <summary>
	/// Contains methods and values to simplify working with enumerations on the AM.SelfElevationFilterMode.
	/// The enumeration has value(s) and description(s) of "0 (AllowAllExcept)"; "1 (DenyAllExcept)". This class has(have) the following values; "0"; "1" and the following
	/// description(s); "0 (AllowAllExcept)"; "1 (DenyAllExcept)".
	/// </summary>
	public class SelfElevationFilterModeHelpers
	{
		/// <summary>
		/// Only 0 and 1 are valid. The pipes on both sides make IndexOf match a whole entry.
		/// </summary>
		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (AllowAllExcept)|1 (DenyAllExcept)|";

		/// <summary>
		/// Returns true or false depending on whether a value is valid within this enumeration.
		/// </summary>
		/// <returns>True if it's valid, False if it's invalid.</returns>
		public static bool IsValid(AM.SelfElevationFilterMode theValue)
		{
			// The enum is converted to its numeric value, so any integer cast to
			// SelfElevationFilterMode is checked by number.
			string theEnumeratedValueToLookFor = "|" + Convert.ToString((long)theValue) + "|";
			if (AM.SelfElevationFilterModeHelpers.AllowedValues.IndexOf(theEnumeratedValueToLookFor) == -1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the description of the enumeration value if a valid value is provided. Throws an exception if an invalid 
		/// value is provided.
		/// </summary>
		public static string GetDescriptionOf(AM.SelfElevationFilterMode theValue)
		{
			if (! AM.SelfElevationFilterModeHelpers.IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			// Returns the enum member name, for example "DenyAllExcept". It is reached only for
			// values that passed IsValid.
			return Convert.ToString(theValue);
		}
	}
}
