/*
 * Checks SignatureAlgorithm values against a pipe-delimited list of allowed integers, and gives a
 * description only for values that pass that check.
 */
namespace Seldavo.AM
{
	using System;
	
	public class SignatureAlgorithmHelpers
	{
		public static string AllowedValues = "|0|1|2|";
		
		public static string AllowedValuesDescription = "|0 (SHA1)|1 (SHA256)|2 (Adler32)|";
		
		public static bool IsValid(SignatureAlgorithm theValue) {
			// The pipes on both sides make only whole numbers match: 1 becomes "|1|" and is found,
			// while 5 becomes "|5|" and is not.
			string myValue = "|" + Convert.ToString(Convert.ToInt64(theValue)) + "|";
			if (AllowedValues.IndexOf(myValue) == -1) {
				return false;
			}
			return true;
		}
		
		public static string GetDescriptionOf(SignatureAlgorithm theValue) {
			if (!IsValid(theValue)) {
				throw new global::System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			return Convert.ToString(theValue);
		}
	}
}
