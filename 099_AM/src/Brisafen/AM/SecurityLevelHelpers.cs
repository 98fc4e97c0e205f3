using System;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;

namespace Brisafen.AM
{
	/// <summary>
	/// Contains methods and values to simplify working with enumerations on the AM.SecurityLevel.
	/// The enumeration has value(s) and description(s) of "0 (Restricted)"; "1 (SelfAuthorizing)"; "2 (Unrestricted)"; "3 (AuditOnly)". This class has(have) the following values; "0"; "1"; "2"; "3" and the following
	/// description(s); "0 (Restricted)"; "1 (SelfAuthorizing)"; "2 (Unrestricted)"; "3 (AuditOnly)".
	/// </summary>
	public class SecurityLevelHelpers
	{
		/// <summary>
		/// Pipe-delimited list of allowed numbers; wrapping the probe in pipes keeps 1 from
		/// matching inside a longer number such as 12.
		/// </summary>
		public static string AllowedValues = "|0|1|2|3|";
		public static string AllowedValuesDescription = "|0 (Restricted)|1 (SelfAuthorizing)|2 (Unrestricted)|3 (AuditOnly)|";

		/// <summary>
		/// Returns true or false depending on whether a value is valid within this enumeration.
		/// </summary>
		/// <returns>True if it's valid, False if it's invalid.</returns>
		public static bool IsValid(AM.SecurityLevel theValue)
		{
			// For example, (long)2 becomes "|2|", which is found. A cast value of 4 becomes "|4|"
			// and is rejected.
			string theEnumeratedValueToLookFor = "|" + Convert.ToString((long)theValue) + "|";
			if (AM.SecurityLevelHelpers.AllowedValues.IndexOf(theEnumeratedValueToLookFor) == -1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the description of the enumeration value if a valid value is provided. Throws an exception if an invalid 
		/// value is provided.
		/// </summary>
		public static string GetDescriptionOf(AM.SecurityLevel theValue)
		{
			if (! AM.SecurityLevelHelpers.IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			// The result is the member name such as "AuditOnly", not the "3 (AuditOnly)"
			// description string.
			return Convert.ToString(theValue);
		}
	}
}
