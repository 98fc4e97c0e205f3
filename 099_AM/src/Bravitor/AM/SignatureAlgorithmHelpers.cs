using System;
using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
	/// <summary>
	/// Global list of values and functions to attain more information 
	/// about SignatureAlgorithm.
	/// </summary>
	public class SignatureAlgorithmHelpers
	{
		/// <summary>
		/// Constant used to identify all allowed values for this enumeration.
		/// </summary>
		public static string AllowedValues =
			"|0|1|2|";
		
		
		/// <summary>
		/// Constant used to identify all allowed values and their descriptions for this enumeration.
		/// </summary>
		public static string AllowedValuesDescription =
			"|0 (SHA1)|1 (SHA256)|2 (Adler32)|";
		
		
		/// <summary>
		/// Returns whether the SignatureAlgorithm value exists in the enumeration or not.
		/// </summary>
		/// <param name="theValue">The value to check is valid.</param>
		/// <returns>True = the value exists, False = the value does not exist.</returns>
		public static bool IsValid(SignatureAlgorithm theValue)
		{
			// Casts to int and wraps it in bars so "1" cannot match inside a longer number such as
			// "12".
			string searchfor = "|" + Convert.ToString(((System.Int32)theValue)) + "|";
			// A plain substring search against the bar-delimited list of allowed values.
			if (SignatureAlgorithmHelpers.AllowedValues.IndexOf(searchfor) == -1)
			{
				return false;
			}
			
			return true;
		}
		
		
		/// <summary>
		/// Returns a string that is the description of the SignatureAlgorithm value.
		/// </summary>
		/// <param name="theValue">The value to get the description for.</param>
		/// <returns>A string containing the description.</returns>
		/// <exception cref='ArgumentOutOfRangeException'>
		/// Is thrown when the specified value does not exist as an enumeration value.
		/// </exception>
		public static string GetDescriptionOf(SignatureAlgorithm theValue)
		{
			// Rejects values outside AllowedValues before describing them.
			if (!IsValid(theValue))
			{
				throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist " +
					"in the enumeration and therefore has no description. ");
			}
			
			// Returns the enum member name, not the text in AllowedValuesDescription.
			return Convert.ToString(theValue);
		}
	}
}
