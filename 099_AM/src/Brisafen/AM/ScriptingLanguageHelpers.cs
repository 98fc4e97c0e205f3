using System;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;

namespace Brisafen.AM
{
	/// <summary>
	/// Contains methods and values to simplify working with enumerations on the AM.ScriptingLanguage.
	/// The enumeration has value(s) and description(s) of "0 (VBScript)"; "1 (PowerShell)". This class has(have) the following values; "0"; "1" and the following
	/// description(s); "0 (VBScript)"; "1 (PowerShell)".
	/// </summary>
	public class ScriptingLanguageHelpers
	{
		/// <summary>
		/// The values are delimited by "|" so that IndexOf matches whole numbers only. For example,
		/// "|1|" is found, while 10 becomes "|10|" and is not.
		/// </summary>
		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (VBScript)|1 (PowerShell)|";

		/// <summary>
		/// Returns true or false depending on whether a value is valid within this enumeration.
		/// </summary>
		/// <returns>True if it's valid, False if it's invalid.</returns>
		public static bool IsValid(AM.ScriptingLanguage theValue)
		{
			// The cast to long gives the numeric value, so validity depends on the number and not
			// on the enum name.
			string theEnumeratedValueToLookFor = "|" + Convert.ToString((long)theValue) + "|";
			if (AM.ScriptingLanguageHelpers.AllowedValues.IndexOf(theEnumeratedValueToLookFor) == -1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the description of the enumeration value if a valid value is provided. Throws an exception if an invalid 
		/// value is provided.
		/// </summary>
		public static string GetDescriptionOf(AM.ScriptingLanguage theValue)
		{
			if (! AM.ScriptingLanguageHelpers.IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			// Returns the enum member name, for example "PowerShell", not the text in
			// AllowedValuesDescription.
			return Convert.ToString(theValue);
		}
	}
}
